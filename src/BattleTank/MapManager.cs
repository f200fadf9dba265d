/*
 * Builds a level's scene objects from tile rows in GameData.levels, placing each one on the cell
 * that Map.instance.getGrid returns and registering blocking tiles with Map.instance.AddGrid. The
 * constructor caches the Bricks and Tree parents and the grid size. startLoadMap then draws the
 * tiles and the border through DrawMap and, on most maps, the falcon and its protective ring. Data
 * rows count downward from the top while grid rows count upward, so every placement uses
 * numberOfRow - row - 1. Brick and stone tiles are four-part groups that DetailBox trims to the
 * parts a level asks for.
 */
using UnityEngine;

namespace BattleTank
{
	public class MapManager
	{
		public GamePlay parentGamePlay;
		
		Transform bricks, trees;
		public int numberOfRow, numberOfColumn;
		
		Grid[,] gridInMap;
		
		/// <summary>
		/// Holds the five boxes around the falcon so that DrawProtectFalcon can destroy them before
		/// drawing a new set.
		/// </summary>
		GameObject[] listProtect = new GameObject[5];
		
		public MapManager (GamePlay getParentGamePlay)
		{
			parentGamePlay = getParentGamePlay;
			
			// Both scene objects must exist, since every tile drawn later is parented under one of
			// them.
			bricks = GameObject.Find ("Bricks").transform;
			trees = GameObject.Find ("Tree").transform;
			
			Screen.orientation = ScreenOrientation.LandscapeLeft;
			Debug.Log (parentGamePlay);
			Debug.Log (parentGamePlay.mapManager);
			
			numberOfRow = GameData.gameDesign.numberRow;
			numberOfColumn = GameData.gameDesign.numberColoumn;
		}
		
		public void startLoadMap ()
		{
			DrawMap ();
			
			// Maps whose number is a multiple of 8, such as 8 or 16, get no falcon and no
			// protection.
			if (GameData.levelMap % 8 != 0) {
				DrawProtectFalcon (1);
				DrawFalcon ();
			}
		}
		
		public int MaxMap ()
		{
			return GameData.gameDesign.maxMap;
		}
		
		//====================================
		// GET ROW AND COLOUMN OF XMLLEVEL
		//====================================
		public int GetColumnValue (int getColoumn, XmlLevel getRowLevel)
		{
			// Maps columns 1 to 13 onto the fields c01 to c13; any other column gives 0, and
			// DrawMap draws nothing for 0.
			if (getColoumn == 1) {
				return getRowLevel.c01;
			} else if (getColoumn == 2) {
				return getRowLevel.c02;
			} else if (getColoumn == 3) {
				return getRowLevel.c03;
			} else if (getColoumn == 4) {
				return getRowLevel.c04;
			} else if (getColoumn == 5) {
				return getRowLevel.c05;
			} else if (getColoumn == 6) {
				return getRowLevel.c06;
			} else if (getColoumn == 7) {
				return getRowLevel.c07;
			} else if (getColoumn == 8) {
				return getRowLevel.c08;
			} else if (getColoumn == 9) {
				return getRowLevel.c09;
			} else if (getColoumn == 10) {
				return getRowLevel.c10;
			} else if (getColoumn == 11) {
				return getRowLevel.c11;
			} else if (getColoumn == 12) {
				return getRowLevel.c12;
			} else if (getColoumn == 13) {
				return getRowLevel.c13;
			}
			return 0;
		}
		
		public int GetColumnDetail (int getColoumn, XmlLevel getRowLevel)
		{
			// Same mapping as GetColumnValue but for the d01 to d13 fields, which DetailBox reads
			// as the part pattern of a brick or stone.
			if (getColoumn == 1) {
				return getRowLevel.d01;
			} else if (getColoumn == 2) {
				return getRowLevel.d02;
			} else if (getColoumn == 3) {
				return getRowLevel.d03;
			} else if (getColoumn == 4) {
				return getRowLevel.d04;
			} else if (getColoumn == 5) {
				return getRowLevel.d05;
			} else if (getColoumn == 6) {
				return getRowLevel.d06;
			} else if (getColoumn == 7) {
				return getRowLevel.d07;
			} else if (getColoumn == 8) {
				return getRowLevel.d08;
			} else if (getColoumn == 9) {
				return getRowLevel.d09;
			} else if (getColoumn == 10) {
				return getRowLevel.d10;
			} else if (getColoumn == 11) {
				return getRowLevel.d11;
			} else if (getColoumn == 12) {
				return getRowLevel.d12;
			} else if (getColoumn == 13) {
				return getRowLevel.d13;
			}
			return 0;
		}
		
