// The scenes the game loads, as the engine would load them from its scene files: only the objects,
// names, tags, children, components and Inspector fields that the code looks up and reads. No art.
// Distances are in the game's own units, read from its code: the pitch runs along z through the
// origin, the bowler's stumps at z -29.5 and the batsman's at +29.5 (popping creases at -26 and +26,
// BallScript clamps the accuracy marker to +-29.46), the main camera looks on from z -126.
// A trigger zone whose place the code never reads is a flat box inside the ground slab, so it does
// not stand between the camera and the ground when a tap is cast onto the pitch (TapControl).
using System;
using System.Collections.Generic;
using UnityEngine;
using CyvoTro.GooglePlayGameServices;

public static class Scenes
{
	// The first scene is not named anywhere in the code.
	public const string First = "Start";

	// GameManager.GROUND and StadiumRotation._StadiumNameList: each is also a scene.
	static readonly string[] Stadiums = { "BRIT OVAL", "EDGBASTON", "SWALEC" };

	// Inspector fields that point at prefabs, not at scene objects: Resources makes the prefab asset
	// for a path, and the filler registered below fills it.
	const string StumpsPrefab = "Prefabs/Stumps_Batsman";
	const string SwipeParticlePrefab = "Prefabs/SwipeParticle";
	const string FireworksPrefab = "Prefabs/Fireworks - Rocket - Burning Twinkle 7";

	// Fielders besides the bowler and the keeper; each fielding position has a child for each.
	const int FielderCount = 9;

	public static void Register()
	{
		Engine.RegisterScene(First, BuildFirst);
		Engine.RegisterScene("MainMenu", BuildMainMenu);
		foreach (string stadium in Stadiums)
			Engine.RegisterScene(stadium, BuildStadium);
		Engine.RegisterScene("InGame", BuildMatch);
		Engine.RegisterScene("FunGame", BuildFunGame);
		Engine.RegisterScene("MINI_GAME_GECHA", BuildGacha);

		// Help and the in-match tutorials read ImageDisplay.SharedInstance and SwipeControl1.SharedInstance
		// after instantiating it; ImageDisplay adds the SwipeControl1 itself.
		Engine.RegisterPrefab("Prefabs/ImageDisplay", prefab => prefab.AddComponent<ImageDisplay>());
		// The toss objects' Animations are stopped, and the toss umpire's is waited for.
		Engine.RegisterPrefab("Toss/Toss - Umpire", prefab => Animated(prefab, "Toss - Umpire"));
		Engine.RegisterPrefab("Toss/Toss - Player_Captain", prefab => Animated(prefab, "Toss - Player_Captain"));
		Engine.RegisterPrefab("Toss/Toss -Opponent_Captain", prefab => Animated(prefab, "Toss -Opponent_Captain"));
		// The batting controls tutorial: its TutorialCanvas takes the chosen control and removes it.
		Engine.RegisterPrefab("Prefabs/Tutorial/PfTutorial", prefab => prefab.AddComponent<TutorialCanvas>());
		Engine.RegisterPrefab(StumpsPrefab, FillStumps);
		Engine.RegisterPrefab(SwipeParticlePrefab, prefab =>
		{
			prefab.AddComponent<ParticleEmitter>();
			prefab.AddComponent<ParticleAnimator>();
		});
	}

	#region Helpers

	static GameObject Make(string name, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		return go;
	}

	static GameObject Make(string name, GameObject parent, Vector3 position)
	{
		GameObject go = Make(name, parent);
		go.transform.position = position;
		return go;
	}

	// Built inactive, so the scripts added to it wake only on Wake, after their fields are set.
	static GameObject Asleep(string name, GameObject parent = null)
	{
		GameObject go = Make(name, parent);
		go.SetActive(false);
		return go;
	}

	static GameObject Wake(GameObject go)
	{
		go.SetActive(true);
		return go;
	}

	static GameObject Tagged(GameObject go, string tag)
	{
		go.tag = tag;
		return go;
	}

	static GameObject WithRenderer(GameObject go)
	{
		go.AddComponent<Renderer>();
		return go;
	}

	static TextMesh WithText(GameObject go)
	{
		return go.AddComponent<TextMesh>();
	}

	// A box collider: position +- localScale / 2.
	static GameObject Box(GameObject go, Vector3 size)
	{
		go.transform.localScale = size;
		go.AddComponent<Collider>();
		return go;
	}

	// A trigger the host reports contacts with; the code reads only its tag.
	static GameObject Zone(string name, string tag, GameObject parent, float x, float z, float width, float length)
	{
		GameObject go = Tagged(Make(name, parent, new Vector3(x, -0.5f, z)), tag);
		return Box(go, new Vector3(width, 0.2f, length));
	}

	static Camera WithCamera(GameObject go, bool enabled)
	{
		Camera camera = go.AddComponent<Camera>();
		camera.enabled = enabled;
		return camera;
	}

	// A blank clip of the given name; clips are placeholders of a fixed length.
	static AnimationClip Clip(string name)
	{
		return Resources.Load("AnimationClips/" + name) as AnimationClip;
	}

	// An Animation holding the named clips, the first one as its default clip.
	static Animation Animated(GameObject go, params string[] clipNames)
	{
		Animation animation = go.AddComponent<Animation>();
		foreach (string clipName in clipNames)
			animation.AddClip(Clip(clipName), clipName);
		if (clipNames.Length > 0)
			animation.clip = animation.GetClip(clipNames[0]);
		return animation;
	}

