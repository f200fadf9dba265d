using UnityEngine;

namespace BaseGame
{
	/// <summary>
	/// The player's account on this device: the login and nickname menus fill the profile that
	/// BaseGameData saves, and the online names come from it.
	/// </summary>
	public class BaseOnlineMenuLogin : MonoBehaviour
	{
		public GameObject objMenuLogin;
		public bool isSupportOnline;
		public BaseOnlineDatabaseASP asp = new BaseOnlineDatabaseASP();

		private GameObject gameObjectMenuLogin;
		private BaseMenuGameObject menuLogin;
		private bool isMenuNickname;

		/// <summary>
		/// Online play needs the room version that BaseOnlineMenuRoom connects with.
		/// </summary>
		public void StartGame()
		{
			this.isSupportOnline = BaseGameData.versionOnline == "1.0";
		}

		public void SetupMenuLogin(GameObject getMenu)
		{
			this.objMenuLogin = getMenu;
		}

		public void ShowMenuLogin()
		{
			this.ShowMenu(false);
		}

		public void ShowMenuNickname()
		{
			this.ShowMenu(true);
		}

		/// <summary>
		/// The menu needs listText[0] (the account, an InputField's text), listText[1] (the
		/// nickname) and the buttons ButLogin and ButClose.
		/// </summary>
		private void ShowMenu(bool getNickname)
		{
			this.isMenuNickname = getNickname;
			this.gameObjectMenuLogin = Instantiate(this.objMenuLogin, Vector3.zero, Quaternion.identity) as GameObject;
			this.menuLogin = this.gameObjectMenuLogin.GetComponent<BaseMenuGameObject>();
			for (int i = 0; i < this.menuLogin.listButton.Length; i++)
			{
				string tmpButtonName = this.menuLogin.listButton[i].name;
				this.menuLogin.listButton[i].GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => ClickButton(tmpButtonName));
			}
			this.menuLogin.listText[0].text = BaseGameData.userNameAccount;
			this.menuLogin.listText[1].text = BaseGameData.userNameNickName;
		}

		void ClickButton(string button)
		{
			Debug.Log(button);
			switch (button)
			{
				case "ButLogin":
					string tmpAccount = this.menuLogin.listText[0].text.Trim();
					string tmpNickName = this.menuLogin.listText[1].text.Trim();
					if (!this.isMenuNickname)
					{
						if (tmpAccount == string.Empty)
						{
							return;
						}
						BaseGameData.userName = tmpAccount;
						BaseGameData.userNameAccount = tmpAccount;
					}
					this.SetupNickName(tmpNickName == string.Empty ? this.GetUserNameDisplay() : tmpNickName);
					Destroy(this.gameObjectMenuLogin);
					break;
				case "ButClose":
					Destroy(this.gameObjectMenuLogin);
					break;
			}
		}

		public void SetupNickName(string getNickName)
		{
			BaseGameData.userNameNickName = getNickName;
			BaseGameData.SaveGame();
			if (BaseGameData.userName != string.Empty)
			{
				StartCoroutine(this.SaveUserName());
			}
		}

		/// <summary>
		/// The account's row in UserName, which the high-score and friend lists join on: made on
		/// the first login, then its nickname kept up to date.
		/// </summary>
		private System.Collections.IEnumerator SaveUserName()
		{
			string tmpName = BaseOnlineDatabaseASP.EscapeSql(BaseGameData.userName);
			string tmpNickName = BaseOnlineDatabaseASP.EscapeSql(BaseGameData.userNameNickName);
			yield return StartCoroutine(this.asp.Post(0, "INSERT INTO UserName (name,nickname,account) VALUES('" + tmpName + "','" + tmpNickName + "','" + BaseOnlineDatabaseASP.EscapeSql(BaseGameData.userNameAccount) + "')"));
			yield return StartCoroutine(this.asp.Post(0, "UPDATE UserName SET nickname='" + tmpNickName + "' WHERE name='" + tmpName + "'"));
		}

		/// <summary>
		/// The nickname first, then the Facebook nickname, then the user name.
		/// </summary>
		public string GetUserNameDisplay()
		{
			if (BaseGameData.userNameNickName != string.Empty)
			{
				return BaseGameData.userNameNickName;
			}
			if (BaseGameData.userNameNickNameFacebook != string.Empty)
			{
				return BaseGameData.userNameNickNameFacebook;
			}
			return BaseGameData.userName;
		}

		/// <summary>
		/// BaseOnlineRoom splits room names on "%n": the user name, then the label shown in the
		/// room list.
		/// </summary>
		public string GetUserNameOnline()
		{
			return BaseGameData.userName + "%n" + this.GetUserNameDisplay();
		}

		public bool IsConnectServer()
		{
			return PhotonNetwork.connected;
		}

		/// <summary>
		/// Keeps the name that the other players see in step with the profile.
		/// </summary>
		public void UpdateOnlineStatus()
		{
			PhotonNetwork.playerName = this.GetUserNameDisplay();
		}
	}
}
