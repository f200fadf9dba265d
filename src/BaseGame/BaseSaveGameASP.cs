/*
 * Posts scores to and loads high scores from the SQL endpoint, running coroutines on the gamePlay
 * BaseSaveGame. FetchGamerInfoOnSuccess inserts a row with the name and score. LoadAllScore
 * selects the whole table and stores the parsed rows in the given BaseOnlineMenuHighScoreData.
 * This class uses its own asp instance, separate from the one in BaseSaveGame.
 */
namespace BaseGame
{
    using System;
    using System.Collections;
    using UnityEngine;

    [Serializable]
    public class BaseSaveGameASP
    {
        public BaseSaveGame gamePlay;
        private bool startAddScore;
        private bool startGetScore;
        public BaseOnlineDatabaseASP asp = new BaseOnlineDatabaseASP();

        private IEnumerator AddScore(string getUserName, int getUserScore, string getTable)
        {
            yield return this.gamePlay.StartCoroutine(this.InsertScore(getUserName, getUserScore, getTable));
        }

        public void FetchGamerInfoOnSuccess(string getUsername, int getUserScore, string getTable)
        {
            // Negative scores are not sent.
            if ((getUserScore >= 0) && !this.startAddScore)
            {
                this.gamePlay.StartCoroutine(this.AddScore(getUsername, getUserScore, getTable));
            }
        }

        private IEnumerator InsertScore(string getUserName, int getScore, string getTable)
        {
            yield return this.gamePlay.StartCoroutine(this.asp.Post(0, "INSERT INTO " + getTable + " (name,score) VALUES('" + BaseOnlineDatabaseASP.EscapeSql(getUserName) + "'," + getScore + ")"));
        }

        public IEnumerator LoadAllScore(BaseOnlineMenuHighScoreData scoreData, string getTable)
        {
            yield return this.gamePlay.StartCoroutine(this.QueryAllScore(getTable));
            // Read after the select finishes; an empty reply gives a zero-length list.
            scoreData.scoreList = this.asp.ToResultArray();
        }

        private IEnumerator QueryAllScore(string getTable)
        {
            yield return this.gamePlay.StartCoroutine(this.asp.Post(1, "SELECT * FROM " + getTable));
        }

        private IEnumerator QueryScore(string getGame, string getTable)
        {
            yield return this.gamePlay.StartCoroutine(this.asp.Post(1, "SELECT * FROM " + getTable + " WHERE name='" + BaseOnlineDatabaseASP.EscapeSql(getGame) + "'"));
        }
    }
}
