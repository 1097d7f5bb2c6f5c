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

public static partial class Scenes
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
		Engine.RegisterPrefab("Prefabs/Tutorial/PfTutorial", FillTutorial);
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

}