		//====================================
		// PLAYER'S FALCON
		//====================================
		public void DrawFalcon ()
		{
			// Cell (7, 1) is a grid coordinate used as is, without the row flip applied to data
			// rows; the falcon gets a Box entity and is stored on GameData.gamePlay.
			GameObject falcon = (GameObject)Transform.Instantiate (GameData.objData.falcon, Map.instance.getGrid (7, 1).pos, Quaternion.identity);
			UnityEntity thisTank = falcon.GetComponent<UnityEntity> ();
			thisTank.entity = new Box (thisTank.thisTransform, thisTank.thisRenderer, 5, null);
			
			GameData.gamePlay.falconGameObject = falcon;
		}
		
		//====================================
		// Draw falcon is protected by (Stone or Brick)
		//====================================
		public void DrawProtectFalcon (int getType)
		{
			// Clears the previous ring first, so calling this again with a new type replaces the
			// protection instead of stacking it; type 0 just leaves the cells empty.
			for (int i=0; i<listProtect.Length; i++)
				if (listProtect [i] != null)
					GameObject.Destroy (listProtect [i]);
			//0: none
			//1: brick
			//2: stone
			if (getType == 0) {	//none
				
			} else {	//brick or stone
				
				// Positions are data rows that DrawBox flips. With numberOfRow of 15, rows 12 and
				// 13 become grid rows 2 and 1, so the five boxes in columns 6 to 8 surround the
				// falcon's cell (7, 1) on its left, top and right, each with its own part pattern.
				listProtect [0] = DrawBox (6, 12, 3, getType);
				listProtect [1] = DrawBox (6, 13, 6, getType);
				listProtect [2] = DrawBox (7, 12, 7, getType);
				listProtect [3] = DrawBox (8, 12, 4, getType);
				listProtect [4] = DrawBox (8, 13, 8, getType);
			}
		}
		
		private GameObject DrawBox (int getX, int getY, int getDetail, int getType)
		{
			GameObject box;
			
			// Type 1 gives brick; any other nonzero type gives stone.
			if (getType == 1) {
				box = (GameObject)Transform.Instantiate (GameData.objData.brick, Map.instance.getGrid (getX, numberOfRow - getY - 1).pos, Quaternion.identity);
			} else {
				box = (GameObject)Transform.Instantiate (GameData.objData.stone, Map.instance.getGrid (getX, numberOfRow - getY - 1).pos, Quaternion.identity);
			}
			
			box.transform.parent = bricks;
			// Registered the same way DrawMap registers bricks and stones, so the box occupies its
			// cell in the map grid.
			Map.instance.AddGrid (getX, numberOfRow - getY - 1, box);
			DetailBox (box, getDetail);
				
			return box;
		}
		
