/*
 * Base AI state for tanks: update calls UpdateAI, which subclasses override. It offers two
 * movement helpers. Random wandering changes direction every 1 to 3 seconds and can be reflected
 * on contact. Path following moves toward a target through aiControl.pathFinder, planning again at
 * most SearchPerSecond times a second. Both move through robot.hitMove.Move, so a stun also stops
 * AI movement.
 */
namespace SpinTank
{
	using System.Collections;
	using System.Collections.Generic;
	using UnityEngine;

	public class AbstractTankState : global::AbstractState
	{
		public int stateAI;
		public Vector3 startPosition;
		protected AIControl aiControl;
		public UnityEntity unityEntity;
		public Transform thisTransform;
		protected float lastTAIAttack;
		protected float abp;
		protected float abr;
		protected float randomAngle;
		public float lastTimeChangeDirection;
		public float intervalTimeChangeDirection;
		public Vector2 randomVelocity = Vector2.zero;
		public Transform Player;
		protected float intervalTAIAttack = 2f;
		protected float abq = 6f;
		protected float abs = 8f;
		float tempDistance;
		private bool search = true;

		/// <summary>
		/// The distance that AI can reach the target
		/// <summary>
		public float SearchDistance = 20;
		/// <summary>
		/// The search per second that Ai will calucate her path
		/// <summary>
		public uint SearchPerSecond = 5;

		public AbstractTankState(UnityEntity getUnityEntity, Transform getTransform, AIControl getAIControl, AbstractRobot getTankRobot)
		{		
			this.robot = getTankRobot;
			this.unityEntity = getUnityEntity;
			this.thisTransform = this.unityEntity.thisTransform;
			this.aiControl = getAIControl;
			this.stateAI = 1;
			this.startPosition = this.thisTransform.position;
			// All timers start at creation time, so timed actions count from spawn.
			this.lastTAIAttack = Time.time;
			this.abp = Time.time;
			this.abr = Time.time;
		}

		public override void update()
		{
			this.UpdateAI();
		}

		public virtual void UpdateAI()
		{
		}

		protected void UpdateMoveRandom()
		{
			if (Time.time - this.lastTimeChangeDirection > this.intervalTimeChangeDirection)
			{
				this.ChangeVelocity();			
			}
			this.robot.hitMove.Move(this.randomVelocity);
			// Facing is set here because HitMove only turns the main-camera tank's image.
			this.robot.view.imgObj.localEulerAngles = new Vector3(0, 180, Mathf.Atan2(this.randomVelocity.y, this.randomVelocity.x) * Mathf.Rad2Deg);
		}

		protected void ChangeVelocity()
		{
            this.lastTimeChangeDirection = Time.time;
			// Picks a wait of 1 to 3 seconds, so a random value of 0.5 gives 2 s, and a unit
			// direction at a random angle.
			this.intervalTimeChangeDirection = 1f + Random.value * 2f;
			this.randomAngle = 2f * Random.value * Mathf.PI;
			this.randomVelocity.x = Mathf.Cos(this.randomAngle);
			this.randomVelocity.y = Mathf.Sin(this.randomAngle);		
		}

		public void ReflectVelocity(Vector3 getVectorNormal)
		{
            Vector3 tempReflectVelocity = Vector3.Reflect(new Vector3(this.randomVelocity.x, this.randomVelocity.y, 0F), getVectorNormal);
            this.randomVelocity.x = tempReflectVelocity.x;
            this.randomVelocity.y = tempReflectVelocity.y;		
			// Restarting the timer keeps the reflected direction from being replaced at once.
			this.lastTimeChangeDirection = Time.time;
			this.intervalTimeChangeDirection = 1f + Random.value * 2f;
		}

		protected void UpdateMoveFollow()
		{
			// The target is chosen once and cached: the robot that killed this one if set,
			// otherwise the main character.
			if(Player == null)
			{
				if (robot.killRobot != null) 
				{
					Player = robot.killRobot.unityEntity.thisTransform;
				} 
				else 
				{
					Player = GameData.gamePlay.mainCharacter.unityEntity.thisTransform;
				}
			}


			//if there is no target, don't seek
			if(Player != null)
			{
				tempDistance = Vector3.Distance(this.unityEntity.thisTransform.position,Player.position);
				if(search)
				{
					// The coroutine clears search, so a new path is planned at most every
					// 1/SearchPerSecond seconds, which is 0.2 s at the default of 5. Planning
					// happens only within SearchDistance.
					GameData.gamePlay.StartCoroutine(SearchTimer());
					if(tempDistance<SearchDistance)
						aiControl.pathFinder.findPath(this.unityEntity.thisTransform.position, this.Player.position);
				}

				if(aiControl.pathFinder.Path.Count>0)
				{
					MoveAI();
				}
			}
			else
			{
				Debug.Log("No player set in the inspector!");
			}
		}
		IEnumerator SearchTimer()
		{
			search = false;
			yield return new WaitForSeconds(1f/SearchPerSecond);
			search = true;			
		}

		void MoveAI()
		{
			if(tempDistance < SearchDistance+1)
			{
				// A waypoint is dropped when the tank is within 0.2 of it, or when the tank is
				// already closer to the player than that waypoint is.
				if (Vector3.Distance(this.unityEntity.thisTransform.position,aiControl.pathFinder.Path[0]) < 0.2f || tempDistance < Vector3.Distance(aiControl.pathFinder.Path[0],Player.position))
				{
					aiControl.pathFinder.Path.RemoveAt(0);
				}

				if(aiControl.pathFinder.Path.Count<1)
					return;	

				// The waypoint keeps the tank's own z. Move normalizes the direction, so the
				// doubling does not change speed.
				Vector3 pos = new Vector3(aiControl.pathFinder.Path[0].x,aiControl.pathFinder.Path[0].y,this.unityEntity.thisTransform.position.z); 
				Vector3 dir = pos - this.unityEntity.thisTransform.position;
				dir = dir.normalized;
				dir = dir*2;
				this.robot.hitMove.Move(dir);
			}
		}
	}
}
