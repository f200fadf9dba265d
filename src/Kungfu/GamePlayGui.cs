/*
 * Binds the fight screen's buttons to GamePlay actions by name, so each button's GameObject name
 * must match a case in ClickButton or its clicks do nothing beyond logging.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Kungfu
{
	[System.Serializable]
	public class GamePlayGui : BaseGame.BaseGamePlayGui
	{
		public GamePlay gamePlay;
		public GameObject[] menus;
		public Text[] txtMenus;
		public GameObject[] buttons;
		
		public void StartGame()
		{
			for(int i=0;i<buttons.Length;i++)
			{
				// The name is copied into a loop-local variable so each listener keeps its own;
				// capturing i instead would leave every lambda reading the final i, one past the
				// end of the array.
				string tmpButtonName = buttons[i].name;
				buttons[i].GetComponent<Button>().onClick.AddListener(() => { ClickButton(tmpButtonName); });
			}
		}
		
		
		public void ClickButton(string getButton)
		{
			Debug.Log(getButton);
			
			switch(getButton)
			{
				// The option and home buttons both leave the fight.
				case "ButStartOption":
					gamePlay.ExitGame();
					break;		
				case "ButHome":
					gamePlay.ExitGame();
					break;
			// The battle button does double duty: while any slot is marked it spends a reroll;
			// otherwise it loads slots 1 to 5 into the local team in order, attacks, and hides the
			// controls so the same turn cannot be played again.
			case "ButStartBattle":
				if(gamePlay.gamePlayFight.isHaveReChooseElemental())
				{
					gamePlay.gamePlayFight.RandomElemental();
				}
				else
				{
				gamePlay.listTeams[gamePlay.teamID].ClearElemental();
				gamePlay.listTeams[gamePlay.teamID].AddElemental(gamePlay.gamePlayFight.GetElemetal(1));
				gamePlay.listTeams[gamePlay.teamID].AddElemental(gamePlay.gamePlayFight.GetElemetal(2));
				gamePlay.listTeams[gamePlay.teamID].AddElemental(gamePlay.gamePlayFight.GetElemetal(3));
				gamePlay.listTeams[gamePlay.teamID].AddElemental(gamePlay.gamePlayFight.GetElemetal(4));
				gamePlay.listTeams[gamePlay.teamID].AddElemental(gamePlay.gamePlayFight.GetElemetal(5));
				gamePlay.listTeams[gamePlay.teamID].Attack();
				gamePlay.gamePlayFight.DisableControl();
				}
				break;
			case "ButElemental1":
				gamePlay.gamePlayFight.ReChooseElemental(1);
				break;
			case "ButElemental2":
				gamePlay.gamePlayFight.ReChooseElemental(2);
				break;
			case "ButElemental3":
				gamePlay.gamePlayFight.ReChooseElemental(3);
				break;
			case "ButElemental4":
				gamePlay.gamePlayFight.ReChooseElemental(4);
				break;
			case "ButElemental5":
				gamePlay.gamePlayFight.ReChooseElemental(5);
				break;
			}
		}
	
	
	}
}
