using UnityEngine;

namespace BattleTank
{
	/// <summary>
	/// The board: MAP_WIDTH by MAP_HEIGHT cells indexed [x][y], cell (x, y) at world (x, y) times
	/// GRID_SIZE, +y up. The last Map built is Map.instance.
	/// </summary>
	public class Map
	{
		public static Map instance;

		public Grid[][] mapArr;
		public GamePlay gamePlay;

		private int mapWid;
		private int mapHei;

		public Map (GamePlay getGamePlay)
		{
			instance = this;
			gamePlay = getGamePlay;
			mapWid = GameData.gameDesign.MAP_WIDTH;
			mapHei = GameData.gameDesign.MAP_HEIGHT;
			mapArr = new Grid[mapWid][];
			for (int i = 0; i < mapWid; i++)
			{
				mapArr[i] = new Grid[mapHei];
				for (int j = 0; j < mapHei; j++)
				{
					mapArr[i][j] = new Grid (new Vector3 (i * GameData.gameDesign.GRID_SIZE, j * GameData.gameDesign.GRID_SIZE, 0), i, j);
				}
			}
		}

		/// <summary>
		/// The wall object is kept on its cell; the cell is empty again once it is destroyed.
		/// </summary>
		public void AddGrid (int indexX, int indexY, GameObject getGrid)
		{
			mapArr[indexX][indexY].gridGameObject = getGrid;
		}

		public Grid OnGrid (Vector2 pos)
		{
			return mapArr[Mathf.RoundToInt (pos.x / GameData.gameDesign.GRID_SIZE)][Mathf.RoundToInt (pos.y / GameData.gameDesign.GRID_SIZE)];
		}

		public Grid GetGridLeft (Grid getGrid)
		{
			return mapArr[getGrid.x - 1][getGrid.y];
		}

		public Grid GetGridRight (Grid getGrid)
		{
			return mapArr[getGrid.x + 1][getGrid.y];
		}

		public Grid GetGridUp (Grid getGrid)
		{
			return mapArr[getGrid.x][getGrid.y + 1];
		}

		public Grid GetGridDown (Grid getGrid)
		{
			return mapArr[getGrid.x][getGrid.y - 1];
		}

		/// <summary>
		/// Off the board counts as not empty.
		/// </summary>
		public bool isEmptyWithouIgnore (int getX, int getY)
		{
			if (getX < 0 || getX > mapWid - 1 || getY < 0 || getY > mapHei - 1)
			{
				return false;
			}
			return mapArr[getX][getY].isEmptyWithoutIgnore;
		}

		/// <summary>
		/// Walks from the cell in direction (getX, getY) and returns the last empty cell before an
		/// obstacle, or the cell itself when the next one is blocked.
		/// </summary>
		public Grid GetEmptyLine (Grid getGrid, int getX, int getY)
		{
			Grid tmpGrid = getGrid;
			while (isEmptyWithouIgnore (tmpGrid.x + getX, tmpGrid.y + getY))
			{
				tmpGrid = mapArr[tmpGrid.x + getX][tmpGrid.y + getY];
			}
			return tmpGrid;
		}

		public Grid getGrid (int getX, int getY)
		{
			return mapArr[getX][getY];
		}

		public void setRobot (int getX, int getY, AbstractRobot getRobot)
		{
			mapArr[getX][getY].setRobot (getRobot);
		}

		public void deleRobot (int getX, int getY, AbstractRobot getRobot)
		{
			mapArr[getX][getY].deleRobot (getRobot);
		}
	}
}