	static Material NewMaterial(string name)
	{
		Material material = new Material();
		material.name = name;
		return material;
	}

	static Mesh NewMesh(string name)
	{
		Mesh mesh = new Mesh();
		mesh.name = name;
		return mesh;
	}

	#endregion

	#region The first scene

	/// <summary>
	/// The start: GameManager and the services it calls in its Start. The adapters keep themselves
	/// (DontDestroyOnLoad) and each sits on its own object, since a second copy destroys its whole
	/// object. The scripts that do not keep themselves but are looked up in every later scene (Store,
	/// Achievement, SubChallenges_Unlock, FlurryIntegration) and ApplicationManager (pause on losing
	/// focus) sit on the GameManager object, which keeps itself.
	/// Order matters for Start: AnalyticsCheck finds the reachability check in its Start before
	/// GameManager's Start asks it to resend the offline entries, and the sign-in platform is
	/// activated (GPGSAdapter.Start) before GameManager signs in.
	/// </summary>
	static void BuildFirst()
	{
		Make("AnalyticsCheck").AddComponent<AnalyticsCheck>();
		Make("InternetReachabilityVerifier").AddComponent<InternetReachabilityVerifier>();
		Make("AdmobAdapter").AddComponent<AdmobAdapter>();
		Make("GPGSAdapter").AddComponent<GPGSAdapter>();
		Make("GPGSMediator").AddComponent<GPGSMediator>();

		GameObject manager = Asleep("GameManager");
		GameManager gameManager = manager.AddComponent<GameManager>();
		// Spin to win: one row per ball pack, in the order of GameManager.ballCount; each toggle sits
		// on the row's checkbox (x 230, rows 34 apart from y 248) and holds the pack's ball count.
		string[] balls = { "5", "12", "20", "28", "36", "50" };
		gameManager.buttonList = new ToggleAction[balls.Length];
		for (int i = 0; i < balls.Length; i++)
		{
			ToggleAction row = new ToggleAction();
			row.position = new Rect(230, 248 + i * 34, 21, 21);
			row.currentValue = balls[i];
			gameManager.buttonList[i] = row;
		}
		manager.AddComponent<FlurryIntegration>();
		manager.AddComponent<Store>();
		manager.AddComponent<Achievement>();
		manager.AddComponent<SubChallenges_Unlock>();
		manager.AddComponent<ApplicationManager>();
		manager.AddComponent<GetLocation>();
		// The loading sprite sheet; its size is read in Start.
		manager.AddComponent<IGameLoading>().LoadingIGame = Resources.Load("TEXTURES/TEX_LOADING_SCREEN") as Texture2D;
		Wake(manager);
	}

	#endregion

	#region The main menu

	/// <summary>
	/// The menu screens (GameManager.4-17) and the result screen (GAME_DECISION is shown here). The
	/// 3D pieces the screens switch on are inactive until then.
	/// </summary>
	static void BuildMainMenu()
	{
		// Sounds play on it; StadiumRotation spins it and switches its blur filter.
		GameObject cameraObject = Tagged(Make("Main Camera", null, new Vector3(0, 60, -180)), "MainCamera");
		Camera camera = WithCamera(cameraObject, true);
		cameraObject.AddComponent<CameraFilterPack_Blur_Tilt_Shift_V>();

		// The ground model shown behind the result screen.
		GameObject britOval = Make("BRIT OVAL PREFAB");

		// Its Awake reads the camera and starts loading a stadium scene.
		GameObject rotation = Asleep("StadiumRotation");
		StadiumRotation stadiumRotation = rotation.AddComponent<StadiumRotation>();
		stadiumRotation._StadiumNameList = new List<string>(Stadiums);
		stadiumRotation.mMainMenuCamera = camera;
		stadiumRotation._BritOvalObject = britOval;
		Wake(rotation);

		// PLAY_MODE: option 0 lights child 1 (bowling), 1 lights child 0 (both), 2 lights child 2
		// (batting).
		Selection("BatBowlSelection", "BatBowlView", new string[] { "BattingBowling", "Bowling", "Batting" }, new int[] { 1, 0, 2 });
		BuildStoreSelection();

		BuildAchievements();
		BuildQuickChallenges();
		BuildSubChallenges("SubChallanges1");
		BuildSubChallenges("SubChallanges2");

		// GAME_DECISION.
		GameObject duck = Make("DuckObject");
		Make("Duck", duck);
		Make("DuckText", duck);
		WithCamera(Make("LoseGround_Camera"), false);
		WithCamera(Make("YouWin_CheerGirl_Camera"), false);
		WithCamera(Make("TieTexture_Camera"), false);

		// The quick challenge result banner; it hides itself in Awake and is switched on by the
		// result screen.
		GameObject effects = Make("ChallengesEffects");
		WithRenderer(Make("AwesomePlane", effects));
		effects.AddComponent<ChallengesEffects>();
	}

	/// <summary>
	/// A swipe selection: a root found by name, its first child (inactive until the screen shows)
	/// holding the options, each with a Renderer whose colour marks the chosen one. order gives the
	/// child shown for each swipe option.
	/// </summary>
	static void Selection(string name, string viewName, string[] options, int[] order)
	{
		GameObject root = Make(name);
		GameObject view = Asleep(viewName, root);
		Transform[] children = new Transform[options.Length];
		for (int i = 0; i < options.Length; i++)
			children[i] = WithRenderer(Make(options[i], view)).transform;
		SwipeScrollableObjects swipe = view.AddComponent<SwipeScrollableObjects>();
		swipe.obj = new Transform[order.Length];
		for (int i = 0; i < order.Length; i++)
			swipe.obj[i] = children[order[i]];
	}

