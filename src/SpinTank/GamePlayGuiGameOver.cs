/*
 * Game-over panel. StartGame hooks each button to ClickButton by its GameObject name, and ShowMenu
 * reveals the panel with its win or lose view. ButHome exits through GamePlay, and ButNextLevel
 * advances the level.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using BaseGame;

namespace SpinTank
{
    [System.Serializable]
    public class GamePlayGuiGameOver
    {
        public GamePlay gamePlay;

        public GameObject gameOverMenu;
        public GameObject[] buttons;

        public GameObject menuYouWin; 
        public GameObject menuYouLose;
    
        public GamePlayGuiGameOver()
        {

        }

        public void StartGame()
        {
            for (int i = 0; i < buttons.Length; i++)
            {
                string tmpButtonName = buttons[i].name;
                buttons[i].GetComponent<Button>().onClick.AddListener(() => { ClickButton(tmpButtonName); });
            }

        }

        /// <summary>
        /// Any result other than "win" is treated as a loss. buttons[0] is hidden after a loss and
        /// after an online win; nothing in this class shows it again, so it stays hidden on later
        /// calls.
        /// </summary>
        public void ShowMenu(string getResult)
        {
            gameOverMenu.SetActive(true);

            if (getResult == "win")
            {
                menuYouWin.SetActive(true);
                menuYouLose.SetActive(false);

                if (BaseGameData.isPlayingOnline)
                { 
                    buttons[0].SetActive(false);
                }
            }
            else
            { 
                buttons[0].SetActive(false);
                menuYouLose.SetActive(true);
                menuYouWin.SetActive(false);
            }
            
        }

        public void ClickButton(string getButton)
        { 
            Debug.Log(getButton);

            switch (getButton)
            { 
                case "ButHome":
                    gamePlay.ExitGame();
                    break;

                case "ButNextLevel":
                    gamePlay.NextLevelGame();
                    break;
            }
        }


       
    }//end class
}//end namespace
