using UnityEngine;

namespace BattleTank
{
	/// <summary>
	/// Base for objects on the grid: its cell is its world position rounded, one world unit a
	/// cell. Subclasses set thisTransform before a position is read.
	/// </summary>
	public class AbstractObject : Entity
	{
		public GamePlay gamePlay;
		public Map map;
		protected Transform thisTransform;

		public AbstractObject (GamePlay getGamePlay)
		{
			gamePlay = GameData.gamePlay;
			map = gamePlay.map;
		}

		public virtual void dispose ()
		{
		}

		public virtual int xN
		{
			get { return Mathf.RoundToInt (xPos / GameData.gameDesign.GRID_SIZE); }
		}

		public virtual int yN
		{
			get { return Mathf.RoundToInt (yPos / GameData.gameDesign.GRID_SIZE); }
		}

		public virtual float xPos
		{
			get { return this.thisTransform.position.x; }
			set { this.thisTransform.position = new Vector3 (value, this.thisTransform.position.y, this.thisTransform.position.z); }
		}

		public virtual float yPos
		{
			get { return this.thisTransform.position.y; }
			set { this.thisTransform.position = new Vector3 (this.thisTransform.position.x, value, this.thisTransform.position.z); }
		}
	}
}