	// STORE: option 0 the 5000-coin bat, 1 the power-ups, 2 the golden bat.
	static void BuildStoreSelection()
	{
		Selection("InAppSelection", "InAppView", new string[] { "Bat1", "PowerUps", "GoldenBat" }, new int[] { 0, 1, 2 });
	}

	/// <summary>
	/// ACHIEVEMENTS: 13 rows, each an icon (Renderer) and two TextMesh lines, filled for the batting
	/// or the bowling tab.
	/// </summary>
	static void BuildAchievements()
	{
		GameObject root = Make("AchievementBatting");
		GameObject view = Asleep("AchievementView", root);
		GameObject rows = Make("Rows", view);
		for (int i = 0; i < 13; i++)
		{
			GameObject row = Make("Row" + (i + 1), rows);
			WithRenderer(Make("Icon", row));
			WithText(Make("Title", row));
			WithText(Make("Detail", row));
		}
	}

	/// <summary>
	/// QUICK_CHALLANGES: five league cards under QuickChallenges/BackGround/Objects, each with its
	/// title and lock; the first two also show their star total. The league swipe (SwipeControl2) is
	/// awake from the start: team selection resets it before the screen shows.
	/// </summary>
	static void BuildQuickChallenges()
	{
		GameObject root = Make("QuickChallenges");
		root.AddComponent<SwipeControl2>();
		GameObject background = Asleep("BackGround", root);
		GameObject objects = Make("Objects", background);
		Transform[] leagues = new Transform[5];
		for (int i = 0; i < leagues.Length; i++)
		{
			GameObject league = Make("League" + (i + 1), objects);
			WithText(Make("title", league));
			WithRenderer(Make("Lock", league));
			if (i < 2)
				WithText(Make("trophyStarValue", league));
			leagues[i] = league.transform;
		}
		objects.AddComponent<SwipeScrollableObjects1>().obj = leagues;
	}

	/// <summary>
	/// SUB_CHALLANGES_ONE/TWO: 15 rounds under .../BackGround/Objects, each with its lock strip
	/// (first child, holding the three title stars), its number and its title.
	/// </summary>
	static void BuildSubChallenges(string name)
	{
		GameObject root = Make(name);
		GameObject background = Asleep("BackGround", root);
		GameObject objects = Make("Objects", background);
		Transform[] rounds = new Transform[15];
		for (int i = 0; i < rounds.Length; i++)
		{
			GameObject round = Make("" + (i + 1), objects);
			GameObject strip = WithRenderer(Make("Lock", round));
			for (int star = 1; star <= 3; star++)
				Make("titleStar" + star, strip);
			WithText(Make("textHeading", round));
			WithText(Make("title", round));
			rounds[i] = round.transform;
		}
		objects.AddComponent<SwipeScrollableObjects2>().obj = rounds;
	}

	#endregion

	#region The stadiums

	/// <summary>
	/// A stadium scene, loaded additively behind the menu and under a match (the match looks up the
	/// fielding positions and the fielders once it has loaded, InGamecontroller.3). The stadium root
	/// (tag "Stadium") is moved aside for the toss; the ground under it is what a tap on the pitch is
	/// cast onto and what the ball lands on.
	/// </summary>
	static void BuildStadium()
	{
		GameObject stadium = Tagged(Make("Stadium"), "Stadium");
		Box(Tagged(Make("Ground", stadium, new Vector3(0, -0.5f, 0)), "Ground"), new Vector3(400, 1, 400));
		Zone("StadiumBoundary", "StadiumBoundary", stadium, 0, 0, 300, 300);

		// "Fielding - Type1".."Type10" are the patterns for a left-handed batsman, Type11..20 the same
		// ten for a right-hander; each holds one position per fielder.
		for (int pattern = 0; pattern < 20; pattern++)
		{
			GameObject positions = Make("Fielding - Type" + (pattern + 1));
			int kind = pattern % 10;
			float side = pattern < 10 ? -1 : 1;
			for (int i = 0; i < FielderCount; i++)
				Make("Position" + (i + 1), positions, FieldingSpot(kind, i, side));
		}

		for (int i = 0; i < FielderCount; i++)
		{
			GameObject body = Tagged(Make("Fielder" + (i + 1), null, FieldingSpot(0, i, 1)), "Fielder_Body");
			FielderParts(body);
			body.AddComponent<Fielder>();
		}
	}

	/// <summary>
	/// A fielding position around the pitch. The patterns follow InGamecontroller.FieldingType: 0-2
	/// normal, 3-6 open (in closer), 7-9 defend (out deep). side mirrors the off side in x.
	/// </summary>
	static Vector3 FieldingSpot(int kind, int fielder, float side)
	{
		float radius = kind < 3 ? 70 : kind < 7 ? 50 : 110;
		radius += 15 * (fielder % 3);
		double angle = (15 + 40 * fielder + 4 * kind) * Math.PI / 180;
		return new Vector3(side * radius * (float)Math.Sin(angle), 0, radius * (float)Math.Cos(angle));
	}

	// What Fielder and InGamecontroller read on a fielder: its clips and its CharacterController.
	static void FielderParts(GameObject body)
	{
		Animated(body, "IDLE", "RUN", "CATCH", "THROW");
		body.AddComponent<CharacterController>();
	}

	#endregion

	#region A match

