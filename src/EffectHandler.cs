using UnityEngine;
using System.Collections;

/// <summary>
/// Drives the umpire-decision banner: two counter-rotating glows, a yellow patch spinning twice as
/// fast, and a blur sprite sheet, all shown for 1.4 seconds per effect.
/// </summary>
public class EffectHandler : MonoBehaviour
{

	/// <summary> Public class fields. </summary>
	public GameObject glowRight;
	public GameObject glowLeft;
	public GameObject EffectType;
	public GameObject Yellow_Patch;
	public GameObject BlurEffect;
	public int Speed = 300;
	public bool startBlurEffect = false;
	public bool showEffect = false;
	public Camera effectCamera;
	public Animation EffectUmpireDecision;
	public EFFECTS curentEffet;

	/// <summary> Affects the index of the animated textures cell in 1 row along x-axis. </summary>
	public int colCount = 3;
	
	/// <summary> Affects the no of animated texture cells in 1 column. </summary>
	public int	 rowCount = 3;
	
	/// <summary> Initial row index for animation of graphic card. </summary>
	public int rowNumber =0;
	
	/// <summary> Initial column index for animation of graphic card. </summary>
	public int colNumber =0;
	
	/// <summary> Total no of cells to be animated in the graphic card. </summary>
	public int		totalCells = 9;
	
	/// <summary> Frame per sec. </summary>
	public int		fps = 3;
	
	/// <summary>  To maintain singleton instance for <see cref="EffectHandler"/> </summary>
	private static EffectHandler _instance = null;

