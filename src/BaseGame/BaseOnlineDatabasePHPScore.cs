/*
 * Fetches and posts high scores through PHP endpoints, as coroutines run on the inherited gamePlay
 * MonoBehaviour. GetScore posts the database name and a row limit, then stores the reply text in
 * Score for ToScoreArray. PostScore sends the name, score, description and an MD5 signature, and
 * refetches the list when the server answers success. The public isLoading and addingScore flags
 * are true while a request is pending, and callers poll them to know when results can be read.
 */
namespace BaseGame
{
    using System;
    using System.Collections;
    using UnityEngine;

    public class BaseOnlineDatabasePHPScore : BaseOnlineDatabasePHP
    {
        [HideInInspector]
        public bool addingScore;
        /// <summary>
        /// Row limit sent to the server. LoadScores() resets it to 100, and LoadScores(int) sets it
        /// to the given value.
        /// </summary>
        private int getLimitScore = 100;
        [HideInInspector]
        public bool isLoading;

        private IEnumerator GetScore()
        {
            this.isLoading = true;
            this.Score = string.Empty;
            Debug.Log("Loading");
            WWWForm form = new WWWForm();
            form.AddField("database", this.database);
            form.AddField("limit", this.getLimitScore);
            WWW www = new WWW(this.GetHighscoreUrl, form);
            yield return www;
            // An empty body counts as failure and leaves Score empty, so ToScoreArray then returns
            // no rows.
            if (www.text == string.Empty)
            {
                Debug.Log("There was an error getting the high score: " + www.error);
                Debug.Log("There was an error getting the high score");
            }
            else
            {
                Debug.Log("Done");
                this.Score = www.text;
            }
            // Cleared on both branches so that anyone polling isLoading stops waiting.
            this.isLoading = false;
        }

        public void LoadScores(int getLimit)
        {
            this.getLimitScore = getLimit;
            base.gamePlay.StartCoroutine(this.GetScore());
        }

        public void LoadScores()
        {
            this.getLimitScore = 100;
            base.gamePlay.StartCoroutine(this.GetScore());
        }

        public void AddScore(string getName, int getScore, string getDescription)
        {
            base.gamePlay.StartCoroutine(this.PostScore(getName, getScore, getDescription));
        }

        private IEnumerator PostScore(string name, int score, string getDescription)
        {
            this.addingScore = true;
            // The signature is the lowercase hex MD5 of the name, the score and secretKey
            // concatenated in that order. For example, "Ann" with 42 hashes "Ann42" followed by
            // the key.
            string hash = this.Md5Sum(name + score + this.secretKey).ToLower();
            WWWForm form = new WWWForm();
            form.AddField("database", this.database);
            form.AddField("name", name);
            form.AddField("score", score);
            form.AddField("description", getDescription);
            form.AddField("hash", hash);
            WWW www = new WWW(this.PostScoreUrl, form);
            Debug.Log("Wait");
            yield return www;
            // Only the exact reply "done" counts as success. The refresh runs as its own
            // coroutine, so addingScore becomes false before the new list has loaded.
            if (www.text == "done")
            {
                base.gamePlay.StartCoroutine(this.GetScore());
            }
            else
            {
                Debug.Log("There was an error posting the high score: " + www.error);
                Debug.Log("There was an error posting the high score");
            }
            this.addingScore = false;
        }
    }
}
