/*
 * Root of the start screen. Start activates menus 1 and up while BaseCameraResolution.StartGame
 * runs, hides menus 3 and up again, loads the shared game data, then lets each sub-menu attach its
 * button listeners. The sub-menus navigate by calling ChangeMenu with an index into menus.
 */
using UnityEngine;
using BaseGame;

namespace Dragonfight
{
	public class DragonFightMenuStart : MonoBehaviour
	{					
		public GameObject gameObjectBaseData;
		public GameObject gameObjectData;
		public GameObject[] menus;
		[HideInInspector]
		public BaseOnlineMenuRoom onlineMenuRoom;
		
		public DragonFightMenuStartMain menuStart = new DragonFightMenuStartMain();		
		public DragonFightMenuStartDungeon menuDungeon = new DragonFightMenuStartDungeon();		
		public DragonFightMenuStartMonster menuMonster = new DragonFightMenuStartMonster();		
		public DragonFightMenuStartMonsterEditTeam menuMonsterEditTeam = new DragonFightMenuStartMonsterEditTeam();		
		public DragonFightMenuStartMachine menuMachine = new DragonFightMenuStartMachine();		
		public DragonFightMenuStartShop menuShop = new DragonFightMenuStartShop();		
		public DragonFightMenuStartFriend menuFriend = new DragonFightMenuStartFriend();	
		public DragonFightMenuStartOther menuOther = new DragonFightMenuStartOther();				
		
		private void Start()
		{
			ActiveAllMenu();
			BaseCameraResolution.StartGame();
			DeActiveAllMenu();			
			
			DragonFightGameData.InitGame("PriroRenDynomite",gameObjectBaseData,gameObjectData);
			
			menuStart.StartGame();	
			menuDungeon.StartGame();		
			menuMonster.StartGame();		
			menuMonsterEditTeam.StartGame();		
			menuMachine.StartGame();		
			menuShop.StartGame();		
			menuFriend.StartGame();	
			menuOther.StartGame();
		}	
	
		public void ChangeMenu(int getMenu)
		{
			DeActiveAllMenu();			
			ActiveMenu(getMenu);
		}
		
		public void DeActiveAllMenu()
		{
			// Starts at 3, so menus 0 to 2 are never hidden here and keep their current state.
			for(int i=3;i<menus.Length;i++){
				if(menus[i] != null){
					menus[i].SetActive(false);
				}
			}		
		}
		
		public void ActiveAllMenu()
		{
			for(int i=1;i<menus.Length;i++){
				if(menus[i] != null){
					menus[i].SetActive(true);
				}
			}		
		}
		
		private void ActiveMenu(int getMenu)
		{
			// getMenu must be a valid index with an assigned entry, since there is no check here.
			menus[getMenu].SetActive(true);
		}
	}
}
