/*
 * Builds a level's scene from table data. The constructor picks the skin from GameData.mapNum,
 * finds the Bricks and Tree parents, forces landscape and reads the row and column counts.
 * startLoadMap then lays floor tiles and reads each level row to place terrain and spawn AI
 * players, bosses and monsters through GamePlay. createBackground and createMap read
 * currentMapSkin, so InitSkinMap must run first, which the constructor ensures.
 */
using UnityEngine;

namespace BoomOnline{
	public class MapManager {
		public GamePlay parentGamePlay;
		private Transform bricks;
		private Transform trees;

		[HideInInspector]
		public int numberOfRow;
		[HideInInspector]
		public int numberOfColumn;

		private Grid[,] gridInMap;

		public MapManager(GamePlay getParentGamePlay)
		{
			parentGamePlay = getParentGamePlay;
			InitSkinMap();
			bricks = GameObject.Find ("Bricks").transform;
			trees  = GameObject.Find ("Tree").transform;
			Screen.orientation = ScreenOrientation.Landscape;
			numberOfRow = GameData.gameDesign.numberRow;
			numberOfColumn = GameData.gameDesign.numberColoumn;
		}

		public void startLoadMap()
		{
			createBackground();
			createMap();
		}

		public void InitSkinMap(){
			// Index into listMapBrick: maps 1-3 and 9-11 use 2, 4-7 use 1, 8 and 16 use 3, 12-15
			// use 4, and any other number keeps 0.
			var indexTheme = 0;
			if(1<= GameData.mapNum && GameData.mapNum <=3){
				indexTheme = 2;
			}else if(4<= GameData.mapNum && GameData.mapNum <=7){
				indexTheme = 1;
			}else if(8== GameData.mapNum){
				indexTheme = 3;
			}else if(9<= GameData.mapNum && GameData.mapNum <=11){
				indexTheme = 2;
			}else if(12<= GameData.mapNum && GameData.mapNum <=15){
				indexTheme = 4;
			}else if(16== GameData.mapNum){
				indexTheme = 3;
			}
			GameData.objData.currentMapSkin = GameData.objData.listMapBrick[indexTheme];
		}
		// **************
		void SetGridPos(){
		}
		
		private void createBackground()
		{
			Vector2 Vo = new Vector2(0 ,0);
			float x = 1;
			float y = 1;
			var isHorizontal = false;
			// Border rows and columns are skipped, and tiles go at world (i, j, 5) with the row
			// counter on x. One flag alternates the two land prefabs across all tiles, starting
			// with lands[1]. An odd interior count per row, such as 11, starts each row on the
			// other prefab and forms a checkerboard; an even count repeats the same start on every
			// row.
			for (var i = 0; i < this.numberOfRow; i++) {
				for (var j = 0; j < this.numberOfColumn; j++) {
					if(i == 0 || j == 0 || i == this.numberOfRow-1 || j == this.numberOfColumn-1){
						continue;
					}
					if(isHorizontal){
						var land = Object.Instantiate(GameData.objData.currentMapSkin.lands[0], new Vector3(Vo.x + x*i, Vo.y + y*j, 5), GameData.objData.currentMapSkin.lands[0].transform.rotation) as GameObject;
						land.transform.parent = GameObject.Find("Lands").transform;
						isHorizontal = false;
					}else{
						var land = Object.Instantiate(GameData.objData.currentMapSkin.lands[1], new Vector3(Vo.x + x*i, Vo.y + y*j, 5), GameData.objData.currentMapSkin.lands[1].transform.rotation) as GameObject;
						land.transform.parent = GameObject.Find("Lands").transform;
						isHorizontal = true;
					}
				}
			}
		}
		
