/*
 * Plays a sprite-sheet loading animation through immediate-mode GUI. Start sizes one sheet cell to
 * fill the display rectangle. Update advances a timer and picks the current cell. OnGUI draws the
 * whole scaled sheet inside a clipping group, shifted so that only that cell shows. The timer and
 * frame index are static, so every instance shares them, and resetValue restarts all of them.
 */
using UnityEngine;

public class SpriteGUILoading : MonoBehaviour {
	
	public Rect DisplayCordSprite=new Rect(465,500,180,180);
	public Texture2D spriteTexture;
	
	public int rowCount = 3;
	public int colCount = 3;
	private int totalcell;

	public int framePerSeconds = 50;
	private float width;
	private float height;
	private Vector2 size=new Vector2();
	
	private static int   index = 0;
	private  static float waitTime = 0.0f;
	private static GameObject _instance_ani;
	
	public Rect rect = new Rect(0,0, 960, 640);
	
	public int depthOfGUI = -100;
	
	private Vector2 offset=new Vector2();
	public static bool PlayAnimation=true;
	
	private Vector2 scaleFactor=new Vector2();

	// Use this for initialization
	void Start () {

		resetValue();
		totalcell = rowCount * colCount;

		width = spriteTexture.width;
		height = spriteTexture.height;
		
		DisplayCordSprite=new Rect(360,350,255,189);
		// Cell size in texture pixels: a 768×768 sheet with 3×3 cells gives 256×256. Scaling by
		// display size over cell size then stretches the full sheet so one cell matches the
		// 255×189 display rectangle.
		size = new Vector2(width / colCount, height / rowCount);
		
		scaleFactor=new Vector2(DisplayCordSprite.width / size.x,DisplayCordSprite.height/size.y);
		width*=scaleFactor.x;
		height*=scaleFactor.y;
		
		size.x = size.x * scaleFactor.x;
		size.y = size.y * scaleFactor.y;
		
	}
	
	void Update()
	{
		if(PlayAnimation)
		{
			// The timer advances by a fixed 0.01 per Update call while PlayAnimation is set,
			// independent of Time.deltaTime.
			waitTime += 0.01f;
			LoadingSpritePlay();
		}
	}
	void LoadingSpritePlay()
	{
		// The frame is whole frames elapsed modulo the cell count. Example: waitTime 0.05 at 50
		// fps gives 2.5, so cell 2, which is column 2, row 0, and the sheet shifts left by two
		// cell widths.
		index = (int)((waitTime) * framePerSeconds) % (rowCount * colCount);
		
		index = index % totalcell;
		offset.x = (index % colCount) * -size.x;
		offset.y = (Mathf.Floor(index / colCount)) * -size.y;

	}
	
	void OnGUI() {

		GUI.depth = -50;
		// Scales a 960×640 layout to the real screen, so every GUI rectangle here is given in that
		// virtual space.
		GUI.matrix=Matrix4x4.TRS( new Vector3(0, 0, 0), Quaternion.identity, new Vector3( Screen.width / 960.0f,Screen.height / 640.0f, 1) );
		
		GUI.BeginGroup(DisplayCordSprite);
		GUI.DrawTexture(new Rect(offset.x, offset.y, width, height), spriteTexture);
		GUI.EndGroup();
		
	}
	
	public static void resetValue()
	{
		waitTime=0.0f;
		index = 0;
	}
}
