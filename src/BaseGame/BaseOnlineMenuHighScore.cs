/*
 * Shows an online high-score table: ShowMenuHighScore instantiates the menu prefab set through
 * SetupMenu, wires its buttons, and starts LoadScore. LoadScore waits for QueryHighScoreData to
 * post a top-10 query through the asp helper, then reads the result rows into the first data grid
 * of the menu. The player's own row is highlighted in red. If the player is not among the rows
 * shown, the last row is replaced with their local nickname and score.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ExitGames.Client.Photon;

namespace BaseGame
{
	public class BaseOnlineMenuHighScore : UnityEngine.MonoBehaviour 
	{		
		public BaseOnlineDatabaseASP asp = new BaseOnlineDatabaseASP();
		
		public UnityEngine.GameObject objMenuHighScore;
		
		private UnityEngine.GameObject gameObjectMenuHighScore;
		private UIDataGrid gridButtonShop;
		
		private bool inTop;
		private int numberScoreDisplay;
		
		public BaseOnlineMenuHighScore()
		{
	
		}
		
		#region // Menu HighScore
		public void ShowMenuHighScore()
		{
			// The prefab is parented under the object named "Canvas", with its local position and
			// scale reset so it sits at the canvas origin at normal size.
			gameObjectMenuHighScore = (UnityEngine.GameObject) UnityEngine.GameObject.Instantiate(objMenuHighScore, UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity);
			
			BaseMenuGameObject tmpMenu = gameObjectMenuHighScore.GetComponent<BaseMenuGameObject>();
			tmpMenu.transform.parent = UnityEngine.GameObject.Find("Canvas").transform;
			tmpMenu.transform.localPosition = UnityEngine.Vector3.zero;
			tmpMenu.transform.localScale = new UnityEngine.Vector3(1,1,1);
			
			gridButtonShop = tmpMenu.listDataGrid[0];
			numberScoreDisplay = 10;

			for (int i = 0; i<tmpMenu.listButton.Length;i++)
			{
				string tmpButtonName = tmpMenu.listButton[i].name;
				// The name is copied into a local on each pass so that each listener captures its
				// own button name rather than a shared loop variable.
				tmpMenu.listButton[i].GetComponent<UnityEngine.UI.Button>().onClick.AddListener( delegate {ClickButton(tmpButtonName ); });
			}

			StartCoroutine(LoadScore(BaseGameData.userName));
		}
		
		public void SetupMenu (UnityEngine.GameObject getObjMenuHighScore)
		{
			objMenuHighScore = getObjMenuHighScore;
		}
		
		void CloseMenu()
		{
			Debug.Log("CLOSE----------------");
			Destroy(gameObjectMenuHighScore);
		}
		
		void ClickButton(string button)
		{
			Debug.Log(button);
			switch (button)
			{
			case "ButClose":
			CloseMenu();
				break;	
			}
		}
		
		System.Collections.IEnumerator LoadScore(string getUserName)
		{
			// Waiting on the nested coroutine ensures the asp results are ready before they are
			// read below.
			yield return StartCoroutine(QueryHighScoreData(BaseGameData.nameGame + "Data"));
			
			string[][] getArray = asp.ToResultArray();
			
			int tmpNumberDisplay= numberScoreDisplay;
			
			// The row count is capped at 10, so 4 returned rows show 4 and 25 returned rows show
			// 10.
			if (getArray.Length < tmpNumberDisplay)
			{
				tmpNumberDisplay = getArray.Length;
			}
			
			inTop = false;
			
			gridButtonShop.StartGame(tmpNumberDisplay);
			
			for (int i = 0 ; i < gridButtonShop.listButtons.Count ;i++)
			{
				UnityEngine.Debug.Log("SHOW SCORE : ");
				UIDataGridItem tmpGridItem  = gridButtonShop.listButtons[i].GetComponent<UIDataGridItem>();
				
				// A third column holds the joined nickname; when it is absent the raw name in
				// column 0 is shown. Column 1 is the score.
				if(getArray[i].Length>2)
				{
					tmpGridItem.listStringItem[0].text = getArray[i][2];
				}
				else{
					tmpGridItem.listStringItem[0].text = getArray[i][0];
				}
				
				tmpGridItem.listStringItem[2].text = getArray[i][1];
				
				// The player is matched by the raw name in column 0, not by the nickname.
				if (getArray[i][0] == getUserName)
				{
					inTop = true;
					tmpGridItem.listStringItem[0].color = UnityEngine.Color.red;
				}
			}
			
			if (!inTop && gridButtonShop.listButtons.Count > 0)
			{
				UIDataGridItem tmpGridItem  = gridButtonShop.listButtons[gridButtonShop.listButtons.Count-1].GetComponent<UIDataGridItem>();
				tmpGridItem.listStringItem[0].text = BaseGameData.userNameNickName;
				tmpGridItem.listStringItem[2].text = BaseGameData.score+"";
				tmpGridItem.listStringItem[0].color = UnityEngine.Color.red;
			}
		}

		System.Collections.IEnumerator QueryHighScoreData(string getTable)
		{
			Debug.Log("SELECT TOP 10 " + getTable + ".name, "+ getTable +".score, UserName.nickname "+
					  " FROM "+getTable+",UserName WHERE UserName.name = "+getTable+".name");
			// The query joins the game's "Data" table with UserName on name and sorts by score
			// descending. The logged text above leaves out the ORDER BY clause.
			yield return StartCoroutine(asp.Post(1,"SELECT TOP 10 " + getTable + ".name, "+ getTable +".score, UserName.nickname "+
					  " FROM "+getTable+",UserName WHERE UserName.name = "+getTable+".name"+
					  " ORDER BY "+getTable+".score DESC"));
		}
		
		#endregion
	}
}