		public void createMap()
		{
			var typeBrick = 0;
			XmlLevel levelInfor;
			for (var i = 0; i < this.numberOfRow; i++) {
				for (var j = 0; j < this.numberOfColumn; j++) {
					// Each map owns 13 consecutive level rows after a one-row offset, so mapNum 2,
					// row 0 reads GameData.levels[14]. Level row i becomes grid y = numberOfRow -
					// i - 1, putting the first row at the top, and column j is grid x.
					levelInfor = GameData.levels[(GameData.mapNum -1)*13 + i+1];
					typeBrick = GetColumnValue(j,levelInfor);
					// Codes below 100 are terrain; codes with no case, including 0, place nothing.
					if (typeBrick < 100) {
						switch (typeBrick) {
							//Hinh Gach
							case 1:						
								var brick = Object.Instantiate(GameData.objData.currentMapSkin.bricks[0], Map.instance.getGrid(j, this.numberOfRow - i-1).pos, Quaternion.identity) as GameObject;
								brick.transform.parent = bricks;
								var box1 = new Box(GameData.gamePlay, j, this.numberOfRow - i - 1, false, brick);
								break;
							//Hinh cay
							case 2:								
								var tree = Object.Instantiate(GameData.objData.currentMapSkin.tree, Map.instance.getGrid(j, this.numberOfRow - i -1).pos, Quaternion.identity) as GameObject;
								tree.transform.parent = trees;
								var box2 = new Box(GameData.gamePlay, j, this.numberOfRow - i - 1, true, tree);
								break;
							//Hinh goc
							case 3:									
								var corner = Object.Instantiate(GameData.objData.currentMapSkin.bricks[1], Map.instance.getGrid(j, this.numberOfRow - i - 1).pos, Quaternion.identity) as GameObject;
								corner.transform.parent = bricks;
								var box3 = new Box(GameData.gamePlay, j, this.numberOfRow - i - 1, false, corner);
								break;
							//hinh tim
							case 4:
								// Code 4 spawns only the centre prefab and creates no Box.
								var center = Object.Instantiate(GameData.objData.currentMapSkin.center, Map.instance.getGrid(j, this.numberOfRow - i-1).pos, Quaternion.identity) as GameObject;
								center.transform.parent = bricks;
								break;
							case 5:						
								var brick1 = Object.Instantiate(GameData.objData.currentMapSkin.bricks[2], Map.instance.getGrid(j, this.numberOfRow - i-1).pos, Quaternion.identity) as GameObject;
								brick1.transform.parent = bricks;
								var box4 = new Box(GameData.gamePlay, j, this.numberOfRow - i - 1, false, brick1);
								break;
						}
					} else if (typeBrick < 200) {
						// Codes 100-199 spawn by code minus 100: under 6 gives an AI player reset
						// to 4 hp, 6-9 a boss, and 10-99 a monster, so 107 calls createBoss with
						// 7. Codes of 200 and up are ignored.
						typeBrick -= 100;
						if (typeBrick < 6) {
							var player = GameData.gamePlay.createAIPlayer(j,this.numberOfRow - i -1,typeBrick );
							player.robot.hp = 4;
							player.robot.maxHP = 4;
						} else if (typeBrick < 10) {
							GameData.gamePlay.createBoss(j,this.numberOfRow - i -1,typeBrick);
						} else {
							GameData.gamePlay.createMonster(j, this.numberOfRow - i -1,typeBrick);
						}
					}
				}
			}
		}
		// **************
		void SetTreePos(){
			// Scans interior cells except (1,1) and gives each empty one a 1-in-5 chance of a tree
			// with a BoxCollider2D, since Random.Range(0,5) returns 0 to 4.
			for (int i = 1; i < numberOfRow-1; i++) {
				for (int j = 1; j < numberOfColumn-1; j++) {
					if(i == 1 && j == 1){
						continue;
					}

					if(Map.instance.isEmpty(i,j) && Random.Range(0,5) == 0){
						GameObject go = Object.Instantiate(GameData.objData.currentMapSkin.tree, gridInMap[i, j].pos, GameData.objData.currentMapSkin.tree.transform.rotation) as GameObject;
						go.transform.parent = GameObject.Find("Tree").transform;
						go.AddComponent<BoxCollider2D>();
						Map.instance.AddGrid(i,j,go);
					}
				}
			}
		}
		
		public int MaxMap(){
			return GameData.gameDesign.maxMap;
		}

		/// <summary>
		/// Column 0 reads c01 up to column 12 reading c13; any other column returns 0, which
		/// createMap treats as empty.
		/// </summary>
		public int GetColumnValue(int getColoumn, XmlLevel getRowLevel){
			switch (getColoumn) {
			case 0:
				return getRowLevel.c01;
			case 1:
				return getRowLevel.c02;
			case 2:
				return getRowLevel.c03;
			case 3:
				return getRowLevel.c04;
			case 4:
				return getRowLevel.c05;
			case 5:
				return getRowLevel.c06;
			case 6:
				return getRowLevel.c07;
			case 7:
				return getRowLevel.c08;
			case 8:
				return getRowLevel.c09;
			case 9:
				return getRowLevel.c10;
			case 10:
				return getRowLevel.c11;
			case 11:
				return getRowLevel.c12;
			case 12:
				return getRowLevel.c13;
			default:
				return 0;
			}
			
		}
	}

}
