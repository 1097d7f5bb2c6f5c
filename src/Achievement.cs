/*
 * Records achievement unlocks and shows each one on a sliding plate. UnLock saves a flag in
 * PlayerPrefs under the achievement's icon name, reports the unlock through GameSocialAdapter and
 * queues the id. A coroutine takes queued ids one at a time, and AchievementsGUI draws the current
 * one at plateX, the position the coroutine animates. isUnLock reads the saved flag back.
 */
using UnityEngine;
using System.Collections;
using CyvoTro.GooglePlayGameServices;
using System.Collections.Generic;

public class Achievement : MonoBehaviour {	

	public bool showAchievement;
	ArrayList achievementList = new ArrayList();
	int currentAchievementId;
	
	float plateX = -53f;
	

	private static Achievement _instance = null;
	
	/// <summary>
	/// Looked up with FindObjectOfType on first access and then cached; it is null when the scene
	/// has no Achievement.
	/// </summary>
	public static Achievement SharedInstance {
		get {
			if(_instance == null)
			{
				_instance = FindObjectOfType( typeof(Achievement) ) as Achievement;
			}
			return _instance;
		}
	}

	public int count;				
	// Use this for initialization
	void Start () {		
	}

	public void AchievementsGUI()
	{
		gui.BeginGroup(202, plateX,420,60f,"");
		gui.DrawTexture(0f,0f,420,60f,IMAGE_TYPE.TEX_ICONS_PLATE_DESIGN);
		gui.Label(130,6f,420,33f," "+GameManager.SharedInstance.AchievementIcons[currentAchievementId],17,GameManager.SharedInstance.myOrangeColor);
		gui.Label(110,35f,420,33f," "+GameManager.SharedInstance.AchievementIconsDetail[currentAchievementId],13, Color.white);
		gui.EndGroup();
	}

	public void UnLock(ACHIEVEMENTS achievementId)
	{
		// Nothing is saved, reported or shown during fun mode, weekly tournament or IPL play.
		// Unlocking an id a second time queues and reports it again.
		if(!GameManager.SharedInstance.isFunMode &&
		   !GameManager.SharedInstance.isPlayingWeekly_Tournament && !GameManager.SharedInstance.isPlayingIPL){
			PlayerPrefs.SetInt(GameManager.SharedInstance.AchievementIcons[(int)achievementId],1);

			achievementList.Add(achievementId);

			GameSocialAdapter.Instance.UnlockAchievement(GPGSIds.AchievementIds[(int)achievementId]);
			// A running coroutine empties the queue itself, so a new one starts only when no plate
			// is on screen.
			if(!showAchievement)
				StartCoroutine(moveAchievementPlate());
				
		}
	}

	public bool isUnLock(ACHIEVEMENTS achievementId)
	{		
		// PlayerPrefs.GetInt returns 0 for a missing key, so an achievement that was never
		// unlocked reads as false.
		if(PlayerPrefs.GetInt(GameManager.SharedInstance.AchievementIcons[(int)achievementId]) == 1)
			return true;
		else
			return false;
	}


	IEnumerator moveAchievementPlate()
	{
		showAchievement = true;

		count++;
		currentAchievementId = (int)achievementList[0];
		achievementList.RemoveAt(0);
		plateX = -53f;
		// At 150 units a second the plate moves from -53 to past -3 in about a third of a second.
		// It stays there for two seconds, then slides back.
		while(plateX <= -3)
		{	
			yield return new WaitForSeconds(0f);
			plateX += Time.deltaTime * 150f;
		}
		yield return new WaitForSeconds(2f);
		
		while(plateX >= -53)
		{
			yield return new WaitForSeconds(0f);
			plateX -= Time.deltaTime * 150f;
		}
		showAchievement = false;

		yield return new WaitForSeconds(0.5f);
		if(achievementList.Count > 0)
			StartCoroutine(moveAchievementPlate());
	}
	
}
