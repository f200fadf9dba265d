/*
 * In-game HUD. StartGame starts the game-over panel and wires each button by its GameObject name,
 * and ButPause opens the tank editor. UpdateGame, called per frame, fires an armed missile at the
 * ground point found under a left mouse press.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using BaseGame;

namespace SpinTank
{
		[System.Serializable]
		public class GamePlayGui : BaseGamePlayGui
		{
				public GamePlay parentGamePlay;
				public GamePlayGuiGameOver menuGameOver = new GamePlayGuiGameOver ();
				public Text[] listMenuHP;
				public Text[] listMenuBullet;

				public GameObject[] buttons;

				public GamePlayGui ()
				{

				}

				public void StartGame ()
				{
						menuGameOver.StartGame ();

						for (int i = 0; i < buttons.Length; i++) {
								string tmpButtonName = buttons [i].name;
								buttons [i].GetComponent<Button> ().onClick.AddListener (() => {
										ClickButton (tmpButtonName);
								});
						}
				}

				public void UpdateGame ()
				{
                        
						// Fires only while a missile is armed, and the flag is cleared right after
						// Shoot, so one press spends one missile. The raycast's x and y become the
						// target, with z set to 0, and range comes from the character's
						// lengthShoot.
						if (parentGamePlay.mainCharacter.baseWeapon.isActiveMissile && Input.GetKeyDown ("mouse 0")) {
								Vector2 getPoint = RaycastGround ();
								parentGamePlay.mainCharacter.baseWeapon.Shoot (new Vector3 (getPoint.x, getPoint.y, 0), "RocketStrikeShoot", parentGamePlay.mainCharacter.model.lengthShoot);
								parentGamePlay.mainCharacter.baseWeapon.isActiveMissile = false;
						}
                            
				}
						
				private void ClickButton (string button)
				{
						Debug.Log (button);

						switch (button) {
						case "ButPause":
								parentGamePlay.editTankInfo.ShowMenu ();
								break;
						}
				}
		}//end class
}//end namespace
