using UnityEngine;

namespace KingdomRush
{
	/// <summary>
	/// The same search with the grid on the screen plane (x, y).
	/// </summary>
	public class Pathfinding2D : Pathfinding
	{
		protected override Vector3 NodePosition(int getX, int getY)
		{
			return this.gridOrigin + new Vector3(getX * this.tileSize, getY * this.tileSize, 0);
		}

		protected override Vector2 GridIndex(Vector3 getPosition)
		{
			Vector3 tmpLocal = (getPosition - this.gridOrigin) / this.tileSize;
			return new Vector2(Mathf.Round(tmpLocal.x), Mathf.Round(tmpLocal.y));
		}
	}
}
