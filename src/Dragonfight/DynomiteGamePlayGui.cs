/*
 * Routes input and menu clicks for the Dynomite board that runs beside the dragon fight. On
 * desktop, UpdateGame turns a left mouse press into a raycast against the GUI layer mask. It
 * stores the hit converted by getNormalX and getNormalY, and forwards the press and release to
 * gamePlayDynomite. The four menu classes share one pattern. StartGame wires each button's click
 * to ClickButton by the button's GameObject name, and the switch there shows or hides panels,
 * pauses through Time.timeScale, saves, or loads scenes.
 */
using System;
using UnityEngine;
using Dragonfight;
using UnityEngine.UI;

namespace Dragonfight
{
    [Serializable]
    public class DynomiteGamePlayGui
    {
        [HideInInspector]
        public int _xmouse;
        [HideInInspector]
        public int _ymouse;

        private bool isMobilePlatform;

        public DragonFightDynomiteGamePlay gamePlay;

        public GuiStart guiStart;
        public GuiMain guiMain;
        public GuiPause guiPause;
        public GuiGameOver guiGameOver;

        public DynomiteGamePlayGui()
        {
        }

        #region Start Game

        /// <summary>
        /// Must run before any clicks are handled. Each sub-StartGame attaches listeners, and a
        /// further call attaches them again, so one click would run ClickButton twice.
        /// </summary>
        public void StartGame()
        {
            this.guiStart.StartGame();
            this.guiMain.StartGame();
            this.guiPause.StartGame();
            this.guiGameOver.StartGame();
        }

        #endregion

        #region Update Game

        public void UpdateGame()
        {
            UpdateControl();
        }

        #endregion

        #region Control

        /// <summary>
        /// Measures the mouse from the screen centre and scales by 2 * height / Screen.height. With
        /// height 5 and a 1000 px tall screen, a point 100 px above centre gives y = 1.0.
        /// </summary>
        private Vector2 getMouseInput()
        {
            screenTouch = (Input.mousePosition - orginPoint) * 2 * height / Screen.height;
            positionTouch.x = screenTouch.x;
            positionTouch.y = screenTouch.y;
            positionTouch.z = 0f;

            return positionTouch;
        }

