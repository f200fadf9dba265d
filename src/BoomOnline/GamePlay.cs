/*
 * Runs one play session as a Unity component. Start initializes global data, registers itself in
 * GameData, wires the GUI and builds the map, then starts the mode controller. Update forwards
 * each frame to the GUI and the mode controller. Factory methods turn numeric type codes into
 * prefab instances and attach the matching entity object to their UnityEntity. Exit, reload and
 * next-level calls save or reset the player's items, detach the main robot's controls and reload a
 * scene. Static GameData fields such as mapNum keep their values across that reload.
 */
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using System;
using System.Collections.Generic;
using Random = UnityEngine.Random;

namespace BoomOnline {
	public class GamePlay : MonoBehaviour {
		public GameObject objData;
		public GameObject gameObjectBaseData;
		public AbstractGameMode modeController;
		public MapManager mapManager;
		public Map map;
		public GamePlayGui gui = new GamePlayGui();
		[HideInInspector]
		public AndroidRobot mainRobot;
		/// <summary>
		/// Replaced with fresh lists in dataInit, so references taken before gameInit do not see
		/// later robots.
		/// </summary>
		[HideInInspector]
		public List<AbstractRobot> robots = new List<AbstractRobot> ();
		public List<AbstractPlayer> players = new List<AbstractPlayer> ();
	    public int currentItemsNum;
	    /// <summary>
	    /// Static, so its value is shared by every GamePlay instance and survives scene loads.
	    /// </summary>
	    public static int TOTAL_ITEM_ON_STAGE = 10;
	    /// <summary>
	    /// Pool of item type codes that createItem draws from when no type is given; each draw
	    /// removes the code it picked.
	    /// </summary>
	    public List<int> listItemLevel;
		
		private void Start () {
			// Must run first: the map and the factory methods below read GameData.objData.
			GameData.InitGame(gameObjectBaseData, objData);
            GameData.gamePlay = this;
            gui.StartGame();

			if(BaseGameData.isPlayingOnline) {
			} else {
				modeController = new OfflineMode(this);
			}
			// Map and lists must exist before the mode controller starts the game.
			gameInit();
			modeController.StartGame();
		}
		
		private void Update () {
			if(BaseGameData.isPlayingOnline) {
			} else {
				gui.UpdateGame();
				modeController.UpdateGame();
			}
		}
		
		private void gameInit () {
			dataInit();
			mapInit();
		}
		
		private void dataInit () {
			// Creates a fresh map and empty robot and player lists.
			map = new Map(this);
			robots = new List<AbstractRobot> ();
			players = new List<AbstractPlayer> ();
		}

		public void GameOver (string getResult) {
			if(BaseGameData.isPlayingOnline) {
			} else {
				GameOverNetwork(getResult);
			}
		}
		
		public void GameOverNetwork (string getResult) {
		}
		
		private void mapInit () {
			mapManager = new MapManager(this);
			// Map loading is started only after MapManager exists.
			mapManager.startLoadMap();
		}
		
		public AbstractPlatform creatPlatform (int getX, int getY, int getType) {
			// getType indexes the platform prefab array; the object is placed at the grid cell's
			// world position.
			var platformObj = Object.Instantiate(GameData.objData.platform[getType], Map.instance.getGrid(getX, getY).pos, Quaternion.identity) as GameObject;
			var unityEntity = platformObj.GetComponent<UnityEntity>();
			// Only type 1 gets a new TeleportPlatform; other types return whatever entity the
			// prefab's UnityEntity already holds.
			if(getType == 1) {
				unityEntity.entity = new TeleportPlatform(unityEntity, GameData.gamePlay, getX, getY);
			}
			return unityEntity.entity as AbstractPlatform;
		}
		
