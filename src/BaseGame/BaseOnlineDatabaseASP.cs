/*
 * Sends SQL command text to a remote endpoint over HTTP and turns the reply into a table of
 * strings. Get puts the command and the query flag in the URL, while Post sends them as a JSON
 * body with a hash field. Both are coroutines that overwrite the shared Result field when the
 * reply arrives. ToResultArray splits whatever Result holds at that moment, using "%n" between
 * rows and "%t" between cells, so it should be called only after a request has finished. Status
 * replies are blanked so that they parse as zero rows.
 */
namespace BaseGame
{
    using System;
    using System.Collections;
    using System.Security.Cryptography;
    using System.Text;
    using UnityEngine;

    public class BaseOnlineDatabaseASP
    {
        /// <summary>
        /// Raw reply of the most recent Get or Post, trimmed and stripped of double quotes. It is
        /// empty while a request is in flight or when the reply was a status word.
        /// </summary>
        [HideInInspector]
        public string Result = string.Empty;
        private string secretKey = "YOUR_SECRET_KEY";
        private string Url = "http://203.0.113.11/api/commandsql";

        /// <summary>
        /// Doubles each single quote so the value can sit inside a single-quoted SQL literal; for
        /// example, O'Neil becomes O''Neil. Null is returned unchanged.
        /// </summary>
        public static string EscapeSql(string value)
        {
            if (value == null)
            {
                return value;
            }
            return value.Replace("'", "''");
        }

        public IEnumerator Get(int getIsQuery, string getCommand)
        {
            // Cleared first so that a caller reading Result mid-request sees empty text rather
            // than the previous reply.
            this.Result = string.Empty;
            string tmpUrl = string.Empty;
            tmpUrl = this.Url + "?command=" + getCommand + "&&isquery=" + getIsQuery;
            Debug.Log(tmpUrl);
            WWW www = new WWW(tmpUrl);
            yield return www;
            this.Result = www.text.Trim();
            this.Result = this.Result.Replace("\"", string.Empty);
            // These status replies carry no rows, so they are mapped to empty, which ToResultArray
            // treats as no data.
            if (((this.Result == "OK") || (this.Result == "NOK")) || (this.Result == "WRONG COMMAND"))
            {
                this.Result = string.Empty;
            }
            Debug.Log("GGG : " + this.Result);
        }

        /// <summary>
        /// Hashes the ASCII bytes of input with MD5 and returns the 16 bytes as 32 uppercase hex
        /// digits, two per byte because of the "X2" format.
        /// </summary>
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

        public IEnumerator Post(int getIsQuery, string getCommand)
        {
            this.Result = string.Empty;
            // The JSON is built by string concatenation rather than a serializer, and the hash
            // field carries secretKey itself rather than a digest of it.
            string input = string.Concat(new object[] { "{\"isquery\":", getIsQuery, ",\"command\":\"", getCommand, "\",\"hash\":\"", this.secretKey, "\"}" });
            Hashtable headers = new Hashtable();
            headers.Add("Content-Type", "application/json");
            byte[] bytes = Encoding.UTF8.GetBytes(input);
            WWW www = new WWW(this.Url, bytes, headers);
            yield return www;
            this.Result = www.text.Trim();
            this.Result = this.Result.Replace("\"", string.Empty);
            if (((this.Result == "OK") || (this.Result == "NOK")) || (this.Result == "WRONG COMMAND"))
            {
                this.Result = string.Empty;
            }
        }

        /// <summary>
        /// Returns rows of cells. An empty or null Result yields a zero-length array, never null.
        /// For example, "a%tb%nc" gives [["a","b"],["c"]].
        /// </summary>
        public string[][] ToResultArray()
        {
            string[][] textArray = new string[0][];
            string[] tmpRows = null;
            if ((this.Result == string.Empty) || (this.Result == null))
            {
                Debug.Log("RESULLLLLL");
                return textArray;
            }
            string[] tmpSeparators = new string[] { "%n" };
            // RemoveEmptyEntries drops blank rows, such as the one after a trailing "%n", so the
            // row count matches the real rows.
            tmpRows = this.Result.Split(tmpSeparators, StringSplitOptions.RemoveEmptyEntries);
            if ((tmpRows == null) || (tmpRows.Length <= 0))
            {
                return textArray;
            }
            textArray = new string[tmpRows.Length][];
            for (int i = 0; i < tmpRows.Length; i++)
            {
                tmpSeparators = new string[] { "%t" };
                // Empty cells are removed too, so rows can differ in length and a blank cell
                // shifts later cells left. For example, "x%t%ty" gives ["x","y"], which matters to
                // callers that index fixed columns.
                string[] tmpCells = tmpRows[i].Trim().Split(tmpSeparators, StringSplitOptions.RemoveEmptyEntries);
                textArray[i] = new string[tmpCells.Length];
                for (int j = 0; j < textArray[i].Length; j++)
                {
                    textArray[i][j] = tmpCells[j].Trim();
                }
            }
            return textArray;
        }
    }
}
