/*
 * Keeps a single persistent component that turns on Google Play Games as Unity's Social platform
 * and wraps its sign-in, leaderboard and achievement calls. Instance only looks the component up
 * in the loaded scenes, so one must be placed there; Awake keeps the first and destroys the game
 * objects of later copies. Start activates the platform, which has to happen before the calls that
 * cast Social.Active to PlayGamesPlatform, because the as cast yields null otherwise and the call
 * throws. Most calls do nothing unless the local user is authenticated.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi.Multiplayer;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

namespace CyvoTro.GooglePlayGameServices
{
    public class GPGSAdapter : MonoBehaviour
    {
        private static GPGSAdapter sInstance = null;

        /// <summary>
        /// Returns null when no GPGSAdapter is in the scene; a found one is marked to survive scene
        /// loads.
        /// </summary>
        public static GPGSAdapter Instance
        {
            get
            {
                if (sInstance == null)
                {
                    sInstance = FindObjectOfType<GPGSAdapter>();

                    if (sInstance != null)
                        DontDestroyOnLoad(sInstance.gameObject);
                }
                return sInstance;
            }
        } // end property Instance

        void Awake()
        {
            if (sInstance != null)
            {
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

        void Start()
        {
            PlayGamesPlatform.Activate();
        } // end Start()

        void Update()
        {

        } // end update()


        #region IGPGSService implementation

        static Action<bool> loginCB = null;
        static Action<bool> logoutCB = null;

        public bool Authenicated
        {
            get
            {
                return Social.localUser.authenticated;
            }
        }

        public void Login(bool methodCallback, bool methodCalled)
        {
            // Runs only when not yet signed in, so an already authenticated user gets neither
            // follow-up UI.
            if (!Authenicated) {
                Social.localUser.Authenticate((bool success_ ) => {
                    Debug.Log("---- Authenticate: " + success_);
                    // The follow-ups run whatever success is; both flags true shows the
                    // leaderboard through GPGSMediator and then the achievements UI.
                    if (methodCallback)
                    {
                        GPGSMediator.Instance.ShowLeaderBoard();
                    }
                    if (methodCalled)
                    {
                        Social.ShowAchievementsUI();
                    }
                });
            }
        }

        public void Logout()
        {
            if (Authenicated) {
                (Social.Active as GooglePlayGames.PlayGamesPlatform).SignOut();
            }
        }

        public void ShowLeaderboardsUI()
        {
            if (Authenicated) {
                Social.ShowLeaderboardUI();
            }
        }

        public void ShowLeaderboardUI(string leaderboardId_)
        {
            if (Authenicated) {
                (Social.Active as GooglePlayGames.PlayGamesPlatform).ShowLeaderboardUI(leaderboardId_);
            }
        }

        /// <summary>
        /// Unlike its neighbours it has no authentication check, needing only an activated
        /// platform.
        /// </summary>
        public void SetDefaultLeaderboardForUI(string leaderboardId_)
        {
            (Social.Active as GooglePlayGames.PlayGamesPlatform).SetDefaultLeaderboardForUI(leaderboardId_);
        }

        public void SubmitLeaderboardScore(string leaderboardId_, long score_)
        {
            if (!Authenicated) {
                return;
            }

            Social.ReportScore(score_, leaderboardId_, (bool success_) => {
                Debug.Log("---- ReportScore: " + success_);
            });
        }

        public void ShowAchievementsUI()
        {
            if (!Authenicated) {
                return;
            }

            Social.ShowAchievementsUI();
        }

        public void UnlockAchievement(string achievementId_)
        {
            if (!Authenicated) {
                return;
            }

            // A progress of 100.0 percent reports the achievement as fully unlocked; the result is
            // only logged.
            Social.ReportProgress(achievementId_, 100.0, (bool success_) => {
                Debug.Log("---- Report Progress: " + success_);
            });
        }

        #endregion IGPGSService implementation
    } // end class GPGSAdapter
} // end namespace CyvoTro.GooglePlayGameServices