	/// <summary>
	/// Hit and score: the match scene in fun mode, with the zones that score a ball's runs by where it
	/// lands (BallScript: leaving Run_1 makes it 2, Run_2 3; FunRun stops the ball) and the one behind
	/// the keeper that ends the delivery.
	/// </summary>
	static void BuildFunGame()
	{
		BuildMatch();
		GameObject zones = Make("FunZones");
		Zone("Run_1", "Run_1", zones, 0, 0, 120, 120);
		Zone("Run_2", "Run_2", zones, 0, 0, 200, 200);
		Zone("FunRun", "FunRun", zones, 0, 0, 260, 260);
		Zone("BackSide", "BackSide", zones, 0, 50, 60, 20);
	}

	/// <summary>
	/// The match (InGame and FunGame): InGamecontroller and what its state machine and the players'
	/// scripts look up. The stadium itself is another scene that InGamecontroller loads.
	/// </summary>
	static void BuildMatch()
	{
		// Cameras first: TapControl's Awake reads Camera.main.
		BuildCameras();

		GameObject tap = Make("TapControl");
		tap.AddComponent<TapControl>();

		// Pitch marks.
		GameObject runRoot = Make("RunPositions");
		// 0 and 1 at the keeper's end, 2 and 3 at the umpire's; a left-side bowler's batsmen use 0
		// and 2 (striker) and 3 and 1 (runner).
		Transform[] runPositions = new Transform[]
		{
			Make("RunPosition0", runRoot, new Vector3(2, 0, 26)).transform,
			Make("RunPosition1", runRoot, new Vector3(-2, 0, 26)).transform,
			Make("RunPosition2", runRoot, new Vector3(2, 0, -26)).transform,
			Make("RunPosition3", runRoot, new Vector3(-2, 0, -26)).transform,
		};
		Tagged(Make("RH_BatsMan_idle_Pos", null, new Vector3(1, 0, 26)), "RH_BatsMan_idle_Pos");
		Tagged(Make("LH_BatsMan_idle_Pos", null, new Vector3(-1, 0, 26)), "LH_BatsMan_idle_Pos");
		GameObject exitPosition = Make("ExitPosition", null, new Vector3(8, 0, 34));
		GameObject batsmanEnter = Make("BatsManEnterPosition", null, new Vector3(60, 0, 60));
		batsmanEnter.transform.eulerAngles = new Vector3(0, 225, 0);
		GameObject runnerEnter = Make("RunnerEnterPosition", null, new Vector3(60, 0, 10));
		runnerEnter.transform.eulerAngles = new Vector3(0, 260, 0);

		// The crease lines a running batsman crosses; only the far end's is on during a run.
		GameObject creaseWK = Zone("CreaseLine_WK", "CreaseLine_WK", null, 0, 26, 10, 1);
		GameObject creaseUmpire = Zone("CreaseLine_Umpire", "CreaseLine_Umpire", null, 0, -26, 10, 1);
		Zone("CreasePoint_WK", "CreasePoint", null, 0, 27, 10, 1);
		Zone("CreasePoint_Umpire", "CreasePoint", null, 0, -27, 10, 1);
		Zone("CreaseEnd_WK", "CreaseEnd", null, 0, 28.5f, 10, 1);
		Zone("CreaseEnd_Umpire", "CreaseEnd", null, 0, -28.5f, 10, 1);

		// Where the ball goes on its way (BallScript): the zone in front of the bat, the wide line,
		// the ring the fielders wait outside of, the camera zones.
		Zone("AccuracyZone", "AccuracyZone", null, 0, 23, 8, 10);
		Zone("Wide", "Wide", null, 0, 28, 14, 2);
		Zone("Fielder_DeadZone", "Fielder_DeadZone", null, 0, 0, 40, 80);
		Zone("cameraDeadZone", "cameraDeadZone", null, 0, 10, 30, 50);
		Zone("CameraBoundary", "CameraBoundary", null, 0, 0, 200, 200);

		// The batsman's stumps; broken ones are replaced by a copy of the prefab.
		GameObject stumps = Make("Stumps_Batsman(Clone)");
		FillStumps(stumps);
		Make("FireBallHitPoint", null, new Vector3(0, 1, 27));

		// The bat: one collider per shot, tagged Bat, switched on during its shot. Looked up by name for
		// every BATSMAN_STATES value below 54 (BatsmanScript.loadShotColliders).
		GameObject shotRoot = Make("ShotColliders");
		for (int i = 0; i < 54; i++)
			Box(Tagged(Make("Collider - " + (BATSMAN_STATES)i, shotRoot, new Vector3(0, 1, 24)), "Bat"), new Vector3(1, 1, 1));
		Make("Swipe_Direction_Indicator", null, new Vector3(0, 1, 26));

		// The ball cursor: where the ball will pitch; its first child is the pitch marker.
		GameObject cursor = Tagged(Make("Ball_Cursor", null, new Vector3(0, 0, 10)), "Ball_Cursor");
		GameObject marker = WithRenderer(Make("PitchMarker", cursor));
		Animated(marker, "Rotation", "Scale");
		cursor.AddComponent<BallCursor>();
		// One mark per length, in the order of BALL_LENGTH_TYPES (BallIndicatorScript picks the
		// nearest): the yorker near the batsman's feet, the bouncer halfway down.
		GameObject lengthRoot = Make("BallLengthTypes");
		Transform[] lengths = new Transform[5];
		lengths[(int)BALL_LENGTH_TYPES.YORKER] = Make("YORKER", lengthRoot, new Vector3(0, 0, 22)).transform;
		lengths[(int)BALL_LENGTH_TYPES.FULL_PITCHED] = Make("FULL_PITCHED", lengthRoot, new Vector3(0, 0, 16)).transform;
		lengths[(int)BALL_LENGTH_TYPES.GOOD_LENGTH] = Make("GOOD_LENGTH", lengthRoot, new Vector3(0, 0, 10)).transform;
		lengths[(int)BALL_LENGTH_TYPES.SHORT_PITCHED] = Make("SHORT_PITCHED", lengthRoot, new Vector3(0, 0, 3)).transform;
		lengths[(int)BALL_LENGTH_TYPES.BOUNCER] = Make("BOUNCER", lengthRoot, new Vector3(0, 0, -4)).transform;
		GameObject indicator = Asleep("BallIndicator");
		BallIndicatorScript ballIndicator = indicator.AddComponent<BallIndicatorScript>();
		ballIndicator.BallLengthTypes = lengths;
		// GetBowlingspeed: 140 at the lowest needle, 100 at the top.
		ballIndicator.bowlingMaxSpeed = 140;
		ballIndicator.bowlingMinSpeed = 100;
		Wake(indicator);

		// The keeper: behind the stumps, facing the bowler.
		GameObject keeper = Tagged(Make("WicketKeeper", null, new Vector3(0, 0, 36)), "Wk_Body");
		keeper.transform.eulerAngles = new Vector3(0, 180, 0);
		Box(keeper, new Vector3(1, 2, 1));
		Animated(keeper, "IDLE", "GET_READY", "COLLECT_BALL", "DIVE_LEFT", "DIVE_RIGHT", "APPEAL", "STUMPING_LEFT", "STUMPING_RIGHT");
		GameObject gloves = Make("WicketKeeperGlovesPosition", keeper, new Vector3(0, 1, 35));
		Zone("WK_catchPos", "WK_catchPos", keeper, 0, 34.5f, 2, 1);
		Zone("WK_RightSide", "WK_RightSide", keeper, -2, 35, 3, 2);
		Zone("WK_LeftSide", "WK_LeftSide", keeper, 2, 35, 3, 2);
		keeper.AddComponent<WicketKeeper>();

		// The ball, on the pitch (PitchCollider, switched on while the ball comes in), with its
		// shadow and the accuracy marker that follows it along z to the EARLY/PERFECT/LATE marks.
		GameObject pitch = Box(Tagged(Make("PitchCollider", null, new Vector3(0, -0.05f, 0)), "Ground"), new Vector3(6, 0.1f, 60));
		GameObject shadow = WithRenderer(Make("BallShadow", null, new Vector3(0, 0.05f, -29)));
		GameObject accuracy = Make("Accuracy_Ball", null, new Vector3(0, -1, -29.46f));
		GameObject accuracyRoot = Make("ShotAccuracyTypes");
		Transform[] accuracyTypes = new Transform[3];
		accuracyTypes[(int)SHOT_ACCURACY.EARLY] = Make("EARLY", accuracyRoot, new Vector3(0, -1, 12)).transform;
		accuracyTypes[(int)SHOT_ACCURACY.PERFECT] = Make("PERFECT", accuracyRoot, new Vector3(0, -1, 21)).transform;
		accuracyTypes[(int)SHOT_ACCURACY.LATE] = Make("LATE", accuracyRoot, new Vector3(0, -1, 28)).transform;

		// The bowler, at the bowling crease: the run-up is played as a clip, which moves nothing here.
		GameObject fastPos = Make("FastBowlerPos", null, new Vector3(-2, 0, -30));
		GameObject spinPos = Make("SpinBowlerPos", null, new Vector3(-2, 0, -28));
		GameObject returnLeft = Make("ReturnBackLeftPosition", null, new Vector3(-4, 0, -34));
		GameObject returnRight = Make("ReturnBackRightPosition", null, new Vector3(4, 0, -34));
		GameObject bowlerObject = Asleep("Bowler");
		bowlerObject.transform.position = fastPos.transform.position;
		GameObject bowlerBody = Make("BowlerBody", bowlerObject);
		bowlerBody.transform.localPosition = Vector3.zero;
		bowlerBody.AddComponent<Animation>();
		SkinnedMeshRenderer bowlerSkin = bowlerBody.AddComponent<SkinnedMeshRenderer>();
		GameObject release = WithRenderer(Make("BallReleasePosition", bowlerObject));
		release.transform.localPosition = new Vector3(0.5f, 2.2f, 0.5f);

		GameObject ball = Asleep("Ball");
		ball.tag = "Ball";
		ball.transform.position = release.transform.position;
		ball.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
		ball.AddComponent<Rigidbody>().isKinematic = true;
		ball.AddComponent<Renderer>();
		ball.AddComponent<TrailRenderer>();
		ball.AddComponent<Collider>();
		BallScript ballScript = ball.AddComponent<BallScript>();
		ballScript.ballShadow = shadow.transform;
		ballScript.Accuracy_Ball = accuracy.transform;
		ballScript.PitchCollider = pitch.transform;
		ballScript.shotAccuracyTypes = accuracyTypes;
		ballScript.WicketKeeperGlovesPosition = gloves.transform;
		Wake(ball);

		// The bowler's own fielder, taking over from him after the delivery (BowlerScript FIELDER).
		GameObject bowlerFielder = Asleep("BowlerFielder");
		bowlerFielder.tag = "Fielder_Body";
		bowlerFielder.transform.position = fastPos.transform.position;
		FielderParts(bowlerFielder);

		// Clip i is BOWLER_STATES value i, i + 5 the spinner's; 11/12 and 13/14 the run-ups from the
		// left and the right (pace/spin), played on the bowler himself.
		AnimationClip[] bowlerClips = new AnimationClip[18];
		for (int i = 0; i < bowlerClips.Length; i++)
			bowlerClips[i] = Clip("Bowler_" + i);
		Animation bowlerAnimation = bowlerObject.AddComponent<Animation>();
		for (int i = 11; i <= 14; i++)
			bowlerAnimation.AddClip(bowlerClips[i], bowlerClips[i].name);
		BowlerScript bowler = bowlerObject.AddComponent<BowlerScript>();
		bowler.animationClip = bowlerClips;
		bowler.BallToThrow = ball.transform;
		// The ball in the scene is the one bowled every time.
		bowler.ball = ball.transform;
		bowler.BallReleasePosition = release.transform;
		bowler.Fielder = bowlerFielder;
		bowler.SkinMeshRenderer = bowlerSkin;
		bowler.ReturnBackLeftPosition = returnLeft.transform;
		bowler.ReturnBackRightPosition = returnRight.transform;
		bowler.FastBowlerPos = fastPos.transform;
		bowler.SpinBowlerPos = spinPos.transform;
		bowler.IdleAnimSpeed = 1;
		bowler.idleToRunPoseAnimSpeed = 1;
		bowler.RunCycleAnimationSpeed = 1;
		bowler.BallThrowAnimationSpeed = 1;
		Wake(bowlerObject);
		bowlerFielder.AddComponent<Fielder>().Bowler = bowler;
		Wake(bowlerFielder);

		// The umpire at the bowler's end: one clip per UMPIRE_DECISION, in its order.
		GameObject umpireObject = Asleep("Umpire");
		umpireObject.transform.position = new Vector3(3, 0, -33);
		AnimationClip[] umpireClips = new AnimationClip[12];
		Animation umpireAnimation = umpireObject.AddComponent<Animation>();
		for (int i = 0; i < umpireClips.Length; i++)
		{
			umpireClips[i] = Clip("Umpire_" + (UMPIRE_DECISION)i);
			umpireAnimation.AddClip(umpireClips[i], umpireClips[i].name);
		}
		Umpire umpire = umpireObject.AddComponent<Umpire>();
		umpire.animationClip = umpireClips;
		umpire.idleAnimationSpeed = 1;
		Wake(umpireObject);

		// The batsmen: the player's and the opponent's, only one active (ActivateBatsMen). Their
		// first child plays the clips; the joystick shot control is shared.
		GameObject joystickObject = Asleep("Controllers_MJ");
		// The knob's rect in screen pixels from the bottom-left, left of the batting buttons.
		joystickObject.AddComponent<GUITexture>().pixelInset = new Rect(20, 100, 150, 150);
		UMJDemo_Joystick joystick = joystickObject.AddComponent<UMJDemo_Joystick>();
		Wake(joystickObject);
		Transform playerBatsman = Batsman("PlayerBatsman", joystick, creaseWK, creaseUmpire);
		Transform opponentBatsman = Batsman("OpponentBatsman", joystick, creaseWK, creaseUmpire);

		// The non-striker.
		GameObject runnerObject = Asleep("Runner");
		runnerObject.transform.position = runPositions[3].position;
		runnerObject.AddComponent<Animation>();
		runnerObject.AddComponent<Collider>();
		runnerObject.AddComponent<CharacterController>();
		GameObject runnerBody = Make("RunnerBody", runnerObject);
		runnerBody.transform.localPosition = Vector3.zero;
		runnerBody.AddComponent<Animation>();
		Runner runner = runnerObject.AddComponent<Runner>();
		runner.skinnedMeshRenderer = runnerBody.AddComponent<SkinnedMeshRenderer>();
		runner.NormalMesh = NewMesh("Runner");
		runner.FlipMesh = NewMesh("Runner_Flip");
		runner.NormalAngle = new Vector3(0, 0, 0);
		runner.FlipAngle = new Vector3(0, 180, 0);
		runner.idleAnimationSpeed = 1;
		runner.cancelAnimationSpeed = 1;
		runner.runAnimationspeed = 1;
		Wake(runnerObject);

		// The slow-motion replay of a lofted shot; it hides itself in Awake.
		GameObject slowMotion = Make("Batsman_SlowMotion");
		Animated(slowMotion, "Batsman_SlowMotion");
		slowMotion.AddComponent<Batsman_Slow_Animation>();

		// The banner of an umpire's decision or a scored run.
		Make("Effects").AddComponent<Effects>();
		GameObject handlerObject = Asleep("EffectHandler");
		EffectHandler handler = handlerObject.AddComponent<EffectHandler>();
		handler.glowRight = WithRenderer(Make("glowRight", handlerObject));
		handler.glowLeft = WithRenderer(Make("glowLeft", handlerObject));
		handler.EffectType = WithRenderer(Make("EffectType", handlerObject));
		handler.EffectUmpireDecision = Animated(handler.EffectType, "EffectUmpireDecision");
		handler.Yellow_Patch = WithRenderer(Make("Yellow_Patch", handlerObject));
		handler.BlurEffect = WithRenderer(Make("BlurEffect", handlerObject));
		handler.effectCamera = WithCamera(Make("EffectCamera", handlerObject), false);
		Wake(handlerObject);

		// The cheerleaders after a boundary.
		GameObject cheer = Make("CheerGirls");
		Animated(Tagged(Make("CheerGirl1", cheer), "CheerGirls"), "CheerGirls");
		Animated(Tagged(Make("CheerGirl2", cheer), "CheerGirls"), "CheerGirls");
		cheer.AddComponent<CheerGirls>();

		// STORE is also opened from the pause menus.
		BuildStoreSelection();

		// The trail of a swipe shot.
		GameObject trailObject = Asleep("SwipeTrail");
		SwipeTrail trail = trailObject.AddComponent<SwipeTrail>();
		trail.TrailCamera = WithCamera(Make("TrailCamera", trailObject), true);
		trail.swipeParticle = (Resources.Load(SwipeParticlePrefab) as GameObject).transform;
		Wake(trailObject);

		// Team colours on the players' materials, and the stumps prefab.
		GameObject controllerObject = Asleep("InGamecontroller");
		InGamecontroller controller = controllerObject.AddComponent<InGamecontroller>();
		controller.playerBatsMan_RH = playerBatsman;
		controller.OpponentBatsMan_RH = opponentBatsman;
		controller.RunPositons = runPositions;
		controller.playerMaterial = NewMaterial("Player");
		controller.playerPropsMaterial = NewMaterial("PlayerProps");
		controller.PlayerhelmetPropsMaterial = NewMaterial("PlayerHelmetProps");
		controller.OpponenthelmatePropsmaterial = NewMaterial("OpponentHelmetProps");
		controller.WicketkeeperHelmateMaterial = NewMaterial("WicketkeeperHelmet");
		controller.RunnerHelmateMaterial = NewMaterial("RunnerHelmet");
		controller.opponentMaterial = NewMaterial("Opponent");
		controller.opponentPropsMaterial = NewMaterial("OpponentProps");
		controller.RunnerMaterial = NewMaterial("Runner");
		controller.RunnerPropsMaterial = NewMaterial("RunnerProps");
		controller.fielderMaterial = NewMaterial("Fielder");
		controller.FielderPropsMaterial = NewMaterial("FielderProps");
		controller.stumps = (Resources.Load(StumpsPrefab) as GameObject).transform;
		// Start reads its text in every match but fun mode, and replaces it only for a challenge
		// league (LeagueSelectedNo 1 to 5): the first league's targets.
		controller.subChallenges_one_Target = Resources.Load("SubChallenges_1") as TextAsset;
		controller.ExitPosition = exitPosition.transform;
		controller.BatsManEnterPosition = batsmanEnter.transform;
		controller.RunnerEnterPosition = runnerEnter.transform;
		Wake(controllerObject);

		// The stadium cameras the view switches to while the ball is fielded (nearest to the ball),
		// found by tag in CameraManager's Start, so they are here and not in the stadium scene.
		Tagged(Make("StadiumCamera1", null, new Vector3(0, 30, 160)), "StadiumCamera");
		Tagged(Make("StadiumCamera2", null, new Vector3(160, 30, 0)), "StadiumCamera");
		Tagged(Make("StadiumCamera3", null, new Vector3(0, 30, -160)), "StadiumCamera");
		Tagged(Make("StadiumCamera4", null, new Vector3(-160, 30, 0)), "StadiumCamera");
		Tagged(Make("SideCamera1", null, new Vector3(150, 10, 20)), "sideCamera");
		Tagged(Make("SideCamera2", null, new Vector3(-150, 10, 20)), "sideCamera");
	}