		//====================================
		// Fill the 4-block box
		//====================================
		private void DetailBox (GameObject getGameObject, int getValue)
		{
			// Values 1 to 4 keep only part 0, 1, 2 or 3; values 5 to 8 keep the pairs 0-1, 1-2,
			// 2-3 and 0-3; any other value, such as 0, keeps all four. For example, a detail of 6
			// destroys parts 0 and 3.
			GroupBox groupBox = getGameObject.GetComponent<GroupBox> ();
			
			// A group with no parts is left alone; a non-empty one needs at least four entries for
			// values 1 to 8.
			if (groupBox.listGameObject.Length > 0) {
				if (getValue == 1) {
					GameObject.Destroy (groupBox.listGameObject [1]);
					GameObject.Destroy (groupBox.listGameObject [2]);
					GameObject.Destroy (groupBox.listGameObject [3]);
				} else if (getValue == 2) {
					GameObject.Destroy (groupBox.listGameObject [0]);
					GameObject.Destroy (groupBox.listGameObject [2]);
					GameObject.Destroy (groupBox.listGameObject [3]);
				} else if (getValue == 3) {
					GameObject.Destroy (groupBox.listGameObject [0]);
					GameObject.Destroy (groupBox.listGameObject [1]);
					GameObject.Destroy (groupBox.listGameObject [3]);
				} else if (getValue == 4) {
					GameObject.Destroy (groupBox.listGameObject [0]);
					GameObject.Destroy (groupBox.listGameObject [1]);
					GameObject.Destroy (groupBox.listGameObject [2]);
				} else if (getValue == 5) {
					GameObject.Destroy (groupBox.listGameObject [2]);
					GameObject.Destroy (groupBox.listGameObject [3]);
				} else if (getValue == 6) {
					GameObject.Destroy (groupBox.listGameObject [0]);
					GameObject.Destroy (groupBox.listGameObject [3]);
				} else if (getValue == 7) {
					GameObject.Destroy (groupBox.listGameObject [0]);
					GameObject.Destroy (groupBox.listGameObject [1]);
				} else if (getValue == 8) {
					GameObject.Destroy (groupBox.listGameObject [1]);
					GameObject.Destroy (groupBox.listGameObject [2]);
				}
			}
		}
		
		public void DrawMap ()
		{
			int tmpColumnValue = 0;
			
			// Both loops skip the outer ring of rows and columns, which the border pass below
			// fills.
			for (int rowCounter = 1; rowCounter < numberOfRow-1; rowCounter++) {
				for (int columnCounter = 1; columnCounter < numberOfColumn-1; columnCounter++) {
					
					// Each map uses 13 consecutive entries of GameData.levels, so map 2, row 1
					// reads index 14; offset 0 of each block is never read here because rowCounter
					// starts at 1.
					XmlLevel tmpRowLevel = GameData.levels [(GameData.levelMap - 1) * 13 + rowCounter];
					tmpColumnValue = GetColumnValue (columnCounter, tmpRowLevel);
					
					switch (tmpColumnValue) {
					case 1:
						// The grid row is flipped: with numberOfRow of 15, data row 1 lands on
						// grid row 13.
						GameObject brick = (GameObject)Transform.Instantiate (GameData.objData.brick, Map.instance.getGrid (columnCounter, numberOfRow - rowCounter - 1).pos, Quaternion.identity);
						brick.transform.parent = bricks;
						Map.instance.AddGrid (columnCounter, numberOfRow - rowCounter - 1, brick);
						DetailBox (brick, GetColumnDetail (columnCounter, tmpRowLevel));
						break;
					case 2:
						GameObject stone = (GameObject)Transform.Instantiate (GameData.objData.stone, Map.instance.getGrid (columnCounter, numberOfRow - rowCounter - 1).pos, Quaternion.identity);
						// Stone is parented under the Tree object, unlike brick.
						stone.transform.parent = trees;
						Map.instance.AddGrid (columnCounter, numberOfRow - rowCounter - 1, stone);
						DetailBox (stone, GetColumnDetail (columnCounter, tmpRowLevel));
						break;
					case 3:
						// Trees, and snow below, are only drawn and are not added to the map grid,
						// unlike brick, stone and sea.
						GameObject tree = (GameObject)Transform.Instantiate (GameData.objData.tree, Map.instance.getGrid (columnCounter, numberOfRow - rowCounter - 1).pos, Quaternion.identity);
						tree.transform.parent = trees;
						break;
					case 4:
						GameObject sea = (GameObject)Transform.Instantiate (GameData.objData.sea, Map.instance.getGrid (columnCounter, numberOfRow - rowCounter - 1).pos, Quaternion.identity);
						sea.transform.parent = trees;
						
						// We have to add water as a grid, because bullet has to Destroy itseft as it hit water
						Map.instance.AddGrid (columnCounter, numberOfRow - rowCounter - 1, sea);
						break;
					case 5:
						GameObject snow = (GameObject)Transform.Instantiate (GameData.objData.snow, Map.instance.getGrid (columnCounter, numberOfRow - rowCounter - 1).pos, Quaternion.identity);
						snow.transform.parent = trees;
						break;
					// Value 9 spawns an enemy tank on that cell instead of a tile; values 6 to 8
					// and any other unmatched value draw nothing.
					case 9:
						GameObject enemy1 = (GameObject)Transform.Instantiate (
							GameData.objData.enemys [1], Map.instance.getGrid (columnCounter, numberOfRow - rowCounter - 1).pos, Quaternion.identity);
						
						// SETUP NEW CHARACTER
						UnityEntity unityEnemy = enemy1.GetComponent<UnityEntity> ();
						unityEnemy.entity = new AbstractTankRobot (unityEnemy, 2, true, 1);
						break;
					}
				}
			}
			
			// Draw wall arround the map
			for (int tmpY=0; tmpY<numberOfRow; tmpY++) {
				for (int tmpX=0; tmpX<numberOfColumn; tmpX++) {
					// Every cell on the outer ring gets a blank object registered in the grid,
					// closing the map on all four sides.
					if (tmpY == 0 || tmpY == numberOfRow - 1 || tmpX == 0 || tmpX == numberOfColumn-1) {
						GameObject blank = (GameObject)Transform.Instantiate (GameData.objData.blank, Map.instance.getGrid (tmpX, numberOfRow - tmpY - 1).pos, Quaternion.identity);
						blank.transform.parent = bricks;
						Map.instance.AddGrid (tmpX, numberOfRow - tmpY - 1, blank);
					}
				}
			}
		}
		
