// The "MINI_GAME_GECHA" scene (spin to win).
using System;
using System.Collections.Generic;
using UnityEngine;
using CyvoTro.GooglePlayGameServices;

public static partial class Scenes
{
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
