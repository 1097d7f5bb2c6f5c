/*
 * Buys and tracks store items, kept as PlayerPrefs flags keyed by the names in
 * GameManager.StoreProducts and paid for from the TotalCoinsEarned pref. Start rebuilds the
 * batting and bowling lists from those flags. UnLock checks the price, charges coins, sets the
 * flag and appends the item to the matching list.
 */
using UnityEngine;
using System.Collections;

public class Store : MonoBehaviour {

	private static Store _instance = null;
	
	public static Store SharedInstance
	{
		get{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(Store)) as Store;
			}
			
			return _instance;		
		}
	}

	public ArrayList StoreBattingUnLockList=new ArrayList();
	public ArrayList StoreBowlingUnLockList=new ArrayList();
	
	// Use this for initialization
	void Start () {



		// Indices below 3 are batting items and those above 3 are bowling items; index 3 goes into
		// neither list.
		for(int i=0;i<GameManager.SharedInstance.StoreProducts.Length;i++)
		{
			if(isUnLock(((STORE)i)))
			{
				if(i < 3)
				{
					StoreBattingUnLockList.Add((STORE)i);
				}
				else if(i > 3)
				{
					StoreBowlingUnLockList.Add((STORE)i);
				}
			}
		}
	}
	
	public void UnLock(STORE storeId)
	{
		if(!isUnLock(storeId))
		{
			// Example: 500 coins against a price of 200 passes the check and leaves 300, which is
			// also copied into GameManager so both values agree.
			if(PlayerPrefs.GetInt ("TotalCoinsEarned") < GameManager.SharedInstance.StoreCoinsDetails[(int)storeId])
			{
				GameManager.SharedInstance.store_popup_insufficient_coins = true;
			}
			else
			{
				GameManager.SharedInstance.store_popup_success = true;
				PlayerPrefs.SetInt (GameManager.SharedInstance.StoreProducts[(int)storeId], 1);
				PlayerPrefs.SetInt("TotalCoinsEarned", PlayerPrefs.GetInt("TotalCoinsEarned") - 
				                   GameManager.SharedInstance.StoreCoinsDetails[(int)storeId]);
				GameManager.SharedInstance.TotalCoinsEarned = PlayerPrefs.GetInt("TotalCoinsEarned");
				
				if(storeId == STORE.JUMP_TO_SEMIFINAL)
				{
					
				}
				else if ((int)storeId < 3) {
					StoreBattingUnLockList.Add(storeId);
				}
				else {
					StoreBowlingUnLockList.Add(storeId);
				}
			}
		}
		
	}

	public bool isUnLock(STORE storeId)
	{
		// A key that was never written reads as 0, so an item that was never bought counts as
		// locked.
		return PlayerPrefs.GetInt (GameManager.SharedInstance.StoreProducts[(int)storeId])==1?true:false;
	}

	public void Lock(STORE storeId)
	{
		// Resets only the pref; it neither refunds coins nor removes the item from the in-memory
		// lists.
		PlayerPrefs.SetInt (GameManager.SharedInstance.StoreProducts[(int)storeId],0);

	}
}
