/*
 * Copies the account name, the money and the main player's level, damage, armor and speed into
 * their labels each time UpdateGame runs; each number becomes text by appending an empty string.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BattleTank
{
	[System.Serializable]
	public class MenuCharacter
	{
		public Text lblAccount;
		public Text lblMoney;
		public Text lblLevel;
		
		public Text lblDamage;
		public Text lblArmor;
		public Text lblSpeed;
		
		public void UpdateGame ()
		{
			lblAccount.text = BaseGameData.objData.login.GetUserNameDisplay ();
			lblMoney.text = BaseGameData.money + string.Empty;
			lblLevel.text = GameData.saveData.mainPlayer.level + string.Empty;
			lblDamage.text = GameData.saveData.mainPlayer.damage + string.Empty;
			lblArmor.text = GameData.saveData.mainPlayer.armor + string.Empty;
			lblSpeed.text = GameData.saveData.mainPlayer.speed + string.Empty;
		}
	}
}