	#region Singleton pattern.
	/// <summary> 
	/// Gets the singleton instance for the gameobect containing - EffectHandler.
	/// </summary>
	/// <value>
	/// It gets the instance for the current script to access it from other classes.
	/// </value>
	public static EffectHandler SharedInstance {
		// Looks the instance up in the scene on first use and caches it; returns null while no
		// EffectHandler exists.
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(EffectHandler)) as EffectHandler;
			}
			return _instance;
		}
	}
	#endregion

	public void StartEffect(EFFECTS effect)
	{
		showEffect = true;
		this.glowRight.GetComponent<Renderer>().enabled = true;
		this.glowLeft.GetComponent<Renderer>().enabled = true;
		this.EffectType.GetComponent<Renderer>().enabled = true;
		this.Yellow_Patch.GetComponent<Renderer>().enabled = true;
		effectCamera.enabled=true;

		curentEffet = effect;
		switch(effect){
		case EFFECTS.EFFECT_WIDE:
		case EFFECTS.EFFECT_RUN_OUT:
			EffectType.GetComponent<Animation>().GetComponent<Animation>().Play();
			break;
		default:
			EffectType.GetComponent<Animation>().GetComponent<Animation>().Play();
			break;
		}

		if (GameManager.SharedInstance.isFunMode) {
			// Fun mode plays the decision animation at four times speed.
			EffectType.GetComponent<Animation>().GetComponent<Animation>()["EffectUmpireDecision"].speed = 4.0f;
		}
		// The banner texture is picked by offsetting the effect's enum value by 270, so the
		// EFFECTS and IMAGE_TYPE orders must stay aligned.
		EffectType.GetComponent<Renderer>().material.mainTexture = Images.getTexture((IMAGE_TYPE)(270 + (int)effect));

		// Glow textures are loaded only once; a null main texture on the right glow marks them as
		// not yet set.
		if(glowRight.GetComponent<Renderer>().material.mainTexture == null){
			glowRight.GetComponent<Renderer>().material.mainTexture = Images.getTexture(IMAGE_TYPE.TEX_ROUND_GLOW_PATCH);
			glowLeft.GetComponent<Renderer>().material.mainTexture = Images.getTexture(IMAGE_TYPE.TEX_ROUND_GLOW_PATCH);
			BlurEffect.GetComponent<Renderer>().material.mainTexture = Images.getTexture(IMAGE_TYPE.TEX_BLUR_SPRITE);
			Yellow_Patch.GetComponent<Renderer>().material.mainTexture = Images.getTexture(IMAGE_TYPE.TEX_YELLOW_PATCH);
		}
		// The blur sprite starts animating at once, but its renderer turns on only after 0.05
		// seconds.
		StartCoroutine(blurEffectWait(0.05f));
		// After 1.4 seconds everything is hidden again and, for the first effects, play moves on
		// to the pitch view.
		StartCoroutine (effectWaittime (1.4f));
	

	}

	// Update is called once per frame
	void Update ()
	{		
		//==========
		//EFFECT
		//==========
		if (showEffect) {
			glowRight.transform.Rotate (Vector3.up * Time.deltaTime * Speed);
			glowLeft.transform.Rotate (Vector3.down * Time.deltaTime * Speed);
			// The patch turns the same way as the left glow but at double speed.
			Yellow_Patch.transform.Rotate (Vector3.down * Time.deltaTime * Speed * 2);
			if(startBlurEffect){
			SetSpriteAnimation (colCount, rowCount, rowNumber, 
				                colNumber, totalCells, fps, BlurEffect.transform);
		}
	}
	}
	 IEnumerator blurEffectWait(float sec){
		startBlurEffect = true;
		yield return new WaitForSeconds (sec);
		BlurEffect.GetComponent<Renderer>().enabled = true;
	}
	public void resetEffectVariables(){
		showEffect = false;
		this.glowRight.GetComponent<Renderer>().enabled = false;
		this.glowLeft.GetComponent<Renderer>().enabled = false;
		this.EffectType.GetComponent<Renderer>().enabled = false;
		this.Yellow_Patch.GetComponent<Renderer>().enabled = false;
		this.BlurEffect.GetComponent<Renderer>().enabled = false;
		effectCamera.enabled=false;
		EffectType.GetComponent<Renderer>().material.mainTexture = null;
		EffectType.GetComponent<Animation>().GetComponent<Animation>().Play();
	}
	IEnumerator effectWaittime(float sec){
		yield return new WaitForSeconds(sec);
		showEffect = false;
		this.glowRight.GetComponent<Renderer>().enabled = false;
		this.glowLeft.GetComponent<Renderer>().enabled = false;
		this.EffectType.GetComponent<Renderer>().enabled = false;
		this.Yellow_Patch.GetComponent<Renderer>().enabled = false;
		this.BlurEffect.GetComponent<Renderer>().enabled = false;
		effectCamera.enabled=false;
		EffectType.GetComponent<Renderer>().material.mainTexture = null;
		EffectType.GetComponent<Animation>().GetComponent<Animation>().Play();
		// Only effects whose enum value is 2 or less hand control back to the pitch view.
		if( InGamecontroller.SharedInstance!= null && (int)curentEffet <= 2){
			InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);
		}
		curentEffet = EFFECTS.NONE;
			CancelInvoke("UpdateEffect");	

	}	


	/**
	 * Function is used to set sprite animation for the object's renderer
	 * 
	 * Parameters
	 * ___________
	 * 
	 * @colCount -- column length in graphic card.
	 * 
	 * @rowCount -- row length in graphic card.
	 * 
	 * @rowNumber -- initially zero
	 * 
	 * @colNumber -- initially zero
	 * 
	 * @totalCell -- total cells in graphic card
	 * 
	 * @fps -- frame rate
	 * 
	 * @effectTransform -- transform of the animated object
	 * 
	 * --***--				 */

	void SetSpriteAnimation(int colCount,int rowCount, int rowNumber, 
		                        int colNumber, int totalCells, int fps, Transform effectTransform){
		// The frame comes from global time, not from when the effect started, so the first cell
		// shown can be any of the totalCells.
		int index = (int)(Time.time * fps);index =  index % totalCells;
		// Once past cell 5 the blur stops advancing and stays on its last frame.
		if(index > 5){
			startBlurEffect = false;
		}
		float x = 1.0f / colCount;
		float y = 1.0f / rowCount;		 
		Vector2 size = new Vector2 (x,y);
		int u = index % colCount;
		int v = index / colCount;
		float offset_x = (u + colNumber)*size.x;
		// Texture rows count up from the bottom, so row 0 sits at 1 minus one cell height; with 3
		// rows, cell 4 (u 1, v 1) gives offset (0.333, 0.333).
		float offset_y = (1.0f - size.y) - (v + rowNumber)*size.y;
		Vector2 offset = new Vector2(offset_x,offset_y);
		effectTransform.GetComponent<Renderer>().material.SetTextureOffset ("_MainTex", offset);
		effectTransform.GetComponent<Renderer>().material.SetTextureScale  ("_MainTex", size);	
		BlurEffect.GetComponent<Renderer>().enabled = true;
	}
}