		public void createItem (int getX, int getY, int getType = -1) {
		    Debug.Log("CREATE ITEM");
		    int itemID = getType;
		    // -1 means pick a random code from listItemLevel; with an empty pool no item is
		    // created.
		    if (itemID == -1)
		    {
		        if (listItemLevel.Count > 0)
		        {
		            // Random.Range with int arguments excludes the upper bound, so any index of
		            // the list can be drawn; removing it makes each pooled code appear at most
		            // once.
		            var randomPos = Random.Range(0, listItemLevel.Count);
		            itemID = listItemLevel[randomPos];
                    listItemLevel.RemoveAt(randomPos);
                }
		        else
		        {
		            return;
		        }
		    }
			// Every item type uses the same prefab, items[1]; only the entity attached afterwards
			// differs.
			var itemObj = Object.Instantiate(GameData.objData.items[1], Map.instance.getGrid(getX, getY).pos, Quaternion.identity) as GameObject;
			var unityEntity = itemObj.GetComponent<UnityEntity>();
			// Codes with no branch here (for example 4, 7, 10) leave unityEntity.entity as it was
			// before SetupItem is called.
			if(itemID == 1) {
				unityEntity.entity = new NumProp(unityEntity, this, getX, getY);
			} else if(itemID == 2) {
				unityEntity.entity = new PowProp(unityEntity, this, getX, getY);
			} else if(itemID == 3) {
				unityEntity.entity = new SpeedProp(unityEntity, this, getX, getY);
			} else if(itemID == 5) {
				unityEntity.entity = new BombHandProp(unityEntity, this, getX, getY);
			} else if(itemID == 6) {
				unityEntity.entity = new SpikeBombProp(unityEntity, this, getX, getY);
			} else if(itemID == 8) {
				unityEntity.entity = new ShieldProp(unityEntity, this, getX, getY);
			} else if(itemID == 9) {
				unityEntity.entity = new BombShoesProp(unityEntity, this, getX, getY);
			} else if(itemID == 12) {
				unityEntity.entity = new MovingBombProp(unityEntity, this, getX, getY);
			} else if(itemID == 13) {
				unityEntity.entity = new LifeProp(unityEntity, this, getX, getY);
			} else if(itemID == 14) {
				unityEntity.entity = new MovingWallProp(unityEntity, this, getX, getY);
			} else if(itemID == 15) {
				unityEntity.entity = new HeartWithBombProp(unityEntity, this, getX, getY);
			} else if(itemID == 16) {
				unityEntity.entity = new YellowPowProp(unityEntity, this, getX, getY);
			} else if(itemID == 19) {
				unityEntity.entity = new InvincibilityProp(unityEntity, this, getX, getY);
			} else if(itemID == 20) {
				unityEntity.entity = new DoorProp(unityEntity, this, getX, getY);
            } else if (itemID == 21)
            {
                unityEntity.entity = new FastRideableProp(unityEntity, this, getX, getY);
            }
            else if (itemID == 22)
            {
                unityEntity.entity = new SleepRideableProp(unityEntity, this, getX, getY);
            }
            else if (itemID == 23)
            {
                unityEntity.entity = new AttackRideableProp(unityEntity, this, getX, getY);
            }
            else if (itemID == 24)
            {
                unityEntity.entity = new BombRideableProp(unityEntity, this, getX, getY);
            }
            else if (itemID == 25)
            {
                unityEntity.entity = new SpikeRideableProp(unityEntity, this, getX, getY);
            }
            else if (itemID == 26)
            {
                unityEntity.entity = new PushRideableProp(unityEntity, this, getX, getY);
            }
            (unityEntity.entity as AbstractItem).SetupItem(itemID);
        }
		
		public void createPersonPlayer (int getX, int getY, int getType) {
			// Reuses the persistent main player from save data, so items saved from earlier levels
			// are reloaded onto the new robot.
			AbstractPlayer tmpPlayer = GameData.saveData.mainPlayer;
			tmpPlayer.addRobot(getX, getY, getType);
			tmpPlayer.loadItem();
		}

		public AbstractPlayer createAIPlayer (int getX, int getY, int getType) {
			// The boolean passed as true here and false for the main player separates AI players
			// from the human one.
			AbstractPlayer tmpPlayer = new AbstractPlayer(this, true);
			tmpPlayer.addRobot(getX, getY, getType);
			return tmpPlayer;
		}
		
		public AbstractRobot addRobotObj (int getX, int getY, int getType) {
			var robotObj = Object.Instantiate(GameData.objData.listRobotPrefab[getType], Map.instance.getGrid(getX, getY).pos, Quaternion.identity) as GameObject;
			var unityEntity = robotObj.GetComponent<UnityEntity>();
			// getType only chooses the prefab; the entity is always an AndroidRobot built with 1.
			unityEntity.entity = new AndroidRobot(unityEntity, 1);
			return unityEntity.entity as AbstractRobot;
		}
		
		public void createMonster (int getX, int getY, int getType) {
		    Debug.Log("MONSTER : " + getType);
		    GameObject robotObj;
		    robotObj = Object.Instantiate(GameData.objData.listRobotPrefab[getType],
		        Map.instance.getGrid(getX, getY).pos, Quaternion.identity) as GameObject;
            UnityEntity unityEntity = robotObj.GetComponent<UnityEntity>();
            // Codes 10–15 make rideable monsters, 20–27 make named monsters, and any other code
            // makes a plain AbstractMonster; all are built with 10, and nothing is returned.
            if (getType == 10) {
		        unityEntity.entity = new FastRideableMonster(unityEntity, 10);
		    }
            else if (getType == 11) {
		        unityEntity.entity = new SleepRideableMonster(unityEntity, 10);
		    }
            else if (getType == 12)
            {
                unityEntity.entity = new AttackRideableMonster(unityEntity, 10);
            }
            else if (getType == 13)
            {
                unityEntity.entity = new BombRideableMonster(unityEntity, 10);
            }
            else if (getType == 14)
            {
                unityEntity.entity = new SpikeRideableMonster(unityEntity, 10);
            }
            else if (getType == 15)
            {
                unityEntity.entity = new PushRideableMonster(unityEntity, 10);
            }
            else if (getType == 20) {
		        unityEntity.entity = new JumpMonster(unityEntity, 10);
		    } else if (getType == 21) {
		        unityEntity.entity = new TownMonster(unityEntity, 10);
		    } else if (getType == 22) {
		        unityEntity.entity = new FireMonster(unityEntity, 10);
		    } else if (getType == 23) {
		        unityEntity.entity = new RedNinjaMonster(unityEntity, 10);
		    } else if (getType == 24) {
		        unityEntity.entity = new BlueNinjaMonster(unityEntity, 10);
		    } else if (getType == 25) {
		        unityEntity.entity = new GreenNinjaMonster(unityEntity, 10);
		    } else if (getType == 26) {
		        unityEntity.entity = new LineMonster(unityEntity, 10);
		    } else if (getType == 27) {
		        unityEntity.entity = new TownLeaderMonster(unityEntity, 10);
		    } else {
				unityEntity.entity = new AbstractMonster(unityEntity, 10);
			}
		}
		
