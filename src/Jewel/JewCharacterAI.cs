using UnityEngine;

namespace Jewel
{
	/// <summary>
	/// Plays the opponent of a fight mission: every intervalTime seconds its fighter shoots as if it
	/// had matched 3 to 5 jewels of one type, sometimes a special one.
	/// </summary>
	public class JewCharacterAI : MonoBehaviour
	{
		public JewCharacter varWarrior;
		public int nameGame;
		public float intervalTime = 3.0f;
		float lastTimeShoot;

		void Update()
		{
			if (varWarrior == null || JewGameData.varMenuGamePlayMove.state != 0)
			{
				lastTimeShoot = Time.time;
				return;
			}
			if (Time.time - lastTimeShoot > intervalTime)
			{
				lastTimeShoot = Time.time;
				int tmpNumJewel = Random.Range(3, 6);
				int tmpTypeSpecial = JewGameData.enumSpecialJewelNormal;
				if (Random.value < varWarrior.isRandomCreateSpecialJewelBomb)
				{
					tmpTypeSpecial = JewGameData.enumSpecialJewelBomb;
				}
				else if (Random.value < varWarrior.isRandomCreateSpecialJewelThunder)
				{
					tmpTypeSpecial = JewGameData.enumSpecialJewelThunder;
				}
				else if (Random.value < varWarrior.isRandomCreateSpecialJewelChaos)
				{
					tmpTypeSpecial = JewGameData.enumSpecialJewelChaos;
				}
				varWarrior.Shoot(false, 0, Random.Range(1, 8), tmpTypeSpecial, tmpNumJewel, (tmpNumJewel - 2) * 100);
			}
		}
	}
}
