/*
 * Holds one persistent GPGSMediator found in the scene and opens a fixed leaderboard through
 * GPGSAdapter; GPGSAdapter.Login calls it after sign-in when asked to.
 */
using UnityEngine;
using CyvoTro.GooglePlayGameServices;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;

public class GPGSMediator : MonoBehaviour
{
    private static GPGSMediator sInstance = null;

    public static GPGSMediator Instance
    {
        get
        {
            // Finds but never creates, so Login's leaderboard follow-up needs a GPGSMediator
            // placed in the scene.
            if (sInstance == null)
            {
                sInstance = FindObjectOfType<GPGSMediator>();

                if (sInstance != null)
                    DontDestroyOnLoad(sInstance.gameObject);
            }
            return sInstance;
        }
    } // end property Instance

    void Awake()
    {
        if (sInstance == null)
        {
            sInstance = this;
            DontDestroyOnLoad(this);
        }
        else if (this != sInstance)
        {
            Destroy(this.gameObject);
        }
    } // end Awake()

    #region IGPGSService implementation

    public void ShowLeaderBoard()
    {
        // Shows nothing unless the user is authenticated, since the adapter checks that.
        GPGSAdapter.Instance.ShowLeaderboardUI("YOUR_LEADERBOARD_ID");
    }

    #endregion IGPGSService implementation
}