		public void createBoss (int getX, int getY, int getType) {
			Debug.Log("update boss--------------------------:");
			var robotObj = Object.Instantiate(GameData.objData.listRobotPrefab[getType], Map.instance.getGrid(getX, getY).pos, Quaternion.identity) as GameObject;
			var unityEntity = robotObj.GetComponent<UnityEntity>();

			// Codes 6 and 7 make specific bosses; any other code gives a plain AbstractBoss.
			if(getType == 6) {
				unityEntity.entity = new FireBoss(unityEntity, 2);
			} else if(getType == 7) {
				unityEntity.entity = new CannonBoss(unityEntity, 2);
			} else {
				unityEntity.entity = new AbstractBoss(unityEntity, 2);
			}
		}

		public void ExitGame () {
			// Keeps collected items so the next session can reload them, then detaches controls
			// before leaving for the start scene.
			GameData.saveData.mainPlayer.saveItem();
			if(GameData.gamePlay.mainRobot != null) {
				GameData.gamePlay.mainRobot.gui.RemoveControl();
			}
			Application.LoadLevel(BaseGameData.SceneNameStart);
		}
		
		public void ReloadLevelGame () {
			// Items gained during the failed attempt are reset before the same scene is loaded
			// again.
			GameData.saveData.mainPlayer.resetItem();
			if(GameData.gamePlay.mainRobot != null) {
				GameData.gamePlay.mainRobot.gui.RemoveControl();
			}
			Application.LoadLevel(Application.loadedLevel);
		}
		
		public void NextLevelGame () {
			GameData.saveData.mainPlayer.saveItem();
			if(GameData.gamePlay.mainRobot != null) {
				GameData.gamePlay.mainRobot.gui.RemoveControl();
			}
		    // The map number only increases while below MaxMap; at the last map the same map
		    // reloads. For example, mapNum 8 with a maximum of 16 becomes 9.
		    if (GameData.mapNum < GameData.gamePlay.mapManager.MaxMap())
		    {
		        GameData.mapNum += 1;
		    }
			Application.LoadLevel(Application.loadedLevel);
		}
	}

	[Serializable]
	public class GamePlayGui : BaseGame.BaseGamePlayGui {
		public Text textScore;
		public static int score = 0;
		public Text textTime;
		/// <summary>
		/// Seconds left; SetTime counts down from this value.
		/// </summary>
		private int time = 180;
		private int minute;
		private int second;
		public GameObject[] buttons;
		public ButtonSpecial[] buttonSpecials;
		
		public void StartGame () {
			for (int i = 0; i < buttons.Length; i++) {
				// Copies the name into a per-iteration local, so each listener reports its own
				// button rather than a shared loop variable.
				string tmpButtonName = buttons[i].name;
				buttons[i].GetComponent<Button>().onClick.AddListener(()=>{ClickButton(tmpButtonName);});
			}
			// Adding zero only draws the initial score and time text.
			AddScore(0);
		}

		public void ClickButton (string getButton) {
			Debug.Log(getButton);
			// Only "ButClose" triggers an action; every other button name is just logged.
			switch (getButton) {
				case "ButClose":
					GameData.gamePlay.ExitGame();
					break;
	        }
		}
		
		public void UpdateGame () {
		}
		
		public void AddScore (int add) {
			score += add;
			// Pads one-digit seconds: minute 2 and second 5 show "Time:2:05".
			if(second >= 10) {
				textScore.text = "Score:" + score;
				textTime.text = "Time:" + minute + ":" + second;
			} else {
				textScore.text = "Score:" + score;
				textTime.text = "Time:" + minute + ":0" + second;
			}
		}

		private void SetTime () {
			if(time > 0) {
				// Each call takes one second off: time 125 becomes 124, giving minute 2 and second
				// 4, shown as "2:04".
				time--;
				minute = time / 60;
				second = time - minute * 60;
				if(second >= 10) {
					textScore.text = "Score:" + score;
					textTime.text = "Time:" + minute + ":" + second;
				} else {
					textScore.text = "Score:" + score;
					textTime.text = "Time:" + minute + ":0" + second;
				}
			} else {
                // When time runs out, the map number, score, bomb count and bomb level return to
                // their starting values and the scene reloads.
                GameData.mapNum = 1;
                score = 0;
                GameData.gameDesign.bomNum = 1;
                GameData.gameDesign.bomLevel = 1;
				Application.LoadLevel(Application.loadedLevel);
			}
		}
	}
}
