/*
 * Runs the SpinTank scene and builds its robots. Start loads the shared data once, registers this
 * instance in GameData.gamePlay, then makes the mode controller before the level and the tanks.
 * Update refreshes the GUI only while the player's tank is set. Leaving or moving on takes the
 * player's controls away and loads a scene. The end of a match shows the result here and the
 * opposite result on the other clients.
 */
using BaseGame;
using UnityEngine;
using System.Collections.Generic;

namespace SpinTank
{
	public class GamePlay : MonoBehaviour
	{
		public GameObject objData;
		public GameObject gameObjectBaseData;

		public GamePlayOnline gamePlayOnline;
		public GamePlayGui gui = new GamePlayGui();
		public EditTankInfo editTankInfo = new EditTankInfo();
		public GamePlayLevel gamePlayLevel = new GamePlayLevel();
		public ButtonSpecial[] buttonCharacters;
		public Transform[] listPosition;

		[HideInInspector]
		public GamePlayTank gamePlayTank = new GamePlayTank();
		[HideInInspector]
		public AbstractGameMode modeController;
		[HideInInspector]
		public AbstractTankRobot mainCharacter;
		[HideInInspector]
		public List<AbstractRobot> robots = new List<AbstractRobot>();

		void Start()
		{
			// Setting gamePlay after InitGame points the static lookups, such as those in
			// AbstractItem and TankWeapon, at this scene's instance; each reload replaces it.
			GameData.InitGame(gameObjectBaseData, objData);
			GameData.gamePlay = this;

			gui.StartGame();
			editTankInfo.StartGame();

			// Before any robot: each one binds its death to the mode.
			modeController = new AbstractGameMode(this);
			gamePlayLevel.CreateLevel();
			// Does nothing when playing online, so only the offline tanks are put in here.
			modeController.StartGame();

			if (BaseGameData.isPlayingOnline)
			{
				gamePlayOnline.StartGame();
			}
		}

		void Update()
		{
			if (mainCharacter != null)
			{
				gui.UpdateGame();
			}
		}

		public void ExitGame()
		{
			if (mainCharacter != null)
			{
				mainCharacter.gui.RemoveControl();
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
			if (mainCharacter != null)
			{
				mainCharacter.gui.RemoveControl();
			}
			// level is static, so it survives the reload; going from 1 to 2 makes Start add the
			// rideable tank and the castle.
			GameData.level++;
			Application.LoadLevel(Application.loadedLevel);
		}

		public void GameOver(string getResult)
		{
			GameOverNetwork(getResult);
			if (BaseGameData.isPlayingOnline)
			{
				// The other clients get the opposite: "win" sends "lose", and any other result,
				// "lose" included, sends "win".
				gamePlayOnline.photonView.RPC("GameOverNetwork", PhotonTargets.Others, (getResult == "win") ? "lose" : "win");
			}
		}

		public void GameOverNetwork(string getResult)
		{
			gui.menuGameOver.ShowMenu(getResult);
		}

		/// <summary>
		/// Puts in objTanks[getType] and builds the robot the class name gives: RandomTankMonster,
		/// FollowTankMonster (a tank on FollowTankMonsterState), RideableTankMonster, CastleMonster,
		/// ThunderMonster or EventItemMonster.
		/// </summary>
		public AbstractRobot CreateTankMonster(Vector3 getPosition, int getType, string getClass, int getTeamID)
		{
			// The setup calls pass 1 for the tanks, 3 for the castle, 4 for the thunder and 5 for
			// the item spawner.
			GameObject tmpGameObject = BaseUnity3D.InstantiateOnline(GameData.objData.objTanks[getType], getPosition, Quaternion.identity);
			UnityEntity tmpEntity = tmpGameObject.GetComponent<UnityEntity>();
			switch (getClass)
			{
			case "RandomTankMonster":
				tmpEntity.entity = new RandomTankMonster(tmpEntity, getTeamID);
				break;
			case "FollowTankMonster":
				NormalTankRobot tmpTank = new NormalTankRobot(tmpEntity, getTeamID);
				tmpTank.aiControl = new AIControl(tmpTank);
				// NormalTankRobot.UpdateGame runs this state after the tank's own update, so it is
				// attached here before the tank's first frame.
				tmpTank.aiControl.defaultState = new FollowTankMonsterState(tmpEntity, tmpEntity.thisTransform, tmpTank.aiControl, tmpTank);
				tmpEntity.entity = tmpTank;
				break;
			case "RideableTankMonster":
				tmpEntity.entity = new RideableTankMonster(tmpEntity, getTeamID);
				break;
			case "CastleMonster":
				tmpEntity.entity = new CastleMonster(tmpEntity, getTeamID);
				break;
			case "ThunderMonster":
				tmpEntity.entity = new ThunderMonster(tmpEntity, getTeamID);
				break;
			case "EventItemMonster":
				tmpEntity.entity = new EventItemMonster(tmpEntity, getTeamID);
				break;
			}
			return tmpEntity.entity as AbstractRobot;
		}

		/// <summary>
		/// Puts in this client's own tank (team getIndex + 1); another player's tank comes from that player's client.
		/// </summary>
		public void createPersonPlayerNetwork(PhotonPlayer getPhotonPlayer, Vector3 getPosition, int getIndex, int getType, bool getIsPlayerControl)
		{
			// Offline the player is null and the tank is built. Online the RPC reaches every
			// client once per player, and only that player's own client builds it: the player at
			// index 2 builds a team 3 tank at x = 8.
			if (getPhotonPlayer != null && getPhotonPlayer != PhotonNetwork.player)
			{
				return;
			}
			GameObject tmpGameObject = BaseUnity3D.InstantiateOnline(GameData.objData.objCharacter, getPosition, Quaternion.identity);
			UnityEntity tmpEntity = tmpGameObject.GetComponent<UnityEntity>();
			tmpEntity.entity = new AbstractTankRobot(tmpEntity, getIndex + 1, !getIsPlayerControl, getType);
			// This writes to mainCharacter, not to the tank just built, so mainCharacter must
			// already be set when the line runs; offline it stores null.
			mainCharacter.model.photonPlayer = getPhotonPlayer;
		}
	}
}
