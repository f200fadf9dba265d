/*
 * Main menu scene: it sets up shared game data, wires each sub-menu's buttons, and every frame
 * refreshes the player's name, level, exp and gold from the save. Sub-menus switch screens by
 * hiding every menu from index 2 up and then showing one by its index in menus, so the order of
 * that array in the scene decides which screen each button opens. Quick play marks the session as
 * online before matchmaking, which GamePlay reads later to choose its online path.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Kungfu
{
	public class MenuStart : MonoBehaviour
	{
		public GameObject gameObjectBaseData;
		public GameObject gameObjectData;
    public GameObject[] menus;
		public Text labelAvatarName;
		public Text labelAvatarLevel;
		public Text labelAvatarExp;
		public Text labelAvatarGold;

		public MenuStartMain menuMain = new MenuStartMain();
		public MenuHome menuHome = new MenuHome();
    public MenuEditTeam menuEditTeam = new MenuEditTeam();
    public MenuLevelUp menuLevelUp = new MenuLevelUp();
    public MenuShop menuShop = new MenuShop();
    public MenuCharacter menuCharacter = new MenuCharacter();
    public MenuDungeon menuDugeon = new MenuDungeon();
    public MenuAttack menuAttack = new MenuAttack();
		
		void Start()
		{
			// Order matters: the resolution step runs while every menu from index 2 is active, and
			// only then do they all start hidden.
			ActiveAllMenu();
			BaseGame.BaseCameraResolution.StartGame();
			DeactiveAllMenu();

			GameData.InitGame("PriroRenKungfu", gameObjectBaseData, gameObjectData);

			menuMain.StartGame();
			menuHome.StartGame();
      menuEditTeam.StartGame();
      menuLevelUp.StartGame();
      menuShop.StartGame();
      menuCharacter.StartGame();
      menuDugeon.StartGame();
      menuAttack.StartGame();
		}

    void Update()
    {
      // The online room menu gets its per-frame update from here.
      BaseGameData.objData.onlineMenuRoom.UpdateGame();
			// The name label keeps its scene text until a user name is set.
			if(BaseGameData.userName != string.Empty)
			{
				labelAvatarName.text = BaseGameData.userName;
			}
		
			labelAvatarLevel.text = "Level " + GameData.saveData.level;
			labelAvatarExp.text = "Exp " + GameData.saveData.exp;
			labelAvatarGold.text = "Gold " + GameData.saveData.gold;
    }
	
		public void ActiveAllMenu()
		{
			// Indices 0 and 1 are skipped, so those menus keep their state through every show and
			// hide.
			for(int i=2;i<menus.Length;i++)
			{
				menus[i].SetActive(true);
			}
		}
		
		public void DeactiveAllMenu()
		{
			for(int i=2;i<menus.Length;i++)
			{
				menus[i].SetActive(false);
			}
		}
	}

  [System.Serializable]
  public class MenuStartMain
  {
    public MenuStart parentGamePlay;
    public GameObject[] buttons;

    public void StartGame()
    {
      for(int i=0;i<buttons.Length;i++)
      {
        string tmpButtonName = buttons[i].name;
        buttons[i].GetComponent<Button>().onClick.AddListener(() => { ClickButton(tmpButtonName); });
      }
    }

    void ClickButton(string button)
    {
      Debug.Log(button);
      switch(button)
      {
        // isPlayingOnline is set before matchmaking so the fight scene starts its online driver.
        case "ButQuickPlay":
          BaseGameData.isPlayingOnline = true;
          BaseGameData.objData.onlineMenuRoom.ActionQuickPlay(GameType.KungFu);
          break;
			// Adventure only hides the menus; no panel is opened here.
			case "ButAdventure":
				parentGamePlay.DeactiveAllMenu();
				break;
			// Each screen is an index into menus: home 2, shop 6, attack 9.
			case "ButHome":
				parentGamePlay.DeactiveAllMenu();
				parentGamePlay.menus[2].SetActive(true);
				break;
		case "ButShop":
				parentGamePlay.DeactiveAllMenu();
				parentGamePlay.menus[6].SetActive(true);
				break;
		case "ButAttack":
			parentGamePlay.DeactiveAllMenu();
			parentGamePlay.menus[9].SetActive(true);
			break;
		}
    }
  }

  [System.Serializable]
  public class MenuHome
  {
    public MenuStart parentGamePlay;
    public GameObject[] buttons;

    public void StartGame()
    {
      for(int i=0;i<buttons.Length;i++)
      {
        string tmpButtonName = buttons[i].name;
        buttons[i].GetComponent<Button>().onClick.AddListener(() => { ClickButton(tmpButtonName); });
      }
    }

    void ClickButton(string button)
    {
      Debug.Log(button);
      // Close leaves every menu hidden; edit team and level up open menus[7] and menus[8].
      switch(button)
      {
        case "ButClose":
          parentGamePlay.DeactiveAllMenu();
          break;
        case "ButEditTeam":
          parentGamePlay.DeactiveAllMenu();
          parentGamePlay.menus[7].SetActive(true);
          break;
        case "ButLevelUp":
          parentGamePlay.DeactiveAllMenu();
          parentGamePlay.menus[8].SetActive(true);
          break;
      }
    }
  }

}