	/// <summary>
	/// A batsman: tagged BatsMan (the ball hitting his body), his clips on the first child, the bat
	/// point the ball is put on at a hit, and the shared crease lines and joystick.
	/// </summary>
	static Transform Batsman(string name, UMJDemo_Joystick joystick, GameObject creaseWK, GameObject creaseUmpire)
	{
		GameObject batsmanObject = Asleep(name);
		batsmanObject.tag = "BatsMan";
		batsmanObject.transform.position = new Vector3(1, 0, 26);
		batsmanObject.AddComponent<Animation>();
		batsmanObject.AddComponent<Collider>();
		GameObject body = Make("Body", batsmanObject);
		body.transform.localPosition = Vector3.zero;
		body.AddComponent<Animation>();
		SkinnedMeshRenderer skin = body.AddComponent<SkinnedMeshRenderer>();
		GameObject batPoint = Make("BatPos", batsmanObject);
		batPoint.transform.localPosition = new Vector3(0.6f, 1, -1.2f);
		BatsmanScript batsman = batsmanObject.AddComponent<BatsmanScript>();
		batsman.skinnedMeshRenderer = skin;
		batsman.NormalMesh = NewMesh("Batsman");
		batsman.FlipMesh = NewMesh("Batsman_Flip");
		batsman.Shotjoystick = joystick;
		batsman.pos = batPoint.transform;
		batsman.CreaseLineAtWK = creaseWK.transform;
		batsman.CreaseLineAtUmpire = creaseUmpire.transform;
		batsman.idleAnimationSpeed = 1;
		Wake(batsmanObject);
		return batsmanObject.transform;
	}

