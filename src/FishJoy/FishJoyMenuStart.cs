/*
 * Runs the start screen: it initializes the shared game data, wires each start button to a click
 * handler and prepares the shop menu. A click either loads the adventure scene, loads the online
 * scene after setting the online flag, or switches between the main menu and the shop panel.
 */
using UnityEngine;
using UnityEngine.UI;

namespace FishJoy
{
    public class FishJoyMenuStart : MonoBehaviour
    {
        public GameObject gameObjectData;
        public GameObject gameObjectBaseData;
        public GameObject[] butStarts;
        public GameObject[] menus;
        private int typeMenu;

        public FishJoyMenuShop menuShop;//menu ref

        void Start()
        {
            // Game data is initialized before the buttons are wired and before the shop menu's
            // StartGame runs.
            FishJoyGameData.InitGame(gameObjectBaseData, gameObjectData);
            

            for (int i = 0; i < butStarts.Length; i++)
            {
                string tmpButtonName = butStarts[i].name;
                butStarts[i].GetComponent<Button>().onClick.AddListener(() => { ClickButton(tmpButtonName); });
            }

            //init data shop
            menuShop.StartGame();
        }

        private void ClickButton(string button)
        {
            Debug.Log(button);

            switch (button)
            {
                case "ButStartAdventure":
                    Application.LoadLevel(BaseGameData.SceneNameGame);
                    break;
                case "ButStartMultiplayer":
                    BaseGameData.isPlayingOnline = true;
                    Application.LoadLevel(BaseGameData.SceneNameOnline);
                    break;
                case "ButStartShop":
                    ChangeMenu(1);//shop
                    break;
                case "ButClose":
                    ChangeMenu(0); //main_menu
                    break;
            }

            // Runs after every click, whichever case matched.
            ReportScore();
        }

        public void ReportScore()
        {
        }

        private void ChangeMenu(int getMenu)
        {
            DeActiveAllMenu();
            ActiveMenu(getMenu);
        }
        private void DeActiveAllMenu()
        {
            // The loop starts at 1, so the main menu at index 0 is never hidden; the shop at index
            // 1 is shown over it, and null entries are skipped.
            for (int i = 1; i < menus.Length; i++)
            {
                if (menus[i] != null)
                {
                    menus[i].SetActive(false);
                }
            }
        }
        private void ActiveMenu(int getMenu)
        {
            menus[getMenu].SetActive(true);
        }

        public void ShowMessage(string getMessage)
        {
        }
    }
}
