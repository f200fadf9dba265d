/*
 * Builds an options menu from a prefab under the scene object named "Canvas", binds its buttons to
 * ClickButton by each button object's name, and links a sound toggle and slider to BaseGameData's
 * sound flag and volume. The effective AudioListener.volume is the stored volume when sound is on
 * and 0 otherwise, and each handler recomputes it after changing either value. ShowMenuOption must
 * run before any handler, since it fills the buttons, toggle and slider fields; ButClose destroys
 * the instance it created.
 */
using UnityEngine;



namespace BaseGame
{
    public class BaseMenuOption : BaseOnlineMenuShop
    {
        public GameObject objMenuOption;
        private GameObject gameObjectMenuOption;

        private GameObject[] buttons;

        private UnityEngine.UI.Toggle checkBoxSound;
        private UnityEngine.UI.Slider sliderSound;

        public void ShowMenuOption()
        {
            this.gameObjectMenuOption = Instantiate(this.objMenuOption, Vector3.zero, Quaternion.identity) as GameObject;
            BaseMenuGameObject menuGameObject = this.gameObjectMenuOption.GetComponent<BaseMenuGameObject>();

            // Setting transform.parent keeps the world transform, so the local position and scale
            // are reset afterwards to place the menu at the canvas centre at its own size.
            menuGameObject.transform.parent = GameObject.Find("Canvas").transform;
            menuGameObject.transform.localPosition = Vector3.zero;
            menuGameObject.transform.localScale = new Vector3(1, 1, 1);

            this.buttons = menuGameObject.listButton;
            // The sound controls are taken as the first entries of the menu's checkbox and slider
            // lists.
            this.checkBoxSound = menuGameObject.listCheckbox[0];
            this.sliderSound = menuGameObject.listSlider[0];

            for (int i = 0; i < this.buttons.Length; i++)
            {
                // The name is copied into a local inside the loop so each listener captures its
                // own button's name, not the shared loop variable.
                string tmpButtonName = this.buttons[i].name;
                this.buttons[i].GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => ClickButton(tmpButtonName));
            }

            if (this.buttons.Length > 2)
            {
                string tmpButtonName = this.buttons[2].name;
                this.buttons[2].GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => ClickButton(tmpButtonName));
                this.buttons[2].GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => ClickButton(tmpButtonName));
            }

            // The stored settings are shown before the slider listener is added, so setting the
            // value here does not run OnSliderSoundChange.
            this.checkBoxSound.isOn = BaseGameData.modeSound;
            this.sliderSound.value = BaseGameData.volumeSound;
            this.sliderSound.onValueChanged.AddListener(delegate { OnSliderSoundChange(); });

            // Example: modeSound true and volumeSound 0.6 give 0.6; modeSound false gives 0 while
            // volumeSound keeps 0.6.
            AudioListener.volume = BaseGameData.modeSound ? BaseGameData.volumeSound : 0;
        }

        void ClickButton(string button)
        {
            Debug.Log(button);
            switch (button)
            {
                case "CheckBoxSound":
                    // Reads the toggle's current isOn, so this case only fires for a button object
                    // named exactly "CheckBoxSound".
                    BaseGameData.modeSound = this.checkBoxSound.isOn;
                    AudioListener.volume = BaseGameData.modeSound ? BaseGameData.volumeSound : 0;
                    break;
                case "ButClose":
                    BaseGameData.modeSound = this.checkBoxSound.isOn;
                    AudioListener.volume = BaseGameData.modeSound ? BaseGameData.volumeSound : 0;
                    CloseMenu();
                    break;
            }
        }

        private void CloseMenu()
        {
            Destroy(this.gameObjectMenuOption);
        }

        private void SliderDrag(GameObject button, Vector2 getState)
        {
            OnSliderSoundChange();
        }

        private void SliderPress(GameObject button, bool getState)
        {
            OnSliderSoundChange();
        }

        private void OnSliderSoundChange()
        {
            // The volume is stored even while sound is off, so turning sound back on restores the
            // last slider position.
            BaseGameData.volumeSound = this.sliderSound.value;
            AudioListener.volume = BaseGameData.modeSound?BaseGameData.volumeSound:0;
        }
    }
}
