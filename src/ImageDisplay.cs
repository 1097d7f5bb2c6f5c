using UnityEngine;

/// <summary>
/// The help pager, spawned from "Prefabs/ImageDisplay" over the guide that help() draws and
/// destroyed as "ImageDisplay(Clone)" when the guide closes. It shows one of totalScreens pages,
/// the one its SwipeControl1 has reached: the batting pages, or the bowling ones while
/// GameManager.helpCount is 2.
/// </summary>
public class ImageDisplay : MonoBehaviour
{
	public static ImageDisplay SharedInstance;

	public int totalScreens;

	private SwipeControl1 swipeCtrl;

	void Awake()
	{
		SharedInstance = this;
		swipeCtrl = gameObject.AddComponent<SwipeControl1>();
	}

	void OnGUI()
	{
		gui.setGUIScale();
		IMAGE_TYPE firstPage = GameManager.SharedInstance.helpCount == 2 ? IMAGE_TYPE.TEX_HELP_BOWLING_0 : IMAGE_TYPE.TEX_HELP_BATTING_0;
		// The page fills the frame of TEX_GUIDE_2.
		gui.DrawTexture(0, 55, 960, 509, firstPage + Mathf.Min(swipeCtrl.currentValue, totalScreens - 1));
	}
}
