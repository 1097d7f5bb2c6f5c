/*
 * Gives the game one entry point for social features, forwarding sign-in, sign-out and leaderboard
 * display to GPGSAdapter and calling Unity's Social API itself for score, achievement and
 * all-leaderboards calls. Its authentication state is read from GPGSAdapter, so every guarded
 * method needs a GPGSAdapter in the scene. Unlike GPGSAdapter, Instance creates a host object when
 * none is found.
 */
#region

using UnityEngine;
using System;

using UnityEngine.SocialPlatforms;

#endregion

namespace CyvoTro.GooglePlayGameServices
{
    /// <summary>
    /// GPGS adapter.
    /// A facade that let GPGS calls put in one place.
    /// </summary>
    public class GameSocialAdapter : MonoBehaviour
    {
        private static GameSocialAdapter sInstance = null;

        public static GameSocialAdapter Instance
        {
            get
            {
                if (sInstance == null)
                {
                    sInstance = FindObjectOfType<GameSocialAdapter>();
                    if (sInstance == null)
                    {
                        // AddComponent runs Awake at once, which assigns sInstance and marks it
                        // persistent, so the getter returns the new component.
                        GameObject myGO = new GameObject("GameSocialAdapter");
                        myGO.AddComponent<GameSocialAdapter>();
                    }
                    else
                    {
                        DontDestroyOnLoad(sInstance.gameObject);
                    }
                }
                return sInstance;
            }
        } // end property Instance

        void Awake()
        {
            if (sInstance != null)
            {
                // Keeps the first instance; any later copy destroys its whole game object and
                // stops.
                if (this != sInstance)
                {
                    Destroy(this.gameObject);
                    return;
                }
            }
            else
            {
                sInstance = this;
                DontDestroyOnLoad(this);
            }
        } // end Awake()

        #region IGPGSService implementation

        static Action<bool> loginCB = null;
        static Action<bool> logoutCB = null;

        public bool Authenicated
        {
            get
            {
                return GPGSAdapter.Instance.Authenicated;
            }
        }

        public void Login(bool mathodCallback, bool methodCalled)
        {
            GPGSAdapter.Instance.Login(mathodCallback, methodCalled);
        }

        public void Logout()
        {
            // Checked here and again inside GPGSAdapter.Logout, so a signed-out user never reaches
            // the PlayGamesPlatform cast.
            if (Authenicated)
            {
                GPGSAdapter.Instance.Logout();
            }
        }

        public void ShowLeaderboardsUI()
        {
            if (Authenicated)
            {
                Social.ShowLeaderboardUI();
            }
        }

        public void ShowLeaderboardUI(string leaderboardId_)
        {
            // No check here; GPGSAdapter.ShowLeaderboardUI does nothing unless authenticated.
            GPGSAdapter.Instance.ShowLeaderboardUI(leaderboardId_);
        }

        public void SetDefaultLeaderboardForUI(string leaderboardId_)
        {
            // Forwarded without any authentication check on either side.
            GPGSAdapter.Instance.SetDefaultLeaderboardForUI(leaderboardId_);
        }

        public void SubmitLeaderboardScore(string leaderboardId_, long score_)
        {
            if (!Authenicated)
            {
                return;
            }

            // Reports straight to Social.Active rather than through GPGSAdapter; the outcome is
            // only logged.
            Social.ReportScore(score_, leaderboardId_, (bool success_) =>
            {
                Debug.Log("---- ReportScore: " + success_);
            });
        }

        public void ShowAchievementsUI()
        {
            if (!Authenicated)
            {
                return;
            }

            Social.ShowAchievementsUI();
        }

        public void UnlockAchievement(string achievementId_)
        {
            if (!Authenicated)
            {
                return;
            }

            // 100.0 is a percentage, so this marks the achievement complete.
            Social.ReportProgress(achievementId_, 100.0, (bool success_) =>
            {
                Debug.Log("---- Report Progress: " + success_);
            });
        }

        #endregion IGPGSService implementation
    } // end class GameSocialAdapter
} // end namespace CyvoTro.GooglePlayGameServices
