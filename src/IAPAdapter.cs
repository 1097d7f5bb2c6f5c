using UnityEngine;
using UnityEngine.Purchasing;
using System.Collections.Generic;

/// <summary>
/// Sells the three coin packs of the store screen through the billing service. A paid pack adds its
/// coins to the player's coins and saves them; a purchase that is not paid shows the failure pop-up.
/// </summary>
public class IAPAdapter : MonoBehaviour {

	#region Private Field Declaration

	/// <summary>
	/// Product ids of the coin packs as the store knows them. They double as switch case labels in
	/// HandlePurchased, so each must be a distinct compile-time constant.
	/// </summary>
	const string productIdCoins1000 = "coins_1000";
	const string productIdCoins5000 = "coins_5000";
	const string productIdCoins10000 = "coins_10000";

	#endregion

	#region Static Field Declaration

	private static IAPAdapter sInstance;

	#endregion

	#region Public Field Declaration

	/// <summary>
	/// The prices the store shows, in the order of the buttons: 1000, 5000, 10000 coins.
	/// </summary>
	public List<string> _Currency = new List<string> ();

	#endregion

	#region Get Instance

	/// <summary>
	/// No scene holds the adapter, so the first access creates it.
	/// </summary>
	public static IAPAdapter Instance {
		get {
			if (sInstance == null) {
				sInstance = FindObjectOfType<IAPAdapter> ();
				if (sInstance == null) {
					// AddComponent runs Awake at once, and Awake sets sInstance.
					GameObject myGO = new GameObject ("IAPAdapter");
					myGO.AddComponent<IAPAdapter> ();
				} else {
					DontDestroyOnLoad (sInstance.gameObject);
				}
			}
			return sInstance;
		}
	}

	#endregion

	#region Unity Methods

	void Awake ()
	{
		if (sInstance != null) {
			if (this != sInstance) {
				Destroy (gameObject);
				return;
			}
		} else {
			sInstance = this;
			DontDestroyOnLoad (this);
		}
		// The prices are read here, so the store screen that created the adapter shows them at once.
		_Currency.Add (StoreService.Price (productIdCoins1000));
		_Currency.Add (StoreService.Price (productIdCoins5000));
		_Currency.Add (StoreService.Price (productIdCoins10000));
	}

	#endregion

	#region Public Methods

	public void BuyConsumableCoins1 ()
	{
		BuyProductID (productIdCoins1000);
	}

	public void BuyConsumableCoins2 ()
	{
		BuyProductID (productIdCoins5000);
	}

	public void BuyConsumableCoins3 ()
	{
		BuyProductID (productIdCoins10000);
	}

	#endregion

	void BuyProductID (string productId)
	{
		StoreService.Purchase (productId, HandlePurchased, HandlePurchaseFailed);
	}

	/// <summary>
	/// The coins are added and saved under "Initial_coin" as the other coin rewards are, then the store
	/// screen shows its success pop-up.
	/// </summary>
	void HandlePurchased (string productId)
	{
		int coins = 0;
		switch (productId) {
		case productIdCoins1000:
			coins = 1000;
			break;
		case productIdCoins5000:
			coins = 5000;
			break;
		case productIdCoins10000:
			coins = 10000;
			break;
		}
		GameManager.SharedInstance.Total_Coins = GameManager.SharedInstance.Total_Coins + coins;
		PlayerPrefs.SetInt ("Initial_coin", GameManager.SharedInstance.Total_Coins);
		GameManager.SharedInstance.store_popup_success = true;
	}

	/// <summary>
	/// Nothing is added; the store screen shows its failure pop-up.
	/// </summary>
	void HandlePurchaseFailed (string productId)
	{
		GameManager.SharedInstance.store_popup_Not_Succesfull = true;
	}
}
