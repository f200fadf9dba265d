/*
 * Drives the start scene's main menu. Start translates the UI, binds the start buttons by name,
 * fetches the gamer info, wires the Facebook buttons and loads a cross-promotion image in a
 * coroutine. Update copies the user name and picture from BaseGameData into the UI each frame once
 * they are set. Every click, whatever the button, is followed by BaseGameData.SaveGame and
 * ReportScore. ChangeMenu hides every entry in menus and then shows one.
 */
using UnityEngine;
using System.Collections;

namespace BaseGame
{
    public class BaseSceneMenuLogin : MonoBehaviour
    {
        public GameObject gameObjectBaseData;

        public GameObject[] butStarts;

        public GameObject[] menus;

        public BaseTranslateLanguage translateLanguage;

        public BaseOnlineMenuHighScore menuHighScore;
        public BaseOnlineMenuFacebook menuFacebook;
        
        public UnityEngine.UI.Text lblUserName;
        public UnityEngine.UI.RawImage textureUserTexture;

        public UnityEngine.UI.RawImage textureCrossPromotion;

        void Start()
        {
            this.translateLanguage.TranslateLanguage(BaseGameData.languages);

            for (int i = 0; i < this.butStarts.Length; i++)
            {
                string tmpButtonName = this.butStarts[i].name;
                this.butStarts[i].GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => ClickButton(tmpButtonName));
            }
            BaseGameData.objData.saveGame.FetchGamerInfoOnSuccess(BaseGameData.userName, BaseGameData.completedMission);
            this.menuFacebook.StartGame();

            StartCoroutine(LoadCrossPromotion());
        }

        private IEnumerator LoadCrossPromotion()
        {
            // Waits for the nested load to finish so ChooseAds picks from loaded data.
            yield return StartCoroutine(BaseGameData.objData.crossPromotion.LoadCrossPromotion());
            Texture2D tmpTexture = BaseGameData.objData.crossPromotion.ChooseAds();
            this.textureCrossPromotion.texture = tmpTexture;
        }

        void Update()
        {
            // Checked every frame, so the name and picture appear whenever BaseGameData receives
            // them; until then the UI keeps its earlier content.
            if (BaseGameData.userName != string.Empty)
            {
                this.lblUserName.text = BaseGameData.userName;
            }
            if (BaseGameData.userTexture != null)
            {
                this.textureUserTexture.texture = BaseGameData.userTexture;
            }
        }

        void ClickButton(string button)
        {
            Debug.Log(button);
            switch (button)
            {
                case "ButStartGame":
                    Application.LoadLevel(BaseGameData.SceneNameStart);
                    break;
                case "ButStartLogin":
                    BaseGameData.objData.login.ShowMenuLogin();
                    break;
                case "ButStartGameCenter":
                    BaseGameData.objData.highScore.ShowMenuHighScore();
                    break;
                case "ButStartOption":
                    // Gamer info is fetched again before the options menu opens.
                    BaseGameData.objData.saveGame.FetchGamerInfoOnSuccess(BaseGameData.userName, BaseGameData.completedMission);
                    BaseGameData.objData.option.ShowMenuOption();
                    break;
                case "ButStartAds":
                    BaseGameData.objData.crossPromotion.ClickAds();
                    break;
                case "ButClose":
                    this.ChangeMenu(0);
                    break;
            }

            // Runs after every click, including names that match no case.
            BaseGameData.SaveGame();
            this.ReportScore();
        }

        public void ReportScore()
        {
        }

        public void ChangeMenu(int getMenu)
        {
            // DeActiveAllMenu skips null entries, but ActiveMenu does not, so getMenu must be in
            // range and point to a non-null menu.
            this.DeActiveAllMenu();
            this.ActiveMenu(getMenu);
        }

        private void DeActiveAllMenu()
        {
            for (int loop = 0; loop < this.menus.Length; loop++)
            {
                if (this.menus[loop] != null)
                {
                    this.menus[loop].SetActive(false);
                }
            }
        }

        private void ActiveMenu(int getMenu)
        {
            this.menus[getMenu].SetActive(true);
        }
    }
}
