using UnityEngine;

public class TutorialCanvas : MonoBehaviour {

	// Use this for initialization
	void Start (){}
	// Update is called once per frame
	void Update () {}

	/// <summary>
	/// Saves the chosen control scheme, records that the batting help has been seen, and removes
	/// this canvas.
	/// </summary>
	public void OnTutorialButtonCliked(int index_)
	{
		// Without a GameManager nothing is saved and the canvas stays.
		if(GameManager.SharedInstance)
		{
			GameManager.SharedInstance._IsBattingTutorialShown 	= false; 
			PlayerPrefs.SetInt("ShowControlBattingTutorial",1);
			GameManager.SharedInstance.controlCount	= index_;
			GameManager.SharedInstance.OnSettingButtonsaveChanges();
			Destroy(this.gameObject);
		}
	}
}
