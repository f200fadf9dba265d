/*
 * Binds a serialized list of buttons to three actions on BaseGameData.objData.facebook,
 * dispatching on each button object's name. StartGame adds the listeners and must be called once
 * before clicks work; names outside the three cases do nothing.
 */
using UnityEngine;
using System;

using Facebook.MiniJSON;

namespace BaseGame
{
    [System.Serializable]
    public class BaseOnlineMenuFacebook 
    {
        public GameObject[] buttons;

        public void StartGame()
        {
            for (int i = 0; i < this.buttons.Length; i++)
            {
                string tmpButtonName = this.buttons[i].name;
                // The name is copied per iteration so each listener dispatches on its own button's
                // name.
                this.buttons[i].GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => this.ClickButton(tmpButtonName));
            }
        }

        void ClickButton(string button)
        {
            switch (button)
            {
                case "ButLoginFacebook":
                    BaseGameData.objData.facebook.FacebookLogin();
                    break;
                case "ButFacebookOpenFriendSelector":
                    BaseGameData.objData.facebook.FacebookOpenFriendSelector();
                    break;
                case "ButFacebookOpenFeedDialog":
                    BaseGameData.objData.facebook.FacebookOpenFeedDialog();
                    break;
            }
        }
    }
}
