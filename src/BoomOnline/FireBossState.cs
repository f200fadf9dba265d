/*
 * Moves the fire boss at random over the grid and summons a type 22 monster at its cell two
 * seconds after each HP loss. currentHP starts at the robot's HP when the state is built and
 * follows every drop, so each hit starts one summon. Its moves avoid turning straight back and
 * never go up from row 10 or higher.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace BoomOnline
{
	public class FireBossState : AbstractAndroidState
	{
		private int typeMiniBoss;
		private int currentHP;
		private float timeIntervalTankEnemyShootNormal = 5f;
		
		public FireBossState (UnityEntity getUnityEntity, Transform getTransform, AIControl getAIControl, AbstractRobot getTankRobot) : base (getUnityEntity, getTransform, getAIControl, getTankRobot)
		{
			currentHP = robot.hp;
		}
		
		public override void update ()
		{
			UpdateFightAI ();
			if (actionComplete == true) {
				
				// checkRemoveBomb runs only when a new move is about to be chosen.
				checkRemoveBomb ();
				Grid getGrid = getRandomMovePositionFireBoss ();
				if (controller.action.setAction (getGrid.x, getGrid.y, onComplete, null, null) == true) {
					actionComplete = false;
				}
			}
		}
		
		protected Grid getRandomMovePositionFireBoss ()
		{
			Grid result = null;
			thisOnGrid = Map.instance.OnGrid ((Vector2)thisTransform.position);
			Grid gridLeft = Map.instance.GetGridLeft (thisOnGrid);
			Grid gridRight = Map.instance.GetGridRight (thisOnGrid);
			Grid gridUp = Map.instance.GetGridUp (thisOnGrid);
			Grid gridDown = Map.instance.GetGridDown (thisOnGrid);
			List<Move> getMoves = new List<Move> ();
			// Each open neighbour becomes a candidate unless taking it would reverse the current
			// direction; up also needs the row to be below 10.
			if (move != Move.Right && gridLeft.isEmptyWithoutIgnore) {
				getMoves.Add (Move.Left);
			} 
			if (move != Move.Left && gridRight.isEmptyWithoutIgnore) {
				getMoves.Add (Move.Right);
			}
			if (move != Move.Down && gridUp.isEmptyWithoutIgnore && thisOnGrid.y < 10) {
				getMoves.Add (Move.Up);
			}
			if (move != Move.Up && gridDown.isEmptyWithoutIgnore) {
				getMoves.Add (Move.Down);
			}
			// If no direction qualifies, all four are offered, so the pick may be a blocked cell
			// or a reversal.
			if (getMoves.Count == 0) {
				getMoves.Add (Move.Left);
				getMoves.Add (Move.Right);
				getMoves.Add (Move.Up);
				getMoves.Add (Move.Down);
			}
			Grid getRandomPos = null;
			// The int form of Random.Range leaves out the upper bound, so each candidate has an
			// equal chance.
			Move getMove = getMoves [Random.Range (0, getMoves.Count)];
			switch (getMove) {
			case Move.Left:
				getRandomPos = gridLeft;
				move = Move.Left;
				break;
			case Move.Right:
				getRandomPos = gridRight;
				move = Move.Right;
				break;
			case Move.Up:
				getRandomPos = gridUp;
				move = Move.Up;
				break;
			case Move.Down:
				getRandomPos = gridDown;
				move = Move.Down;
				break;
			}
			result = getRandomPos;
			return result;
		}
		private void UpdateFightAI ()
		{
			// Compares against the last HP seen. A drop of several points in one frame still
			// starts only one coroutine.
			if (robot.hp < currentHP) {
				currentHP = robot.hp;
				unityEntity.StartCoroutine (delayCreateMonster ());
			}
		}
		private IEnumerator delayCreateMonster ()
		{
			yield return new WaitForSeconds (2f);
			GameData.gamePlay.createMonster (robot.view.xN, robot.view.yN, 22);
		}
	}
}
