/*
 * Saves and loads player progress in two places: PlayerPrefs on the device and a remote SQL table
 * reached through BaseOnlineDatabaseASP. SaveData serializes the caller's object to XML, stores it
 * locally along with score, rank and money, then inserts and updates the row online. LoadData
 * reads the local copy first and overwrites it from the server when a row comes back. LoadConfig
 * fetches a config row and passes its text to FinishLoadConfig. All online steps share one asp
 * instance, so each step reads asp.Result right after its own Post finishes.
 */
namespace BaseGame
{
    using System;
    using System.Collections;
    using UnityEngine;

    public class BaseSaveGame : MonoBehaviour
    {
        /// <summary>
        /// Called with the config text once LoadConfig gets a row, so it must be set before then.
        /// </summary>
        public FinishLoadConfigDelegate FinishLoadConfig;
        public BaseOnlineDatabaseASP asp = new BaseOnlineDatabaseASP();
        [HideInInspector]
        public string saveTable = "score";
        public BaseSaveGameASP saveGameASP;
        public BaseSaveGamePHP saveGamePHP;

        public void FetchGamerInfoOnSuccess(string getUsername, int getUserScore)
        {
            this.saveGameASP.FetchGamerInfoOnSuccess(getUsername, getUserScore, this.saveTable);
        }

        public IEnumerator LoadAllScore(BaseOnlineMenuHighScoreData scoreData)
        {
            yield return base.StartCoroutine(this.saveGameASP.LoadAllScore(scoreData, this.saveTable));
        }

        public void LoadConfig(string getField)
        {
            base.StartCoroutine(this.LoadConfigOnline(getField));
        }

        /// <summary>
        /// Does nothing unless SaveData has run before on this device, which is marked by the
        /// flagSave pref being 1.
        /// </summary>
        public void LoadData<T>(T getSaveData)
        {
            int tmpFlag = PlayerPrefs.GetInt("flagSave", 0);
            if (tmpFlag == 1)
            {
                string tmpData = PlayerPrefs.GetString(BaseGameData.nameGame + "Data");
                // An empty stored string skips the copy but still loads the numeric values and
                // starts the online fetch.
                if (tmpData != string.Empty)
                {
                    CopyData<T>(BaseXmlContainer.LoadFromText<T>(tmpData), getSaveData);
                }
                BaseGameData.score = PlayerPrefs.GetInt("score");
                BaseGameData.rank = PlayerPrefs.GetInt("rank");
                BaseGameData.money = PlayerPrefs.GetInt("money");
                base.StartCoroutine(this.LoadDataOnline<T>(getSaveData));
            }
        }

        // The caller keeps its own object, so the loaded values are copied into it.
        private static void CopyData<T>(T getFrom, T getTo)
        {
            // Copies every public field through reflection; properties and non-public fields are
            // not copied.
            foreach (System.Reflection.FieldInfo tmpField in typeof(T).GetFields())
            {
                tmpField.SetValue(getTo, tmpField.GetValue(getFrom));
            }
        }

        private IEnumerator LoadConfigOnline(string getField)
        {
            yield return base.StartCoroutine(this.QueryConfigData(BaseGameData.nameGame + "Config", getField));
            string[][] resultData = this.asp.ToResultArray();
            if (resultData.Length > 0)
            {
                // Column 2 of the first row holds the config text. Backslashes are turned into
                // double quotes before the text is passed on.
                string tmpData = resultData[0][2];
                tmpData = tmpData.Replace("\\", "\"");
                this.FinishLoadConfig(tmpData);
            }
        }

        private IEnumerator LoadDataOnline<T>(T getSaveData)
        {
            yield return base.StartCoroutine(this.QuerySaveData(BaseGameData.nameGame + "Data", BaseGameData.userName));
            string[][] resultData = this.asp.ToResultArray();
            if (resultData.Length > 0)
            {
                // Undoes the %xd and %xn placeholders that InsertSaveData wrote, then copies the
                // fields. Columns 3 to 5 hold score, rank and money, and int.Parse throws if any
                // of them is missing or not numeric.
                string tmpData = resultData[0][2];
                tmpData = tmpData.Replace("%xd", "\"");
                tmpData = tmpData.Replace("%xn", "\n");
                CopyData<T>(BaseXmlContainer.LoadFromText<T>(tmpData), getSaveData);
                BaseGameData.score = int.Parse(resultData[0][3]);
                BaseGameData.rank = int.Parse(resultData[0][4]);
                BaseGameData.money = int.Parse(resultData[0][5]);
            }
        }

        private IEnumerator QueryConfigData(string getTable, string getField)
        {
            yield return base.StartCoroutine(this.asp.Post(1, "SELECT * FROM " + getTable + " WHERE name='" + BaseOnlineDatabaseASP.EscapeSql(getField) + "'"));
        }

        private IEnumerator QuerySaveData(string getTable, string getUserName)
        {
            // Selects the rows whose name column matches the user name, passed through EscapeSql
            // first.
            yield return base.StartCoroutine(this.asp.Post(1, "SELECT * FROM " + getTable + " WHERE name='" + BaseOnlineDatabaseASP.EscapeSql(getUserName) + "'"));
        }

        public void SaveData<T>(T getSaveData)
        {
            // flagSave tells later LoadData calls that local data exists.
            PlayerPrefs.SetInt("flagSave", 1);
            Debug.Log(getSaveData);
            string tmpData = BaseXmlContainer.SaveToText<T>(getSaveData);
            PlayerPrefs.SetString(BaseGameData.nameGame + "Data", tmpData);
            PlayerPrefs.SetInt("score", BaseGameData.score);
            PlayerPrefs.SetInt("rank", BaseGameData.rank);
            PlayerPrefs.SetInt("money", BaseGameData.money);
            base.StartCoroutine(this.InsertSaveData(BaseGameData.nameGame + "Data", BaseGameData.userName, tmpData));
        }

        private IEnumerator InsertSaveData(string getTable, string getUserName, string getData)
        {
            Debug.Log("SAVE GAME : " + BaseGameData.score);
            // Quotes and newlines are replaced with %xd and %xn, which LoadDataOnline turns back.
            // This way the XML carries neither character into the JSON body that Post builds by
            // concatenation.
            getData = getData.Replace("\"", "%xd");
            getData = getData.Replace("\n", "%xn");
            getData = BaseOnlineDatabaseASP.EscapeSql(getData);
            getUserName = BaseOnlineDatabaseASP.EscapeSql(getUserName);
            Debug.Log(string.Concat(new object[] { "save :UPDATE ", getTable, " SET data='", getData, "',score=", BaseGameData.score, ",rank=", BaseGameData.rank, ",money=", BaseGameData.money, " WHERE name='", getUserName, "'" }));
            // Insert first, then update: whether or not the insert adds a row, the update then
            // writes the current values to the rows with this name.
            yield return base.StartCoroutine(this.asp.Post(0, string.Concat(new object[] { "INSERT INTO ", getTable, " (name,data,score,rank,money) VALUES('", getUserName, "','", getData, "',", BaseGameData.score, ",", BaseGameData.rank, ",", BaseGameData.money, ")" })));
            yield return base.StartCoroutine(this.asp.Post(0, string.Concat(new object[] { "UPDATE ", getTable, " SET data='", getData, "',score=", BaseGameData.score, ",rank=", BaseGameData.rank, ",money=", BaseGameData.money, " WHERE name='", getUserName, "'" })));
        }

        public delegate void FinishLoadConfigDelegate(string getData);
    }
}
