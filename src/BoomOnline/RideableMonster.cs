/*
 * Base class for rideable monsters. On death it runs the normal Die first and then creates an item
 * of typeEgg at its cell; that is 21 unless a subclass sets another value in its constructor.
 */
using UnityEngine;

namespace BoomOnline
{
	public class RideableMonster : AbstractMonster
	{
		protected int typeEgg;
		
		public RideableMonster (UnityEntity getUnityEntity, int getTeamID) : base(getUnityEntity, getTeamID)
		{
			typeEgg = 21;
		}
		
		public override void Die ()
		{
			base.Die ();
			GameData.gamePlay.createItem (view.xN, view.yN, typeEgg);
		}
	}
}
