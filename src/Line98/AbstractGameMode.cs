/*
 * Line98 rule hooks bound to one GamePlay. GameOver sets the gameover state, shows menu panel 3
 * and requests an interstitial ad. Adding balls ends the game when fewer than 3 blank cells
 * remain, and eaten balls are added to the score.
 */
using EvriVia;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace Line98
{
	public class AbstractGameMode 
	{
		public GamePlay gamePlay;
		
		public AbstractGameMode(GamePlay getGamePlay){
			gamePlay = getGamePlay;
		}
		
		public void GameOver(){		
			gamePlay.state = State.gameover;			
			gamePlay.menu.HideAllMenu();
			gamePlay.menu.menus[3].SetActive(true);
			SA_Singleton<UM_AdManager>.instance.StartInterstitialAd();
		}
		
		public void EventLine98(string getEvent){	
			if(getEvent == "AddBall"){
				// With 2 blank cells left after an AddBall event, GameOver runs; with 3 it does
				// not.
				if(gamePlay.gamePlayLine98.blankBalls.Count < 3){
					GameOver();
				}			
			}
		}
		public void EventEatBall(int getNumberBall){					
			gamePlay.menu.AddScore (getNumberBall);
			
		}
		
	}
}