	/// <summary>
	/// The main camera with CameraManager, and the other cameras it switches between. Those that
	/// play a clip without naming it hold one; the ground view holds one per ground (named
	/// "&lt;GROUND&gt;_GroundView").
	/// </summary>
	static void BuildCameras()
	{
		GameObject rig = Make("Cameras");
		Camera groundView = WithCamera(Make("EntireGroundViewCamera", rig, new Vector3(0, 80, -200)), false);
		string[] groundClips = new string[Stadiums.Length];
		for (int i = 0; i < Stadiums.Length; i++)
			groundClips[i] = Stadiums[i] + "_GroundView";
		Animated(groundView.gameObject, groundClips);
		Camera umpireDecision = WithCamera(Make("UmpireDecisionCamera", rig, new Vector3(3, 3, -40)), false);
		Camera stumpingRight = WithCamera(Make("WK_RH_StumpingCamera", rig, new Vector3(-6, 3, 34)), false);
		Camera stumpingLeft = WithCamera(Make("WK_LH_StumpingCamera", rig, new Vector3(6, 3, 34)), false);
		Camera dissapoint = WithCamera(Make("DissapointCamera", rig, new Vector3(0, 3, 18)), false);
		Camera exit = WithCamera(Make("ExitCamera", rig, new Vector3(4, 4, 24)), false);
		Camera entering = WithCamera(Make("BatsmanEnteringCamera", rig, new Vector3(40, 6, 40)), false);
		Animated(entering.gameObject, "BatsmanEnteringCamera");
		Camera cheerGirls = WithCamera(Make("CheerGirlsCamera", rig, new Vector3(0, 10, 120)), false);
		Animated(cheerGirls.gameObject, "CheerGirlsCamera");
		Camera toss = WithCamera(Make("TossCamera", rig, new Vector3(-704, 3, -8)), false);
		// The minimap of the fielders, seen from above.
		Camera fieldView = WithCamera(Make("FieldViewCamera", rig, new Vector3(0, 300, 0)), false);
		Camera running = WithCamera(Make("BatsManRunningCamera", rig, new Vector3(0, 60, 0)), false);
		Camera returnBack = WithCamera(Make("BowlerReturnBackCamera", rig, new Vector3(0, 6, -50)), false);
		Animated(returnBack.gameObject, "BowlerReturnBackCamera");
		Camera shotAccuracy = WithCamera(Make("ShotAccuracyCamera", rig), false);

		GameObject main = Asleep("Main Camera");
		main.tag = "MainCamera";
		main.transform.position = new Vector3(0, 42.53251f, -126.2274f);
		main.transform.eulerAngles = new Vector3(18.09499f, 0, 0);
		WithCamera(main, true);
		main.AddComponent<Animation>();
		CameraManager manager = main.AddComponent<CameraManager>();
		manager.EntireGroundViewCamera = groundView;
		manager.UmpireDecisionCamera = umpireDecision;
		manager.WK_RH_StumpingCamera = stumpingRight;
		manager.WK_LH_StumpingCamera = stumpingLeft;
		manager.DissapointCamera = dissapoint;
		manager.ExitCamera = exit;
		manager.BatsmanEnteringCamera = entering;
		manager.CheerGirlsCamera = cheerGirls;
		manager.TossCamera = toss;
		manager.FieldViewCamera = fieldView;
		manager.BatsManRunningCamera = running;
		manager.BowlerReturnBackCamera = returnBack;
		manager.ShotAccuracyCamera = shotAccuracy;
		manager.fasterClip = Clip("Camera_Faster");
		manager.spinnerClip = Clip("Camera_Spinner");
		manager.backViewClip = Clip("Camera_BackView");
		// Batting in the back view: from behind the batsman, down the pitch.
		manager.PitchCameraPosition = new Vector3(-0.02f, 14.5f, 51.5f);
		manager.PitchCameraAngles = new Vector3(11.53f, 180, 0);
		Wake(main);
	}

