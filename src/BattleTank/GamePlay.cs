/*
 * Scene controller for a match: on Start it fills the static GameData and registers itself as
 * GameData.gamePlay, then builds the GUI, map and lists and picks a mode controller. The
 * controller is offline, or for online play one chosen by GameData.modeGame, and Update drives it
 * only while state is 0. The same instance spawns AI tanks, the player's tank and items on map
 * grid cells, with the online calls sent through GamePlayOnline RPCs. It also shows the game-over
 * menu, reloads the scene for the next level and leaves to the menu. The shared robots list is
 * scanned to count enemies and to send AI tanks after a target.
 */
using BaseGame;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace BattleTank
{
	public class GamePlay : MonoBehaviour 
	{
		/// <summary>
		/// This and gameObjectBaseData are handed to GameData.InitGame in Start.
		/// </summary>
		public GameObject objData;
		public GameObject gameObjectBaseData;

		[HideInInspector]
		public GameObject falconGameObject;

		public GamePlayOnline gamePlayOnline;
		public AbstractGameMode modeController;
		public Pathfinder2D pathFinder;

		/// <summary>
		/// Update calls the mode controller only while this is 0; GamePlayOnline sets it to 0 once
		/// the online game starts.
		/// </summary>
		public int state;

		// Manager
		public MapManager mapManager;

		public Map map;

		[HideInInspector]
		public AbstractTankRobot mainRobot;

		public GamePlayGui gui = new GamePlayGui();

		// list 
		[HideInInspector]
		public List<AbstractRobot> robots = new List<AbstractRobot>();
		[HideInInspector]
		public List<AbstractPlayer> players = new List<AbstractPlayer>();
		[HideInInspector]
		public List<AbstractPlayer> personalPlayers = new List<AbstractPlayer>();
		[HideInInspector]
		public List<AbstractPlayer> aiPlayers = new List<AbstractPlayer>();
		/// <summary>
		/// Set while loopPutWarrior is waiting, so a second spawn request in that time is dropped.
		/// </summary>
		[HideInInspector]
		public bool isPutWarrior;
		/// <summary>
		/// Recomputed from scratch by UpdateNumberRobot.
		/// </summary>
		[HideInInspector]
		public int numberEnemyTank;
		public int currentItemsNum;
		/// <summary>
		/// GameData must be filled and gamePlay set before anything else, because entities such as
		/// shots reach the game through GameData.gamePlay.
		/// </summary>
		void Start()
		{
			GameData.InitGame(gameObjectBaseData, objData);
			GameData.gamePlay = this;

			initComponent();
			gameInit();
		}
		
		// Update is called once per frame
		void Update () 
		{
			if (state == 0) 
			{
				modeController.UpdateGame();
			}
		}

		private void initComponent()
		{
			gui.StartGame();
		}

		/// <summary>
		/// Each call replaces the map and the robot and player lists, which clears any old data
		/// when a game starts.
		/// </summary>
		private void dataInit()
		{
			map = new Map(this);

			robots = new List<AbstractRobot>();
			players = new List<AbstractPlayer>();
			personalPlayers = new List<AbstractPlayer>();
		}

		/// <summary>
		/// The order is lists, then map, then mode controller, and StartGame runs last so the
		/// controller sees a loaded map.
		/// </summary>
		public void gameInit()
		{
			dataInit();

			initMap();

			if (BaseGameData.isPlayingOnline) 
			{				
				if (GameData.modeGame == "Adventure") 
				{
					modeController = new AdventureOnlineMode(this);
				}
				else if (GameData.modeGame == "Combat") 
				{
					modeController = new AdventureOnlineCombatMode(this);

				}
			}
			else 
			{
				modeController = new OfflineMode(this);
			}

			modeController.StartGame ();
		}

		/// <summary>
		/// Control is taken from the main robot before the scene changes; online play goes back
		/// through the network object, offline play loads the start scene.
		/// </summary>
		public void ExitGame()
		{
			if (GameData.gamePlay.mainRobot != null)
			{
				GameData.gamePlay.mainRobot.gui.RemoveControl();
			}

			if (BaseGameData.isPlayingOnline) 
			{
				gamePlayOnline.mainGameNetwork.ReturnToMainMenu();
			}
			else
			{
				Application.LoadLevel(BaseGameData.SceneNameStart);
			}
		}

		public void NextLevelGame()
		{
			if (GameData.gamePlay.mainRobot != null)
			{
				GameData.gamePlay.mainRobot.gui.RemoveControl();
			}

			// GameData is static, so the higher level index is still there after the current scene
			// reloads and Start runs again.
			GameData.levelMap++;
			Application.LoadLevel(Application.loadedLevel);
		}

		public void GameOver(string getResult)
		{
			if (BaseGameData.isPlayingOnline) 
			{
				GameOverNetwork(getResult);
				// Each other player gets the opposite result; "win" here sends "lose", and any
				// other value sends "win".
				string _tmpResult = (getResult == "win") ? "lose" : "win";
				gamePlayOnline.photonView.RPC("GameOverNetwork", PhotonTargets.Others, _tmpResult);

			}
			else 
			{
				GameOverNetwork(getResult);
			}
		}

		public void GameOverNetwork(string getResult)
		{
			gui.menuGameOver.ShowMenu(getResult);


		}

		// init object

		protected void initMap()
		{
			// create data
			mapManager = new MapManager(this);

			mapManager.startLoadMap();
		}

		/// <summary>
		/// Rows are flipped, so getY counts from the bottom: with 13 rows, getY 0 uses grid row 12.
		/// The AI state is picked from the model's tank type: 7 boss, 6 mini boss, 8, 9 and 10
		/// rideable kinds, 12 follower, and any other type the plain TankState.
		/// </summary>
		public UnityEntity createMonster(int getX, int getY, int getTypeTank, int getTeamID)
		{
			GameObject tmpGameObject = BaseUnity3D.InstantiateOnline(GameData.objData.enemys[getTypeTank], Map.instance.getGrid(getX, mapManager.numberOfRow - getY - 1).pos, Quaternion.identity);
			UnityEntity tmpMonster = tmpGameObject.GetComponent<UnityEntity>();
			tmpMonster.entity = new AbstractTankRobot(tmpMonster, getTeamID, true, getTypeTank);

			AbstractTankRobot tmpRobot = tmpMonster.entity as AbstractTankRobot;
			if (tmpRobot is AbstractTankRobot)
			{
				if (tmpRobot.model.typeTank == 7)
				{
					tmpRobot.aiControl.state = new TankBossState(tmpMonster, tmpRobot.thisTransform, tmpRobot.aiControl, tmpRobot);
				}
				else if (tmpRobot.model.typeTank == 6)
				{
					tmpRobot.aiControl.state = new TankMiniBossState(tmpMonster, tmpRobot.thisTransform, tmpRobot.aiControl, tmpRobot);
				}
				else if (tmpRobot.model.typeTank == 8)
				{
					tmpRobot.aiControl.state = new CannonRideableState(tmpMonster, tmpRobot.thisTransform, tmpRobot.aiControl, tmpRobot);
				}
				else if (tmpRobot.model.typeTank == 9)
				{
					tmpRobot.aiControl.state = new FastRideableState(tmpMonster, tmpRobot.thisTransform, tmpRobot.aiControl, tmpRobot);
				}
				else if (tmpRobot.model.typeTank == 10)
				{
					tmpRobot.aiControl.state = new AttackRideableState(tmpMonster, tmpRobot.thisTransform, tmpRobot.aiControl, tmpRobot);
				}
				else if (tmpRobot.model.typeTank == 12)
				{
					tmpRobot.aiControl.state = new FollowTankState(tmpMonster, tmpRobot.thisTransform, tmpRobot.aiControl, tmpRobot);
				}
				else
				{
					tmpRobot.aiControl.state = new TankState(tmpMonster, tmpRobot.thisTransform, tmpRobot.aiControl, tmpRobot);
				}
			}
			else
			{
				tmpRobot.aiControl.state = new AbstractTankState(tmpMonster, tmpRobot.thisTransform, tmpRobot.aiControl, tmpRobot);
			}

			return tmpMonster;
		}
		
		// setup
		public void SetupTank(AbstractTankRobot getTank, int getType)
		{
			// Random.Range with ints leaves out the upper bound, so this is 0 to 9 and true one
			// time in ten.
			bool isContainItem = (Random.Range(0, 10) == 0) ? true : false;

			getTank.isRotateMove = true;
			if (getType == 1)
			{
				getTank.speed = 2.5f;
				getTank.baseWeapon.currentUseNum = 1;
				getTank.damage = 1f;
				getTank.model.hp = 1;
				getTank.model.typeTank = 1;
			}
			else if (getType == 5)
			{
				getTank.speed = 0.9615384615384615f;		// 40/41.6
				getTank.damage = 1f;
				getTank.model.hp = 1;
				getTank.model.typeTank = 2;
				getTank.isContainItem = isContainItem;
			}
			else if (getType == 6)
			{
				getTank.speed = 1.25f;
				getTank.damage = 1f;
				getTank.model.hp = 1;
				getTank.model.typeTank = 2;
				getTank.isContainItem = isContainItem;
			}
			else if (getType == 8)
			{
				getTank.speed = 0.9615384615384615f;
				getTank.damage = 1f;
				getTank.model.hp = 4;
				getTank.model.typeTank = 2;
				getTank.isContainItem = isContainItem;
			}
			else if (getType == 9)
			{
				getTank.speed = 2.5f;
				getTank.damage = 1f;
				getTank.model.hp = 1;
				getTank.model.typeTank = 2;
				getTank.isContainItem = isContainItem;
			}
			else if (getType == 21)
			{
				getTank.speed = 2f;
				getTank.damage = 1f;
				getTank.model.hp = 4;
				getTank.model.typeTank = 6;
			}
			else if (getType == 22)
			{
				getTank.speed = 2f;
				getTank.damage = 1f;
				getTank.model.hp = 4;
				getTank.model.typeTank = 6;
			}
			else if (getType == 23)
			{
				getTank.speed = 2f;
				getTank.damage = 1f;
				getTank.model.hp = 4;
				getTank.model.typeTank = 6;
			}
			else if (getType == 24)
			{
				getTank.speed = 2f;
				getTank.damage = 1f;
				getTank.model.hp = 4;
				getTank.model.typeTank = 6;
			}
			else if (getType == 25)
			{
				// Types 25 to 28 all become typeTank 7 with rotating movement off.
				getTank.speed = 0.9615384615384615f;	// 40/41.6			
				getTank.damage = 1f;
				getTank.model.hp = 8;
				getTank.model.typeTank = 7;
				getTank.isRotateMove = false;
			}
			else if (getType == 26)
			{
				getTank.speed = 0.9615384615384615f;	
				getTank.damage = 1f;
				getTank.model.hp = 8;
				getTank.model.typeTank = 7;
				getTank.isRotateMove = false;
			}
			else if (getType == 27)
			{
				getTank.speed = 0.9615384615384615f;	
				getTank.damage = 1f;
				getTank.model.hp = 8;
				getTank.model.typeTank = 7;
				getTank.isRotateMove = false;
			}
			else if (getType == 28)
			{
				getTank.speed = 0.9615384615384615f;	
				getTank.damage = 1f;
				getTank.model.hp = 8;
				getTank.model.typeTank = 7;
				getTank.isRotateMove = false;
			}
			else if (getType == 29)
			{
				getTank.speed = 2.5f;	
				getTank.damage = 1f;
				getTank.model.hp = 2;
				getTank.model.typeTank = 8;
			}
			else if (getType == 33)
			{
				getTank.speed = 2.5f;	
				getTank.damage = 1f;
				getTank.model.hp = 2;
				getTank.model.typeTank = 9;
			}
			else if (getType == 37)
			{
				getTank.speed = 2.5f;	
				getTank.damage = 1f;
				getTank.model.hp = 2;
				getTank.model.typeTank = 10;
			}
			else if (getType == 41)
			{
				getTank.speed = 2.5f;	
				getTank.damage = 1f;
				getTank.model.hp = 2;
				getTank.model.typeTank = 11;
			}
			else if (getType == 45)
			{
				getTank.speed = 2.0833333f;
				getTank.damage = 1f;
				getTank.model.hp = 1;
				getTank.model.typeTank = 12;
				getTank.isContainItem = isContainItem;
			}
			
			// The display is refreshed after the stats change so it matches the new model type.
			getTank.view.updateRobotDisplay();
		}

		/// <summary>
		/// A null player is created only on this machine; otherwise an RPC sends the call to every
		/// client, including this one.
		/// </summary>
		public void createPersonPlayer(PhotonPlayer getPlayer, int getX, int getY, int getType, int getTeamID)
		{
			if (getPlayer == null) 
			{
				createPersonPlayerNetwork(getPlayer, getX, getY, getType, getTeamID);
			}
			else
			{
				gamePlayOnline.photonView.RPC("createPersonPlayerNetwork", PhotonTargets.All, getPlayer, getX, getY, getType, getTeamID);
			}
		}

		public void createPersonPlayerNetwork(PhotonPlayer getPlayer, int getX, int getY, int getType, int getTeamID)
		{
			// Only the client that owns the player, or the offline case, spawns the tank, so it is
			// created once.
			if (getPlayer == null || getPlayer == PhotonNetwork.player) 
			{
				if (isPutWarrior == false)
				{
					StartCoroutine(loopPutWarrior(getX, getY, getType, getTeamID));
				}
			}
		}
		
		/// <summary>
		/// Shows the star effect at the cell, waits timeReborn seconds, then creates the player's
		/// tank, not AI-controlled and of type 1. Unlike createMonster, the row is used as given,
		/// without flipping.
		/// </summary>
		IEnumerator loopPutWarrior(int getX, int getY, int getType, int getTeamID)
		{
			isPutWarrior = true;
			Instantiate(GameData.objData.star, Map.instance.getGrid(getX, getY).pos, Quaternion.identity);
			yield return new WaitForSeconds(GameData.gameDesign.timeReborn);
			
			GameObject tmpGameObject = BaseUnity3D.InstantiateOnline(GameData.objData.objCharacter, Map.instance.getGrid(getX, getY).pos, Quaternion.identity);
			UnityEntity tmpCharacter = tmpGameObject.GetComponent<UnityEntity>();
			tmpCharacter.entity = new AbstractTankRobot(tmpCharacter, getTeamID, false, 1);
			
			AbstractPlayer tmpPlayer = GameData.saveData.mainPlayer;
			
			tmpPlayer.addRobot(tmpCharacter.entity as AbstractRobot);
			isPutWarrior = false;

			// The rideable prop the main robot's player had is applied again, through changeStage,
			// to the main robot.
			AbstractItem tmpItem = null;
			if (GameData.gamePlay.mainRobot.player.typeRideableTank == "CannonRideableProp")
			{
				tmpItem = new CannonRideableProp(null, GameData.gamePlay, 0, 0);
				tmpItem.changeStage(GameData.gamePlay.mainRobot);
			}
			else if (GameData.gamePlay.mainRobot.player.typeRideableTank == "FastRideableProp")
			{
				tmpItem = new FastRideableProp(null, GameData.gamePlay, 0, 0);
				tmpItem.changeStage(GameData.gamePlay.mainRobot);
			}
			else if (GameData.gamePlay.mainRobot.player.typeRideableTank == "AttackRideableProp")
			{
				tmpItem = new AttackRideableProp(null, GameData.gamePlay, 0, 0);
				tmpItem.changeStage(GameData.gamePlay.mainRobot);
			}
		}

		/// <summary>
		/// Counts AI tanks whose model type is below 6, leaving out bosses and rideables; AI tanks
		/// of types 1, 2 and 7 give 2.
		/// </summary>
		public void UpdateNumberRobot(bool isAdd, AbstractTankRobot getTankRobot)
		{
			numberEnemyTank = 0;
			for (int i = 0; i < GameData.gamePlay.robots.Count; i++) 
			{	
				if ((GameData.gamePlay.robots[i] as AbstractTankRobot).isAITank && (GameData.gamePlay.robots[i] as AbstractTankRobot).model.typeTank < 6)
				{
					numberEnemyTank++;
				}
			}
		}

		/// <summary>
		/// The target is the last robot in the list on team getTeamID, or the main robot if none
		/// is. At most 3 ordinary AI tanks, taken in list order, switch to movement mode 2 toward
		/// it, with a shot interval of 1.5 to 2.5 s and a speed of 1 to 3.
		/// </summary>
		public void ChangeAllTankFollow(int getTeamID)
		{
			int _maxTank = 3;
			int _currentTank = 0;
			AbstractRobot _mainTank = GameData.gamePlay.mainRobot;
			for (int i = 0; i < GameData.gamePlay.robots.Count; i++) 
			{
				if (GameData.gamePlay.robots[i].teamID == getTeamID)
				{
					_mainTank = GameData.gamePlay.robots[i];
				}
			}
			for (int i = 0; i < GameData.gamePlay.robots.Count; i++) 
			{
				if (
					(_currentTank < _maxTank) &&
					(GameData.gamePlay.robots[i] as AbstractTankRobot).isAITank &&
					(GameData.gamePlay.robots[i] as AbstractTankRobot).model.typeTank < 6)
				{
					_currentTank++;
					GameData.gamePlay.robots[i].aiControl.state.target = _mainTank;
					GameData.gamePlay.robots[i].aiControl.state.modeMovement = 2;
					GameData.gamePlay.robots[i].aiControl.state.intervalTimeShootNormal = 1.5f + 1f*Random.value;
					(GameData.gamePlay.robots[i] as AbstractTankRobot).speed = 1f + 2f*Random.value;
				}
			}
		}
		
		/// <summary>
		/// The prefab is always items[1]; getType only sets up the entity and the item.
		/// </summary>
		public void AddItem(int getX, int getY, int getType)
		{
			GameObject tmpGameObject = BaseUnity3D.InstantiateOnline(GameData.objData.items[1], Map.instance.getGrid(getX, getY).pos, Quaternion.identity);
			UnityEntity tmpItem = tmpGameObject.GetComponent<UnityEntity>();
			AbstractItem.CreateNewItem(tmpItem, getType, getX, getY);
			(tmpItem.entity as AbstractItem).SetupItem(tmpItem, getType);
		}
	}
}
