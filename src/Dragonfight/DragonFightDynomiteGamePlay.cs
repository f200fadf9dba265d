/*
 * Top-level controller that joins the dragon-fight and Dynomite game modes. Start registers both
 * gameplay objects in their static data classes, initializes them, starts the GUI and sets up an
 * ad banner. StartGame chooses online or offline play from BaseGameData.isPlayingOnline and sets
 * state to 0. After that, Update drives both modes and the GUI each frame, and GameOver opens the
 * game-over menu and saves.
 */
namespace Dragonfight
{
    using BaseGame;
    using Dynomite;
    using EvriVia;
    using UnityEngine;

    public class DragonFightDynomiteGamePlay : MonoBehaviour
    {
        public DynomiteGamePlay gamePlayDynomite;
        public BaseOnlineMenuHighScore menuHighScore;
        public GameObject objData;
        public GameObject gameObjectBaseData;
        public DragonFightGamePlay dragonFightGamePlay;
        public DragonFightGamePlayOnline dragonFightGamePlayOnline;
        public DynomiteGamePlayGui gui = new DynomiteGamePlayGui();
        /// <summary>
        /// Starts at 1 and is set to 0 by StartGame; Update advances the game only while it is 0.
        /// </summary>
        public int state = 1;

        private void Start()
        {
            BaseCameraResolution.StartGame();
            DragonFightGameData.gamePlay = this.dragonFightGamePlay;
            DynomiteGameData.gamePlay = this.gamePlayDynomite;
            // Both data classes get the same name string and base data object, each with its own
            // data object.
            DragonFightGameData.InitGame("PriroRenDynomite", this.gameObjectBaseData, this.objData);
            DynomiteGameData.InitGame("PriroRenDynomite", this.gameObjectBaseData, this.gamePlayDynomite.objData);
            this.gui.StartGame();
            SA_Singleton<UM_AdManager>.instance.Init();
            SA_Singleton<UM_AdManager>.instance.CreateAdBanner(TextAnchor.UpperCenter);
        }

        public void GameOver(string getResult)
        {
            // "Win" and "Lose" take identical steps; any other result skips the menu but still
            // saves.
            if (getResult == "Lose")
            {
                this.gui.guiGameOver.menu.SetActive(true);
                this.dragonFightGamePlay.GameOver();
            }
            else if (getResult == "Win")
            {
                this.gui.guiGameOver.menu.SetActive(true);
                this.dragonFightGamePlay.GameOver();
            }
            DynomiteGameData.SaveGame();
        }

        public void PauseGame()
        {
        }

        public void ResumeGame()
        {
        }

        public void StartGame()
        {
            this.dragonFightGamePlay.StartGame();
            this.gamePlayDynomite.StartGame();
            if (BaseGameData.isPlayingOnline)
            {
                this.dragonFightGamePlayOnline.StartGame();
            }
            else
            {
                this.dragonFightGamePlay.StartGameOffline();
                // Offline, the Dynomite dragon uses the first entry of the characters list.
                this.gamePlayDynomite.dragon.character = this.dragonFightGamePlay.characters[0];
            }
            this.state = 0;
        }

        private void Update()
        {
            if (this.state == 0)
            {
                // Order within each frame: Dynomite, then its game mode, then the online or
                // offline fight, then the GUI.
                this.gamePlayDynomite.UpdateGame();
                this.gamePlayDynomite.gameMode.UpdateGame();
                if (BaseGameData.isPlayingOnline)
                {
                    this.dragonFightGamePlayOnline.UpdateGameOnline();
                }
                else
                {
                    this.dragonFightGamePlay.UpdateGame();
                }
                this.gui.UpdateGame();
            }
        }
    }
}