	/// <summary>
	/// The batsman's stumps, in the scene and as the prefab copied when broken ones are replaced:
	/// tagged Stumps (the ball hitting them), one clip per STUMPS_ANIMATION, in its order.
	/// </summary>
	static void FillStumps(GameObject stumps)
	{
		stumps.tag = "Stumps";
		stumps.transform.position = new Vector3(0, 0.5f, 29.5f);
		Box(stumps, new Vector3(1, 1, 0.3f));
		AnimationClip[] clips = new AnimationClip[4];
		Animation animation = stumps.AddComponent<Animation>();
		for (int i = 0; i < clips.Length; i++)
		{
			clips[i] = Clip("Stumps_" + (STUMPS_ANIMATION)i);
			animation.AddClip(clips[i], clips[i].name);
		}
		stumps.AddComponent<Stumps>().animationClips = clips;
	}

	#endregion

	#region Spin to win

	/// <summary>
	/// MINI_GAME_GECHA: the face GachaManager's Awake finds (eyes, mouth, the reel), the background it
	/// scales, the music it stops, and GachaManager with its button styles and fireworks.
	/// </summary>
	static void BuildGacha()
	{
		Make("TEX_BG");
		WithRenderer(Make("left_Eye"));
		WithRenderer(Make("right_Eye"));
		WithRenderer(Make("Mouth"));
		GameObject reel = WithRenderer(Make("SPRITE_REEL"));
		// The reel strip: 8 frames, 4 across and 2 down.
		GachaSpinAnimation spin = reel.AddComponent<GachaSpinAnimation>();
		spin.numberOfFrames = 8;
		spin.numberOfColumns = 4;
		spin.numberOfRows = 2;
		GameObject music = Make("BGSound");
		music.AddComponent<AudioSource>();
		music.AddComponent<GachaSoundManager>();

		GameObject managerObject = Asleep("GachaManager");
		GachaManager gacha = managerObject.AddComponent<GachaManager>();
		gacha.SpinBtn = new GUIStyle();
		gacha.BTN_BACK = new GUIStyle();
		gacha.myFont = new GUIStyle();
		gacha.BGSound = music;
		gacha.Fire_Work = Resources.Load(FireworksPrefab) as GameObject;
		Wake(managerObject);
	}

	#endregion
}