        private void UpdateControl()
        {
            if (isMobilePlatform)
            {
                if (Input.touchCount > 0)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                    }
                }
            }
            else
            {
                // The key name "mouse 0" is the left mouse button.
                if (Input.GetKeyDown("mouse 0"))
                {
                    Vector2 tmpPoint = RaycastGround();
                    // -1000 is the miss value from RaycastGround. On a miss, the stored
                    // coordinates keep their previous values, but onMouseDown is still called.
                    if (tmpPoint.x != -1000f)
                    {
                        _xmouse = (int) gamePlay.gamePlayDynomite.getNormalX(tmpPoint.x);
                        _ymouse = (int) gamePlay.gamePlayDynomite.getNormalY(tmpPoint.y);
                    }
                    gamePlay.gamePlayDynomite.onMouseDown();

                }
                if (Input.GetKeyUp("mouse 0"))
                {
                    gamePlay.gamePlayDynomite.onMouseUp();
                }
            }
        }

        /// <summary>
        /// Computed once when this object is constructed, from the screen size at that moment.
        /// </summary>
        Vector3 orginPoint = new Vector3(Screen.width / 2, Screen.height / 2, 0f);
        Vector2 screenTouch;
        Vector3 positionTouch;
        float height;

        Ray ray;
        RaycastHit gridHit;

        public Camera raycastCam;

        /// <summary>
        /// Casts from raycastCam through the mouse position, up to 300 units, against
        /// BaseGameData.guiMask. Returns the hit's x and y, or (-1000, 0) when nothing is hit.
        /// </summary>
        Vector2 RaycastGround()
        {
            ray = raycastCam.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out gridHit, 300, BaseGameData.guiMask))
            {
                return new Vector2(gridHit.point.x, gridHit.point.y);
            }
            else
            {
                return new Vector2(-1000, 0);
            }
        }

        #endregion
    }

    #region Find Element GUI

    #region GuiStart

    [Serializable]
    public class GuiStart
    {
        public DragonFightDynomiteGamePlay gamePlay;

        public GameObject[] buttons;
        public GameObject menuStart;

        public void StartGame()
        {
            for (int i = 0; i < buttons.Length; i++)
            {
                string tmpButtonName = buttons[i].name;
                // The per-iteration copy gives each closure its own name. The for-loop index i is
                // shared by every lambda and would equal buttons.Length by the time a click
                // arrives.
                buttons[i].GetComponent<Button>().onClick.AddListener(() =>
                {
                    ClickButton(tmpButtonName);
                });
            }
        }

        /// <summary>
        /// Matches on the clicked GameObject's name. Names not listed do nothing.
        /// </summary>
        void ClickButton(string button)
        {
            Debug.Log(button);
            switch (button)
            {
                case "ButStartPlay":
                    // Swaps the start panel for the main panel before the gameplay starts.
                    menuStart.SetActive(false);
                    gamePlay.gui.guiMain.menu.SetActive(true);
                    gamePlay.StartGame();
                    break;
                case "ButStartDragon":
                Application.LoadLevel("DragonFightMenuStart");
                break;
                case "ButStartScore":
                gamePlay.menuHighScore.ShowMenuHighScore();
                break;
            }
        }
    }

    #endregion

    #region GuiMain

    [Serializable]
    public class GuiMain
    {
        public DragonFightDynomiteGamePlay gamePlay;

        public GameObject[] buttons;
        public GameObject menu;
        public void StartGame()
        {
            for (int i = 0; i < buttons.Length; i++)
            {
                string tmpButtonName = buttons[i].name;
                buttons[i].GetComponent<Button>().onClick.AddListener(() =>
                {
                    ClickButton(tmpButtonName);
                });
            }
        }

        void ClickButton(string button)
        {
            Debug.Log(button);
            switch (button)
            {
                case "ButPauseMenu":
                    gamePlay.gui.guiMain.menu.SetActive(false);
                    gamePlay.gui.guiPause.menu.SetActive(true);
                    // The game is saved before time is frozen.
                    Dynomite.DynomiteGameData.SaveGame();
                    // A time scale of zero stops scaled time, so WaitForSeconds coroutines and
                    // time-based motion halt until Resume sets it back to 1.
                    Time.timeScale = 0f;
                    break;
            }
        }
    }

    #endregion

    #region GuiPause

    [Serializable]
    public class GuiPause
    {
        public DragonFightDynomiteGamePlay gamePlay;

        public GameObject[] buttons;
        public GameObject menu;

        public void StartGame()
        {
            for (int i = 0; i < buttons.Length; i++)
            {
                string tmpButtonName = buttons[i].name;
                buttons[i].GetComponent<Button>().onClick.AddListener(() =>
                {
                    ClickButton(tmpButtonName);
                });
            }
        }

        void ClickButton(string button)
        {
            Debug.Log(button);
            switch (button)
            {
                case "ButPauseResume":
                    Time.timeScale = 1f;
                    gamePlay.gui.guiMain.menu.SetActive(true);
                    gamePlay.gui.guiPause.menu.SetActive(false);
                    break;
                case "ButPauseDragon":
                // Time.timeScale is global and persists across scene loads, so it is reset before
                // leaving the paused game.
                Time.timeScale = 1f;
                Application.LoadLevel("DragonFightMenuStart");
                break;
            }
        }
    }

    #endregion

    #region GuiGameOver

    [Serializable]
    public class GuiGameOver
    {
        public DragonFightDynomiteGamePlay gamePlay;

        public GameObject[] buttons;
        public GameObject menu;

        public void StartGame()
        {
            for (int i = 0; i < buttons.Length; i++)
            {
                string tmpButtonName = buttons[i].name;
                buttons[i].GetComponent<Button>().onClick.AddListener(() =>
                {
                    ClickButton(tmpButtonName);
                });
            }
        }

        void ClickButton(string button)
        {
            Debug.Log(button);
            switch (button)
            {
                case "ButGamOverContinue":
                // Reloads the current scene by its index, which restarts this board.
                Application.LoadLevel(Application.loadedLevel);
                break;
            }
        }
    }

    #endregion

    #endregion
}
