/*
 * Defines game-mode rules that the egg gameplay queries for ball count, scroll speed, special eggs
 * and score multiplier. AbstractGameMode supplies the defaults and the shared color-dragon logic,
 * and EndlessMode overrides them. EndlessMode binds to a DynomiteGamePlay in its constructor, and
 * each UpdateGame releases a color dragon every 30 seconds. When a dragon reaches the top,
 * EventColorDragonReach raises the number of colors in play, up to six.
 */
using UnityEngine;
using BaseGame;

namespace Dynomite {
	public class AbstractGameMode
	{
		protected DynomiteGamePlay gamePlay;
		protected float playTime;
		protected int maxColor = 0;
		protected float timeReleaseColorDragon = 0;
		public int numberComboBomb = 9;

		public virtual void UpdateGame ()
		{
			
		}

		public virtual int getMaxBall ()
		{
			return 5;
		}

		public virtual float getSpeed ()
		{
			return 0;
		}

		public virtual int GetNextSpecialEgg (int getFrame)
		{
			return 0;
		}

		public virtual void AddSpecialItem (DynomiteEggMaster getEgg)
		{

		}

		public virtual int getMultiScore ()
		{
			return 1;
		}

		public virtual void ReleaseColorDragon (float getSpeed)
		{
			GameObject tmpObj = GameObject.Instantiate (DynomiteGameData.objData.colorDragon, new Vector3 (0, -2, 0), Quaternion.identity) as GameObject;
			DynomiteColorDragon tmpObjComp = tmpObj.GetComponent<DynomiteColorDragon> ();
			tmpObjComp.SetupSpeed (getSpeed);
		}

		public virtual void EventColorDragonReach ()
		{
			// Caps colors at six. Starting from 4, dragons raise it to 5 and then 6, and later
			// dragons change nothing, including playTime.
			if (maxColor < 6) { 
				maxColor++;
				gamePlay.MaxColors = maxColor;
				playTime = 0;
			}
		}
	}

	public class EndlessMode : AbstractGameMode
	{
		public EndlessMode (DynomiteGamePlay getGamePlay)
		{
			gamePlay = getGamePlay;
			// Routes the gameplay's game-over through this mode and starts with four colors.
			gamePlay.bottomline = 800;
			gamePlay.delegateGameOver = new DelegateString (GameOver);
			maxColor = 4;
		}

		public override void UpdateGame ()
		{
			// update level
			playTime += Time.deltaTime;
			gamePlay.MaxColors = maxColor;

			numberComboBomb = 7;

			// release color
			timeReleaseColorDragon += Time.deltaTime;
			// The timer resets to zero instead of subtracting 30, so leftover frame time is
			// dropped.
			if (timeReleaseColorDragon > 30) {
				timeReleaseColorDragon = 0;
				ReleaseColorDragon (5);
			}
		}

		public override float getSpeed ()
		{
			float ani = 1.0f;

			// Scroll step depends on how low the lowest egg is: below 10 it is 200 per second,
			// below 250 it is 3, below 300 it is 2, and from 300 it is 0. Example: lowestegg 260
			// gives 2 * deltaTime.
			if (gamePlay.lowestegg < 10f) {
				return 200f * Time.deltaTime;
			} else if (gamePlay.lowestegg < 250f) {
				return 3f * Time.deltaTime * ani;
			} else if (gamePlay.lowestegg < 300f) {
				return 2f * Time.deltaTime;
			} else {
				return 0f * Time.deltaTime;
			}
		}

		public override int GetNextSpecialEgg (int getFrame)
		{
			int tmpSpecialEgg = 0;
			if (getFrame != DynomiteGameData.gamePlay.blankegg) {
				int rand = 0;
				// Range(0, 200) returns 0 to 199. Values 0 and 1 (1 in 100) give a 4X egg, and 2
				// to 9 (1 in 25) give a 2X egg.
				rand = UnityEngine.Random.Range (0, 200);
				if (rand < 2) {
					tmpSpecialEgg = (int)TypeSpecialEgg.Item4X;
				} else if (rand < 10) {
					tmpSpecialEgg = (int)TypeSpecialEgg.Item2X;
				} else {
					tmpSpecialEgg = 0;
				}
			}
			return tmpSpecialEgg;
		}

		public override void AddSpecialItem (DynomiteEggMaster getEgg)
		{
			gamePlay.StartCoroutine (loopAddSpecialItem (getEgg.typeSpecial));
		}

		/// <summary>
		/// After half a second, spawns the matching item unless one of that kind is still alive, so
		/// at most one of each kind exists.
		/// </summary>
		System.Collections.IEnumerator loopAddSpecialItem (int getEggTypeSpecial)
		{
			yield return new WaitForSeconds (0.5f);

			if (getEggTypeSpecial == (int)TypeSpecialEgg.Item2X) {
				if (itemX2 == null) {
					itemX2 = GameObject.Instantiate (DynomiteGameData.objData.item, new Vector3 (4f, 10f, 0f), Quaternion.identity) as GameObject;
					itemX2.GetComponent<DynomiteItem> ().SetupItem (1);
					BaseAudioManager.PlayAudioClip (DynomiteGameData.objData.soundItem, 1f);
				}
			} else if (getEggTypeSpecial == (int)TypeSpecialEgg.Item4X) {
				if (itemX4 == null) {
					itemX4 = GameObject.Instantiate (DynomiteGameData.objData.item, new Vector3 (4f, 8f, 0f), Quaternion.identity) as GameObject;
					itemX4.GetComponent<DynomiteItem> ().SetupItem (2);
					BaseAudioManager.PlayAudioClip (DynomiteGameData.objData.soundItem, 1f);
				}
			}
		}

		GameObject itemX2;
		GameObject itemX4;

		public override int getMultiScore ()
		{
			int tmpScore = 1;
			// Unity treats a destroyed item as null, so its multiplier ends with it. Both items
			// together give 8.
			if (itemX2 != null) {
				tmpScore *= 2;
			}
			if (itemX4 != null) {
				tmpScore *= 4;
			}
			return tmpScore;
		}

		public void GameOver (string getResult)
		{
			gamePlay.gamePlay.GameOver (getResult);
		}
	}
}
