// The "InGame" and "FunGame" scenes, and the prefabs a match instantiates.
using System;
using System.Collections.Generic;
using UnityEngine;
using CyvoTro.GooglePlayGameServices;

public static partial class Scenes
{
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
		// The ball enters the zone before it pitches, even a bouncer (the computer batsman picks his
		// shot then), and leaves it behind the batsman.
		Zone("AccuracyZone", "AccuracyZone", null, 0, 9, 8, 38);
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
		Rigidbody ballBody = ball.AddComponent<Rigidbody>();
		ballBody.isKinematic = true;
		// A ball hit along the ground comes to rest inside the boundary.
		ballBody.drag = 2;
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
		// The opponent's starts switched off: switching it on (ActivateBatsMen) is what makes
		// BatsmanScript's OnEnable drop its cached SharedInstance, the player's.
		opponentBatsman.gameObject.SetActive(false);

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
	/// The batting controls tutorial, a canvas of the engine's UI system: one button per control,
	/// wired to TutorialCanvas.OnTutorialButtonCliked with GameManager.controlCount's value (0 swipe,
	/// 1 the shot buttons, 2 the joystick).
	/// </summary>
	static void FillTutorial(GameObject prefab)
	{
		TutorialCanvas canvas = prefab.AddComponent<TutorialCanvas>();
		string[] controls = { "SWIPE", "BUTTONS", "JOYSTICK" };
		for (int i = 0; i < controls.Length; i++)
		{
			UnityEngine.UI.Button button = Make(controls[i], prefab).AddComponent<UnityEngine.UI.Button>();
			button.rect = new Rect(150 + i * 230, 260, 200, 120);
			button.text = controls[i];
			button.target = canvas;
			button.method = "OnTutorialButtonCliked";
			button.argument = i;
		}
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
}
