using UnityEngine;

namespace Kungfu
{
	[System.Serializable]
	public class GamePlayOffline
	{
		public GamePlay gamePlay;
		public CharacterAI characterAI = new CharacterAI();
		
		public void StartGame()
		{
			gamePlay.spawnManager.CreateAllTeam();
			gamePlay.gamePlayFight.SetControlTeam(1);
			gamePlay.gamePlayFight.SetActiveTeam(1);
		}
		
		public void UpdateGame()
		{
			CheckGameOver();
			characterAI.UpdateAI();
		}

		void CheckGameOver()
		{
			// Once the result shows, the fight is over and nothing is checked or paid again.
			if(gamePlay.menuGameOver.activeSelf)
			{
				return;
			}
			// Team 1 empty means the player lost; that check comes first, so no reward is paid
			// when both teams are empty.
			if(gamePlay.listTeams[1].listCharacters.Count == 0)
			{
				gamePlay.GameOver(2);
			}
			else if(gamePlay.listTeams[2].listCharacters.Count == 0)
			{
        // Reward is paid before the menu shows, once, as the menu ends the checks.
        GameDesign.Reward(GameData.levelDungeon);
				gamePlay.GameOver(1);
			}
		}
		
	}

	[System.Serializable]
	public class CharacterAI
	{
		public GamePlay gamePlay;
		
		public void UpdateAI()
		{
		}
	}
}
