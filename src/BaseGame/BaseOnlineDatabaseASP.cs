namespace BaseGame
{
    using System;
    using System.Collections;
    using System.Security.Cryptography;
    using System.Text;
    using UnityEngine;

    public class BaseOnlineDatabaseASP
    {
        [HideInInspector]
        public string Result = string.Empty;
        private string secretKey = "YOUR_SECRET_KEY";
        private string Url = "http://203.0.113.11/api/commandsql";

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
            this.Result = string.Empty;
            string str = string.Empty;
            str = this.Url + "?command=" + getCommand + "&&isquery=" + getIsQuery;
            Debug.Log(str);
            WWW iteratorVariable1 = new WWW(str);
            yield return iteratorVariable1;
            this.Result = iteratorVariable1.text.Trim();
            this.Result = this.Result.Replace("\"", string.Empty);
            if (((this.Result == "OK") || (this.Result == "NOK")) || (this.Result == "WRONG COMMAND"))
            {
                this.Result = string.Empty;
            }
            Debug.Log("GGG : " + this.Result);
        }

        public string Md5Sum(string input)
        {
            MD5 md = MD5.Create();
            byte[] bytes = Encoding.ASCII.GetBytes(input);
            byte[] buffer2 = md.ComputeHash(bytes);
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < buffer2.Length; i++)
            {
                builder.Append(buffer2[i].ToString("X2"));
            }
            return builder.ToString();
        }

        public IEnumerator Post(int getIsQuery, string getCommand)
        {
            this.Result = string.Empty;
            string input = string.Concat(new object[] { "{\"isquery\":", getIsQuery, ",\"command\":\"", getCommand, "\",\"hash\":\"", this.secretKey, "\"}" });
            Hashtable headers = new Hashtable();
            headers.Add("Content-Type", "application/json");
            byte[] bytes = Encoding.UTF8.GetBytes(input);
            WWW iteratorVariable1 = new WWW(this.Url, bytes, headers);
            yield return iteratorVariable1;
            this.Result = iteratorVariable1.text.Trim();
            this.Result = this.Result.Replace("\"", string.Empty);
            if (((this.Result == "OK") || (this.Result == "NOK")) || (this.Result == "WRONG COMMAND"))
            {
                this.Result = string.Empty;
            }
        }

        public string[][] ToResultArray()
        {
            string[][] textArray = new string[0][];
            string[] strArray = null;
            if ((this.Result == string.Empty) || (this.Result == null))
            {
                Debug.Log("RESULLLLLL");
                return textArray;
            }
            string[] strArray2 = new string[] { "%n" };
            strArray = this.Result.Split(strArray2, StringSplitOptions.RemoveEmptyEntries);
            if ((strArray == null) || (strArray.Length <= 0))
            {
                return textArray;
            }
            textArray = new string[strArray.Length][];
            for (int i = 0; i < strArray.Length; i++)
            {
                strArray2 = new string[] { "%t" };
                string[] strArray3 = strArray[i].Trim().Split(strArray2, StringSplitOptions.RemoveEmptyEntries);
                textArray[i] = new string[strArray3.Length];
                for (int j = 0; j < textArray[i].Length; j++)
                {
                    textArray[i][j] = strArray3[j].Trim();
                }
            }
            return textArray;
        }
    }
}
