/*
 * Gives the leader no moves; it spawns type 21 monsters two rows below itself while fewer than
 * five robots with team ID 10 are in play.
 */
using UnityEngine;
using System.Collections;

namespace BoomOnline
{
	public class TownLeaderMonsterState : AbstractAndroidState
	{
		private bool isCreateMonster;
		
		public TownLeaderMonsterState (UnityEntity getUnityEntity, Transform getTransform, AIControl getAIControl, AbstractRobot getTankRobot) : base (getUnityEntity, getTransform, getAIControl, getTankRobot)
		{
		}
		
		public override void update ()
		{
			UpdateFightAI ();
		}
		private void UpdateFightAI ()
		{
			int counter = 0;
			for (int i = 0; i < GameData.gamePlay.robots.Count; i++) {
				if (GameData.gamePlay.robots [i].teamID == 10) {
					counter++;
				}
			}
			// isCreateMonster stops more coroutines from starting during the 2 second wait. With 3
			// such robots, for example, it spawns one about every 2 seconds until the count
			// reaches 5.
			if (counter < 5 && !isCreateMonster) {
				GameData.gamePlay.StartCoroutine (loopCreateMonster ());
			}
		}
		private IEnumerator loopCreateMonster ()
		{
			isCreateMonster = true;
			yield return new WaitForSeconds (2f);
			GameData.gamePlay.createMonster (robot.view.xN, robot.view.yN - 2, 21);
			isCreateMonster = false;
		}
	}
}
