/*
 * Marks sub-challenges in two groups as unlocked by writing 1 to a PlayerPrefs key named in
 * GameManager's icon arrays, and appends each id to a private list. Only the first group has an
 * unlock check, where a key that was never set reads as 0, meaning locked.
 */
using UnityEngine;
using System.Collections;

public class SubChallenges_Unlock : MonoBehaviour {

	private static SubChallenges_Unlock _instance = null;

	private ArrayList subChallengesList=new ArrayList();
	private ArrayList subChallengesList_2=new ArrayList();
	
	public static SubChallenges_Unlock SharedInstance
	{
		get{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(SubChallenges_Unlock)) as SubChallenges_Unlock;
			}
			
			return _instance;		
		}
	}

	public void UnLock(SUBCHALLENGE_ONE subchallengesId)
	{
		PlayerPrefs.SetInt (GameManager.SharedInstance.SubChallengeOneIcons[(int)subchallengesId],1);
		subChallengesList.Add (subchallengesId);
	}

	public void UnLock_Second(SUBCHALLENGE_TWO subchallengesId_TWO)
	{
		PlayerPrefs.SetInt (GameManager.SharedInstance.SubChallengeTwoIcons[(int)subchallengesId_TWO],1);
		subChallengesList_2.Add (subchallengesId_TWO);
	}

	public bool isUnLock(SUBCHALLENGE_ONE subchallengesId)
	{
		return PlayerPrefs.GetInt (GameManager.SharedInstance.SubChallengeOneIcons[(int)subchallengesId])==1?true:false;
	}

}
