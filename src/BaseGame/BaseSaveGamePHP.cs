/*
 * Uploads and downloads scores through BaseOnlineDatabasePHPScore, with coroutines run on
 * gamePlay. AddScore and LoadScore start a request, then yield one frame at a time while the php
 * flag addingScore or isLoading stays true. After loading, LoadFromOnline raises completedMission
 * or money in BaseGameData when a matching online row holds a higher value.
 */
namespace BaseGame
{
    using System;
    using System.Collections;
    using UnityEngine;

    [Serializable]
    public class BaseSaveGamePHP
    {
        public BaseSaveGame gamePlay;
        private bool startAddScore;
        private bool startGetScore;
        public BaseOnlineDatabasePHPScore php = new BaseOnlineDatabasePHPScore();

        private IEnumerator AddScore(string getUsername, int getUserScore)
        {
            Debug.Log(this.php);
            this.php.AddScore(getUsername, getUserScore, string.Empty);
            // Set after the request starts. While it is true, FetchGamerInfoOnSuccess will not
            // start a second upload.
            this.startAddScore = true;
            while (this.startAddScore)
            {
                // PostScore sets addingScore before its first yield, and StartCoroutine runs a
                // coroutine up to that yield, so the flag is already true here.
                if (this.php.addingScore)
                {
                    yield return 0;
                }
                else
                {
                    this.startAddScore = false;
                }
            }
        }

        public void FetchGamerInfoOnSuccess(string getUsername, int getUserScore)
        {
            if ((getUserScore >= 0) && !this.startAddScore)
            {
                Debug.Log("add score");
                this.gamePlay.StartCoroutine(this.AddScore(getUsername, getUserScore));
            }
        }

        /// <summary>
        /// scoreList is passed by value, so the parsed array reaches only LoadFromOnline and not
        /// the caller.
        /// </summary>
        public IEnumerator LoadScore(string getUserName, BaseOnlineDatabasePHP.UserData[] scoreList)
        {
            this.startGetScore = true;
            this.php.LoadScores();
            while (this.startGetScore)
            {
                if (this.php.isLoading)
                {
                    yield return 0;
                    continue;
                }
                this.startGetScore = false;
            }
            Debug.Log("Loading Score Done");
            // Read only after isLoading clears; a failed fetch leaves Score empty, which gives an
            // empty array.
            scoreList = this.php.ToScoreArray();
            this.LoadFromOnline(getUserName, scoreList);
        }

        /// <summary>
        /// The row name selects the target: the plain user name updates completedMission, and the
        /// user name plus "Money" updates money. Values only rise; for example, money of 50 with a
        /// row of 80 becomes 80, while a row of 30 changes nothing.
        /// </summary>
        private void LoadFromOnline(string getUserName, BaseOnlineDatabasePHP.UserData[] scoreList)
        {
            if (getUserName == BaseGameData.userName)
            {
                for (int i = 0; i < scoreList.Length; i++)
                {
                    if ((scoreList[i].playerName == getUserName) && (BaseGameData.completedMission < scoreList[i].score))
                    {
                        BaseGameData.completedMission = scoreList[i].score;
                    }
                }
            }
            else if (getUserName == (BaseGameData.userName + "Money"))
            {
                for (int j = 0; j < scoreList.Length; j++)
                {
                    if ((scoreList[j].playerName == getUserName) && (BaseGameData.money < scoreList[j].score))
                    {
                        BaseGameData.money = scoreList[j].score;
                    }
                }
            }
        }
    }
}
