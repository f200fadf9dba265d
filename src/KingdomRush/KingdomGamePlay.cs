/*
 * Acts as the scene's entry point. Start creates the data prefab, publishes it and this component
 * through KingdomGameData, loads the XML, then starts each subsystem in a fixed order. Update
 * forwards every frame to the three GUI components. The private forwarders are reached by method
 * name, and KingdomGameInfo checks for CheckStatus through IsInvoking.
 */
using UnityEngine;
namespace KingdomRush
{
    public class KingdomGamePlay : MonoBehaviour
    {
        public Transform thisTransform;

        public GameObject thisGameObject;

        public GameObject gameObjectData;

        public KingdomWaveManager waveManager;

        public KingdomGameInfo gameInfo;

        public KingdomGUILogic guiLogic;

        public KingdomGUIImpl guiImpl;

        public KingdomGameHandler gameHandler;

        public KingdomPowerUpManager powerUpScript;

        public KingdomProgressMap processMap;

        public KingdomSV sv;

		public KingdomTowerManager towerScript;

		public KingdomStoryManager storyManager;
		
		private void Start()
		{
			// Must precede gameInfo.StartGame and the first Update, because both use waveScript.
			gameInfo.waveScript = this.waveManager;
			GameObject objData = (GameObject)Instantiate(gameObjectData, new Vector3(0,0,0) ,Quaternion.identity);
			KingdomObjData scriptObjData = objData.GetComponent<KingdomObjData>();
			
			// LoadXml reads its text assets through objData, so both assignments come before the
			// load.
			KingdomGameData.objData = scriptObjData;
			KingdomGameData.gamePlay = this;
			KingdomGameData.LoadXml();
			
			sv.StartGame();
			processMap.StartGame();
			towerScript.StartGame();

			gameHandler.StartGame();
			// waveManager.StartGame reads gameLevel on the next line, so the level must be set up
			// first.
			KingdomGameHandler.SetupLevel(3);
			
			this.waveManager.StartGame(KingdomGameHandler.gameLevel);
			gameInfo.StartGame();
			guiLogic.StartGame();
			guiImpl.StartGame();

			guiImpl.ShowButtons(guiImpl.buttons.mainButton.name);

			storyManager.StartTalk();
		}
		
		private void Update()
		{
			gameInfo.UpdateGame();
			guiLogic.UpdateGame();
			guiImpl.UpdateGame();
		}
		
		public void SummonWarrior()
		{
			this.waveManager.SpawnWarrior(1, 0, 2, 1, 2);
		}
		
		private void SetupLevel()
		{
		}
		
		private void CheckGameState()
		{
			this.gameHandler.CheckGameState();
		}
		
		/// <summary>
		/// KingdomGameInfo looks up this name with IsInvoking to hide the start button during
		/// round-based play.
		/// </summary>
		private void CheckStatus()
		{
			this.waveManager.CheckStatus();
		}
		
		private void StartWaves()
		{
			this.waveManager.StartWaves();
		}
    }
}
