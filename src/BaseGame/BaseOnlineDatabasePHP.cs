/*
 * Holds the settings and parsing shared by the PHP score client: the database name, the endpoint
 * addresses, the MonoBehaviour used to run coroutines, and the raw Score text that a subclass
 * fills in. ToStringArray splits that text into lines, and ToScoreArray turns each line into a
 * UserData of name, score and trailing text. Md5Sum produces the hex digest used to sign posted
 * scores.
 */
namespace BaseGame
{
    using System;
    using System.Security.Cryptography;
    using System.Text;
    using UnityEngine;

    [Serializable]
    public class BaseOnlineDatabasePHP
    {
        public string database = "gamescores";
        /// <summary>
        /// Must be assigned before a subclass starts a request, because coroutines are started
        /// through it.
        /// </summary>
        public UnityEngine.MonoBehaviour gamePlay;
        protected string GetHighscoreUrl = "http://203.0.113.10/phpuser/getHighscore.php";
        protected string PostScoreUrl = "http://203.0.113.10/phpuser/postScore.php?";
        /// <summary>
        /// Raw reply of the last high-score fetch; it stays empty until a fetch succeeds.
        /// </summary>
        protected string Score = string.Empty;
        protected string secretKey = "YOUR_SECRET_KEY";

        /// <summary>
        /// Parses s as an int and returns 0 when s is null or not a number, because TryParse leaves
        /// the out value at 0 on failure.
        /// </summary>
        protected int CheckInt(string s)
        {
            int result = 0;
            int.TryParse(s, out result);
            return result;
        }

        public string Md5Sum(string input)
        {
            MD5 tmpMd5 = MD5.Create();
            byte[] bytes = Encoding.ASCII.GetBytes(input);
            byte[] tmpHash = tmpMd5.ComputeHash(bytes);
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < tmpHash.Length; i++)
            {
                builder.Append(tmpHash[i].ToString("X2"));
            }
            return builder.ToString();
        }

        /// <summary>
        /// Returns null, not an empty array, when Score is empty or null; ToScoreArray checks for
        /// that case.
        /// </summary>
        public string[] ToStringArray()
        {
            if ((this.Score == string.Empty) || (this.Score == null))
            {
                return null;
            }
            Debug.Log(this.Score);
            return this.Score.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Each line is split on '-', and the first field after the first one that parses as an int
        /// becomes the score. Fields before it are rejoined with '-' as the name, and fields after
        /// it become shortText. For example, "Ann-Lee-42-best-run" gives the name "Ann-Lee", the
        /// score 42 and the text "best-run".
        /// </summary>
        public UserData[] ToScoreArray()
        {
            UserData[] dataArray = new UserData[0];
            string[] tmpLines = this.ToStringArray();
            if (tmpLines == null)
            {
                return dataArray;
            }
            int length = tmpLines.Length;
            if (length <= 0)
            {
                return dataArray;
            }
            dataArray = new UserData[length];
            for (int i = 0; i < length; i++)
            {
                char[] separator = new char[] { '-' };
                string[] tmpFields = tmpLines[i].Split(separator, StringSplitOptions.RemoveEmptyEntries);
                // The search starts at index 1 so that the first field always stays in the name,
                // even when it is numeric. For example, "7-100" gives the name "7" and the score
                // 100.
                int scoreIndex = 1;
                int parsed;
                while ((scoreIndex < tmpFields.Length) && !int.TryParse(tmpFields[scoreIndex], out parsed))
                {
                    scoreIndex++;
                }
                // With no numeric field, the split falls back to index 1. For example, "Bob-x"
                // gives the name "Bob", a score of 0 from CheckInt and no text.
                if (scoreIndex >= tmpFields.Length)
                {
                    scoreIndex = 1;
                }
                UserData data = new UserData {
                    playerName = string.Join("-", tmpFields, 0, scoreIndex).Trim(),
                    score = 0,
                    shortText = string.Empty
                };
                if (tmpFields.Length > scoreIndex)
                {
                    data.score = this.CheckInt(tmpFields[scoreIndex]);
                }
                if (tmpFields.Length > (scoreIndex + 1))
                {
                    data.shortText = string.Join("-", tmpFields, scoreIndex + 1, tmpFields.Length - scoreIndex - 1).Trim();
                }
                Debug.Log(data.playerName + " : " + data.score + " : " + data.shortText);
                dataArray[i] = data;
            }
            return dataArray;
        }

        /// <summary>
        /// One parsed high-score line; score is 0 when no number could be read.
        /// </summary>
        public struct UserData
        {
            public string playerName;
            public int score;
            public string shortText;
        }
    }
}
