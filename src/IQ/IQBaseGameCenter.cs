/*
 * Connects to the platform's social service for leaderboards. Start requests authentication of the
 * local user with a callback that only logs the outcome. OnReport reads three saved scores and
 * submits each to its own leaderboard, and OnClick opens the built-in leaderboard UI.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;

namespace IQ
{
    public class IQBaseGameCenter : MonoBehaviour
    {
        bool gameOver;

        string leaderboardIDVisual = "com.priroren.crazyiq.visual";
        string leaderboardIDPattern = "com.priroren.crazyiq.pattern";
        string leaderboardIDMath = "com.priroren.crazyiq.math";

        void Start()
        {
            Social.localUser.Authenticate(ProcessAuthentication);
        }

        public void OnClick()
        {
            Social.ShowLeaderboardUI();
        }

        public void OnReport()
        {
            // PlayerPrefs.GetInt returns 0 for a missing key, so a mode with no saved score
            // reports 0; the int widens to long for ReportScore.
            ReportScore(PlayerPrefs.GetInt("IQScoreLego"), leaderboardIDVisual);
            ReportScore(PlayerPrefs.GetInt("IQScoreTetris"), leaderboardIDPattern);
            ReportScore(PlayerPrefs.GetInt("IQScoreMath"), leaderboardIDMath);
        }

        void ProcessAuthentication(bool success)
        {
            if (success)
            {
                Debug.Log("Authenticated, checking achievements");
            }
            else
            {
                Debug.Log("Failed to authenticate with Game Center.");
            }
        }


        void ReportAchievement(string achievementId, double progress)
        {
            // Progress is passed on as given; the callback only logs success or failure by
            // achievement ID.
            Social.ReportProgress(achievementId, progress, (bool result) => {
                if (result)
                    Debug.Log(string.Format("Successfully reported achievement {0}", achievementId));
                else
                    Debug.Log(string.Format("Failed to report achievement {0}", achievementId));
            });
        }
        void ReportScore(long score, string getLeaderboardID)
        {
            Debug.Log("Reporting score " + score + " on leaderboard " + getLeaderboardID);
            // Submission is asynchronous; the result is only logged, not retried or returned.
            Social.ReportScore(score, getLeaderboardID, success => {
                Debug.Log(success ? "Reported score to leaderboard successfully" : "Failed to report score");
            });
        }
    }
}
