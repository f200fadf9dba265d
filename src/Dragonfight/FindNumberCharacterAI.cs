/*
 * UpdateAI makes the second fighter attack toward (3, 2, 0) with type once more than 8 seconds
 * have passed since the last attack; because lastTimeCheck starts at 0, the first call after 8
 * seconds of play attacks at once.
 */
using UnityEngine;

namespace Dragonfight
{
	[System.Serializable]
	public class FindNumberCharacterAI
	{
		public DragonFightGamePlay gamePlay;				
		private float lastTimeCheck;
		private int teamID = 2;
		private float intervalTimeCheck = 8.0f;
		public int type;
		public void UpdateAI()
		{
			if(Time.time - lastTimeCheck  > intervalTimeCheck)
			{
				lastTimeCheck = Time.time;
				
				gamePlay.characters[1].Attack(new Vector3(3.0f,2.0f,0.0f),type);			
			}
		}
	}
}
