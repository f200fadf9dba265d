/*
 * Scene controller for the shooting game. It initializes shared data, registers itself as
 * GBGameData.gamePlay and starts the GUI. The fire button launches a new shot from the first
 * character, or, while a shot is current, triggers that shot's special effect.
 */
using BaseGame;
using UnityEngine;
using UnityEngine.UI;
namespace GunBound
{
	public class GBGamePlay : MonoBehaviour
	{
		public GBCharacter[]		characters;
		public Transform[]			planets;
		public GameObject 			gameObjectData;
		public GameObject 			gameObjectBaseData;

		public GBGui				gui;

		public GBShoot				currentShoot;
		
		// skill
		private int 		typeShoot = 1;

		private void Start()
		{
			GBGameData.InitGame (gameObjectBaseData, gameObjectData);
			GBGameData.gamePlay = this;
			gui.StartGame();
		}
		
		private void Update()
		{
		}

		public void ChangeTypeShoot(int getType)
		{
			typeShoot = getType;
		}

		public void Shoot()
		{
			if (currentShoot == null) {
				characters[0].Shoot(typeShoot);
			} else {
				currentShoot.Shoot();
			}
		}
	}
}
