/*
 * Shows the result banner for a quick challenge: while the game is in GAME_DECISION it picks a
 * texture by star count or a try-again texture, then pushes the banner back to z = 15 and lets
 * Update glide it forward. OnEnable runs Start again, so each time the object is shown the texture
 * and the slide are reset.
 */
using UnityEngine;

public class ChallengesEffects : MonoBehaviour {

    private static ChallengesEffects _instance = null;

    public GameObject AwesomeText;
    public Vector3 origPos = Vector3.zero;
    public int CurrentStarCount;
    public int tempX;
    public int tempY;
    public bool playSound;

    public static ChallengesEffects SharedInstance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(ChallengesEffects)) as ChallengesEffects;
            }
            return _instance;
        }
    }

    //Initializing on awake
    void Awake(){
        // Hidden at load; the object is switched back on when a result must be shown.
        SharedInstance.gameObject.SetActive(false);
    }

	// Use this for initialization
	void Start () {
        // Outside the decision state, enabling the object only hides it again.
        if (GameManager.SharedInstance._CurrGameState != GAME_STATE.GAME_DECISION) {
            SharedInstance.gameObject.SetActive(false);
            return;
        }
		 AwesomeText= GameObject.Find("AwesomePlane");
        
         // Captured only while still zero, so the first banner position found is kept across
         // repeated showings.
         if (origPos == Vector3.zero)
         {
             origPos = AwesomeText.transform.position;
         }

        DisplayEffect();
        AwesomeText.transform.position = new Vector3(AwesomeText.transform.position.x, AwesomeText.transform.position.y, 15);
    }

    //Can update effect
    void Update() {
        // Eases z toward 0 by 3.5 * deltaTime of the gap each frame; at 60 fps the first step
        // takes 15 to about 14.13.
        AwesomeText.transform.position = new Vector3(AwesomeText.transform.position.x, AwesomeText.transform.position.y, Mathf.Lerp(AwesomeText.transform.position.z, 0, Time.deltaTime * 3.5f));
    }

    //Enabling the effect
    void OnEnable()
    {

        Start();
    }

    //Displaying effect
    private void DisplayEffect() {
        if (GameManager.SharedInstance.isQuickChallengeWin)
        {
            // Star counts other than 1, 2 or 3 leave the current texture unchanged.
            switch (InGamecontroller.CurrentStarCount)
            {
                case 1:
                    AwesomeText.GetComponent<Renderer>().material.mainTexture = Images.getTexture(IMAGE_TYPE.TEX_QUICKCHALLENGE_TEXT_WELLDONE);
                    break;
                case 2:
                    AwesomeText.GetComponent<Renderer>().material.mainTexture = Images.getTexture(IMAGE_TYPE.TEX_QUICKCHALLENGE_TEXT_FANTASTIC);
                    break;
                case 3:
                    AwesomeText.GetComponent<Renderer>().material.mainTexture = Images.getTexture(IMAGE_TYPE.TEX_QUICKCHALLENGE_TEXT_AWESOME);
                    break;
            }
        }
        else {
            AwesomeText.GetComponent<Renderer>().material.mainTexture = Images.getTexture(IMAGE_TYPE.TEX_QUICKCHALLENGE_TRY_AGAIN);     
        }
    }

    void OnDestroy() {
        // Clearing the cache makes the next SharedInstance access search for a new instance.
        _instance = null;
    }

    
}