		/// <summary>
		/// Fills gridInMap with one Grid per cell, where x grows by MAP_WIDTH with the row index
		/// and y grows by MAP_HEIGHT with the column index from the origin, then lays the ground
		/// tiles.
		/// </summary>
		private void SetGridPos ()
		{
			int tmpHeightOfPhone = 15;
			int tmpWidthOfPhone = (tmpHeightOfPhone / Screen.height) * Screen.width;
			float itemWidth = GameData.gameDesign.MAP_WIDTH;
			float itemHeight = GameData.gameDesign.MAP_HEIGHT;
			Vector2 firstItemPos = new Vector2 (0, 0);
			
			for (int tmpY = 0; tmpY < numberOfRow; tmpY++) {
				for (int tmpX= 0; tmpX < numberOfColumn; tmpX++) {
					gridInMap [tmpY, tmpX] = new Grid (new Vector3 (firstItemPos.x + itemWidth * tmpY, firstItemPos.y + itemHeight * tmpX, 0), tmpY, tmpX);
				}
			}
			SetLandPos (itemWidth, itemHeight, firstItemPos);
		}
		
		// set land for map
		private void SetLandPos (float itemWidth, float itemHeight, Vector2 firstItemPos)
		{
			// Covers only interior cells at depth 5, alternating between lands[1] and lands[0];
			// the toggle carries over from the end of one row to the next instead of restarting.
			bool existFirstSprite = false;
			for (int tmpY=0; tmpY<numberOfRow; tmpY++)
				for (int tmpX=0; tmpX<numberOfColumn; tmpX++) {
					if (tmpY == 0 || tmpX == 0 || tmpY == numberOfRow - 1 || tmpX == numberOfColumn-1)
						continue;
					if (existFirstSprite) {
						GameObject land = (GameObject)Transform.Instantiate (GameData.objData.lands [0], new Vector3 (firstItemPos.x + itemWidth * tmpY, firstItemPos.y + itemHeight * tmpX, 5f), Quaternion.identity);
						land.transform.parent = GameObject.Find ("Lands").transform;
						existFirstSprite = false;
					} else {
						GameObject land = (GameObject)Transform.Instantiate (GameData.objData.lands [1], new Vector3 (firstItemPos.x + itemWidth * tmpY, firstItemPos.y + itemHeight * tmpX, 5f), Quaternion.identity);
						land.transform.parent = GameObject.Find ("Lands").transform;
						existFirstSprite = true;
					}
				}
		}
	}
}
