/*
 * Shows the saved totalCoins value on seven digit objects, giving each one the numbers texture for
 * its digit. It refreshes every 1.5 seconds after a 0.2-second delay.
 */
using UnityEngine;

public class InGameCoin : MonoBehaviour {
	
	public Texture2D[] numbers ;
	public GameObject[] NumFonts = new GameObject[10];
	public string[] NumOfCoins = new string[10];
	
	void Start () {
		InvokeRepeating("UpdateTotalCoinsTexture", 0.2f, 1.5f);
	}
	
	public  void UpdateTotalCoinsTexture()
	{
		string scoreString = "" + (PlayerPrefs.GetInt("totalCoins")) ;
		  
		if( (PlayerPrefs.GetInt("totalCoins")) <= 0)
				scoreString = "000000";
		
		
		int strLength = scoreString.Length;
		
			// Slot 0 takes the last digit, and slots past the number's length show 0; e.g. 1234
			// fills slots 0-3 with 4, 3, 2, 1.
			for(int c = 0; c < 7; c++)
		{
			NumOfCoins[c] = "0";
			if(c < strLength)
				NumOfCoins[c] = scoreString.Substring(strLength - c - 1, 1);
			
			NumFonts[c].GetComponent<Renderer>().material.mainTexture = numbers[int.Parse(NumOfCoins[c])]; 
		}
		
	}

}
