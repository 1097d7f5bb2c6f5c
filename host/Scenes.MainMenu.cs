// The "MainMenu" scene and the stadium scenes it loads additively.
using System;
using System.Collections.Generic;
using UnityEngine;
using CyvoTro.GooglePlayGameServices;

public static partial class Scenes
{
	#region The main menu

	/// <summary>
	/// The menu screens (GameManager's partial files) and the result screen (GAME_DECISION is shown
	/// here). The 3D pieces the screens switch on are inactive until then.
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
	/// fielding positions and the fielders once it has loaded, InGamecontroller.StartAndTeams). The
	/// stadium root (tag "Stadium") is moved aside for the toss; the ground under it is what a tap on
	/// the pitch is cast onto and what the ball lands on.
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
}
