/*
 * Holds the play grid as two parallel jagged arrays indexed [x][y]. mapArr holds Grid cells
 * carrying bombs, boxes, props, platforms, robots and per-cell values; nodes holds block flags,
 * cost multipliers and walk directions. Most methods forward to one Grid by index with no bounds
 * check, so out-of-range indices throw; only isOutOfScene, the three isEmpty checks and addBomb's
 * blast walk test bounds. Changes to occupancy keep the arrays in step: adding a box or bomb
 * blocks the node, removing one unblocks it when the cell is empty, and bombs and fire raise node
 * costs.
 */
using UnityEngine;
using System.Collections.Generic;

namespace BoomOnline {
	public class Map {
		/// <summary>
		/// Set by each constructor, so the latest Map wins; MapManager reaches the grid through it.
		/// </summary>
		public static Map  instance;

		public Object bg;		
		public Grid[][] mapArr;
		public Node[][] nodes;
		public GamePlay gamePlay;

		private int mapWid;		//x
		private int mapHei;		//y
		/// <summary>
		/// Node cost given to cells inside a placed bomb's blast lines; setFire uses 100 for
		/// burning cells and 1 once cleared.
		/// </summary>
		private int FIRE_COST = 50;

		/// <summary>
		/// gamePlay is assigned before init because every Grid is constructed with it.
		/// </summary>
		public Map(GamePlay getGamePlay){
			instance = this;
			gamePlay = getGamePlay;
			this.init();
		}
		
		/// <summary>
		/// Only writes the indices back onto the Grid already at that cell; no Grid or node is
		/// created.
		/// </summary>
		public void AddGrid(int indexX,int indexY,GameObject getGrid) {
			mapArr[indexX][indexY].x = indexX;
			mapArr[indexX][indexY].y = indexY;
		}
		
		public Grid OnGrid(Vector2 pos ){
			// Rounds each coordinate with no division by GRID_SIZE, so (2.4, 3.6) gives
			// mapArr[2][4]; positions off the map throw.
			int gridX = Mathf.RoundToInt(pos.x);
			int gridY = Mathf.RoundToInt(pos.y);
			return mapArr[gridX][gridY];
		}
		
		/// <summary>
		/// Neighbour lookups: up is y + 1 and down is y - 1. None checks bounds, so asking past an
		/// edge throws.
		/// </summary>
		public Grid GetGridLeft(Grid getGrid){
			return mapArr[getGrid.x - 1][getGrid.y];
		}
		public Grid GetGridRight(Grid getGrid){
			return mapArr[getGrid.x + 1][getGrid.y];
		}
		public Grid GetGridUp(Grid getGrid){
			return mapArr[getGrid.x][getGrid.y + 1];
		}
		public Grid GetGridDown(Grid getGrid){
			return mapArr[getGrid.x][getGrid.y - 1];
		}
		
		public bool isOutOfScene(int getX,int getY){
			// Reads the design sizes directly rather than the cached mapWid and mapHei; true means
			// outside.
			if(getX < 0 || getY < 0 || getX >= GameData.gameDesign.MAP_WIDTH  || getY >=  GameData.gameDesign.MAP_HEIGHT){
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Matches by coordinates, not by reference, with a linear scan; an empty list gives false.
		/// </summary>
		public bool containsPos( List<Point> getListCheckPos, Point getPos ){
			foreach( Point pos in getListCheckPos){
				if( getPos.x == pos.x && getPos.y == pos.y){
					return true;
				}
			}
			return false;
		}
		
		public bool containsPos(List<ValuePoint> getListCheckPos, Point getPos ) {
			foreach( ValuePoint pos in getListCheckPos){
				if( getPos.x == pos.x && getPos.y == pos.y){
					return true;
				}
			}
			return false;
		}
		
		public void registNode(bool[][] getAccArray,int getX,int getY) {
			// Allocates a column on first use with MAP_HEIGHT entries. The outer array must
			// already have at least getX + 1 slots.
			if( getAccArray[getX] == null ){
				getAccArray[getX] = new bool[GameData.gameDesign.MAP_HEIGHT];
			}
			getAccArray[getX][getY] = true;
		}
		
		/// <summary>
		/// Fills every cell: Grid (i, j) gets world position (i * GRID_SIZE, j * GRID_SIZE, 0), and
		/// its node starts unblocked.
		/// </summary>
		private void init(){
			int j = 0;
			Grid grid = null;
			this.mapWid = GameData.gameDesign.MAP_WIDTH;
			this.mapHei = GameData.gameDesign.MAP_HEIGHT;
			
			this.mapArr = new Grid[GameData.gameDesign.MAP_WIDTH][];
			this.nodes = new Node[GameData.gameDesign.MAP_WIDTH][];
			
			for(int i = 0; i < this.mapWid; i ++){
				this.mapArr[i] = new Grid[ GameData.gameDesign.MAP_HEIGHT ];
				this.nodes[i] = new Node[ GameData.gameDesign.MAP_HEIGHT ];
				
				for(j = 0; j < this.mapHei; j++){
					grid = new Grid(this.gamePlay,i,j,new Vector3((i * GameData.gameDesign.GRID_SIZE),( j * GameData.gameDesign.GRID_SIZE),0));
					this.mapArr[i][j] = grid;
					this.nodes[i][j] = new Node(i, j , false);
				}
			}			
		}
		
		/// <summary>
		/// Any non-spike bomb is stopped; a spike bomb is stopped only by a box whose canDestroy is
		/// false.
		/// </summary>
		public bool isBombCanNotPass(bool getIsSpikeBomb, int getX, int getY ){
			if(!getIsSpikeBomb){
				return true;
			}
			if( mapArr[getX][getY].box != null && !mapArr[getX][getY].box.canDestroy){
				return true;
			}
			return false;
		}
		
		public bool isEmptyWithouIgnoreSpecial(int getX, int getY, bool getIsMovingBomb, bool getIsMovingWall){
			bool isEmpty = false;
			// Coordinates outside the map count as not empty, so callers can probe past an edge
			// without their own check.
			if( getX < 0 || getX > this.mapWid - 1 || getY < 0 || getY > this.mapHei - 1 ){
				isEmpty = false ;
			}else{
				isEmpty = mapArr[getX][getY].isEmptyWithoutIgnoreSpecial(getIsMovingBomb, getIsMovingWall);
			}
			return isEmpty;
		}
		
		public bool isEmptyWithouIgnore(int getX, int getY){
			 bool isEmpty = false;
			if( getX < 0 || getX > this.mapWid - 1 || getY < 0 || getY > this.mapHei - 1 ){
				isEmpty = false ;
			}else{
				isEmpty = mapArr[getX][getY].isEmptyWithoutIgnore;
			}
			return isEmpty;
		}
		
		public bool isEmpty(int getX, int getY){
			bool isEmpty = false;
			if( getX < 0 || getX > this.mapWid - 1 || getY < 0 || getY > this.mapHei - 1 ){
				isEmpty = false ;
			}else{
				isEmpty = mapArr[getX][getY].isEmpty;
			}
			return isEmpty;
		}
		
		/// <summary>
		/// Candidates are the rectangle starting at (getX, getY) spanning getAddX by getAddY cells,
		/// minus every cell in column x or row y, since both inequalities must hold. For example, a
		/// 3 by 3 area at (0, 0) with x = 1 and y = 1 leaves (0,0), (0,2), (2,0) and (2,2).
		/// </summary>
		public List<Vector2> getExistPositionInArea(int getNumberExistPosition, int getX, int getY, int getAddX, int getAddY, int x, int y ){
			int j = 0;
			int index = 0;
			List<Vector2> arr = new List<Vector2>();
			for(int i = getX; i < getX + getAddX; i++){
				for ( j = getY; j < getY + getAddY; j++) {
					if ( i != x && j != y) {
						arr.Add( new Vector2(i, j) );
					}
					
				}
			}
			List<Vector2> listReturnPos = new List<Vector2>();
			// Draws random candidates without replacement until enough are taken or none remain,
			// so fewer than requested can come back.
			while (listReturnPos.Count < getNumberExistPosition && arr.Count > 0) {
				index = Mathf.FloorToInt(Random.value * arr.Count);
				listReturnPos.Add(new Vector2(arr[index][0],arr[index][1]));
				arr.RemoveAt(index);
			}
			return listReturnPos;
		}
		
		public List<Vector2> getExistPosition(int getNumberExistPosition){
			int j = 0;
			int index = 0;
			List<Vector2> arr = new List<Vector2>();
			// Candidates skip index 0 on both axes and stop before numberColoumn and numberRow; no
			// occupancy test is made.
			for (int i = 1; i < GameData.gameDesign.numberColoumn; i++) {
				for ( j = 1; j < GameData.gameDesign.numberRow; j++) {
					arr.Add( new Vector2(i, j) );
				}
			}
			List<Vector2> listReturn = new List<Vector2>();
			while (listReturn.Count < getNumberExistPosition && arr.Count > 0) {
				index = Mathf.FloorToInt(Random.value * arr.Count);
				listReturn.Add(new Vector2(arr[index].x,arr[index].y));
				arr.RemoveAt(index);
			}
			return listReturn;
		}
		
		public List<Vector2> getRandomPropPosition( int getNumProp ){
			int j = 0;
			int index = 0;
			List<Vector2> arr = new List<Vector2>();
			for (int i = 1; i < GameData.gameDesign.numberColoumn; i++) {
				for ( j = 1; j < GameData.gameDesign.numberRow; j++) {
					if( !isBlock(i, j) && !isBelt(i, j) && !isRebound( i,j ) && getProp( i,j ) == null){
						// A cell must also hold no robot; the sampling below works as in
						// getExistPosition.
						if (getRobot(i, j).Count == 0) {
							arr.Add( new Vector2(i, j) );
						}
					}
				}
			}
			List<Vector2> listReturn = new List<Vector2>();
			while (listReturn.Count < getNumProp && arr.Count > 0) {
				index = Mathf.FloorToInt(Random.value * arr.Count);
				listReturn.Add(new Vector2(arr[index].x,arr[index].y));
				arr.RemoveAt(index);
			}
			return listReturn;
		}
		
		/// <summary>
		/// Node setters write straight into nodes with no bounds check.
		/// </summary>
		public void setNodeDirection(int getX, int getY, string getWalkDirection){
			nodes[getX][getY].walkDirection = getWalkDirection;
		}
		
		public void blockNode(int getX, int getY, bool getIsBlock){
			nodes[getX][getY].isBlock = getIsBlock;
		}
		
		public void setNodeCost(int getX, int getY, int getCostMultiplier){
			nodes[getX][getY].costMultiplier = getCostMultiplier;
		}
		
		public void setIgnore(int getX, int getY, bool getIsIgnored) {
			mapArr[getX][getY].isIgnored = getIsIgnored;
		}
		
		public bool isRebound(int getX, int getY  ){
			return true;
		}
		
		public bool isHandTouch(int getX, int getY ){
			return mapArr[getX][getY].isHandTouch;
		}
		
		public bool isBelt(int getX, int getY  ){
			return false;
		}
		
		public bool isBlock(int getX, int getY ) {
			return mapArr[getX][getY].isBlock;
		}
		
		/// <summary>
		/// Places the bomb and blocks its node, then walks up to bombPow cells in each direction,
		/// giving every non-box cell FIRE_COST and stopping a direction at its first box, which
		/// keeps its own cost. For example, bombPow 2 at (5,5) with a box at (4,5) costs (6,5),
		/// (7,5), (5,6), (5,7), (5,4) and (5,3), but nothing to the left.
		/// </summary>
		public void addBomb( int getX, int getY, Bomb getBomb ){
			int up = 0;
			mapArr[getX][getY].addBomb(getBomb);
			blockNode(getX, getY, true);	// bomb
			
			int powBomb = getBomb.bombPow;
			bool isLeftFree = true;
			bool isRightFree = true;
			bool isDownFree = true;
			bool isUpFree = true;
			int i = getX;
			int j = getY;
			// Each direction has its own flag so it can stop independently, and bounds are tested
			// per step, so a direction simply ends at the map edge.
			for ( up = 1; up <= powBomb; up++) {
				if( i - up > -1 && isLeftFree){
					if( getItem(i - up,j) is Box ){
						isLeftFree = false;
					}else{
						setNodeCost(i-up, j, FIRE_COST);
					}
				}
				if( i + up < GameData.gameDesign.MAP_WIDTH && isRightFree){
					if(getItem(i + up,j) is Box){
						isRightFree = false;
					}else{
						setNodeCost(i+up, j, FIRE_COST);
					}
				}
				if( j + up < GameData.gameDesign.MAP_HEIGHT && isUpFree){
					if(getItem(i,j + up) is Box){
						isUpFree = false;
					}else{
						setNodeCost(i, j+up, FIRE_COST);
					}
				}
				if( j - up > -1 && isDownFree){
					if(getItem(i,j - up) is Box){
						isDownFree = false;
					}else{
						setNodeCost(i, j-up,FIRE_COST);
					}
				}
			}
		}

		public List<Bomb> getBomb( int getX, int getY ){
			return mapArr[getX][getY].bombArr;
		}
		
		/// <summary>
		/// The node is unblocked only if the cell passes isEmptyWithouIgnore after removal, so
		/// anything else that check counts keeps it blocked. Blast costs set by addBomb are left as
		/// they are.
		/// </summary>
		public void deleBomb( int getX, int getY, Bomb getBomb ){
			mapArr[getX][getY].delBomb(getBomb);
			if( isEmptyWithouIgnore(getX, getY) ){
				blockNode(getX, getY, false);
			}
		}
		
		/// <summary>
		/// Overwrites the node cost, so a cell that addBomb set to FIRE_COST becomes 100 while
		/// burning and 1 afterwards.
		/// </summary>
		public void setFire( int getX, int getY , bool getFire) {
			mapArr[getX][getY].fire = getFire;
			if( getFire ){
				setNodeCost(getX, getY, 100);
			}else{
				 setNodeCost(getX, getY, 1);
			}
		}
		
		public bool getFire( int getX, int getY ){
			return mapArr[getX][getY].fire;
		}
		
		public AbstractObject getItem( int getX, int getY ){
			return mapArr[getX][getY].item;
		}
		
		/// <summary>
		/// Boxes go to the box slot and block the node. An AbstractItem goes to prop without
		/// changing currentItemsNum, unlike addProp. Any other AbstractObject is only positioned.
		/// </summary>
		public void addItem( AbstractObject getItem, int getX, int getY) {
			Grid grid = mapArr[getX][getY];
			if( getItem is Box ){
				grid.box = (Box)getItem;
				blockNode(getX, getY, true );
			}else if( getItem is AbstractItem ){
				grid.prop = (AbstractItem)getItem;
			}
			// Position is in world units: cell (3, 2) becomes (3 * GRID_SIZE, 2 * GRID_SIZE).
			getItem.xPos = getX * GameData.gameDesign.GRID_SIZE;
			getItem.yPos = getY * GameData.gameDesign.GRID_SIZE;
		}
		
		public void deleteItem(int getX, int getY) {
			mapArr[ getX ][ getY ].deleItem();
		}
		
		//********************************************//
		public AbstractItem getProp( int getX, int getY ){
			return mapArr[getX][getY].prop;
		}
		
		public  void deleProp( int getX, int getY ){
			// The count drops only when a prop is present, so deleting an empty cell leaves it
			// unchanged.
			if (mapArr[getX][getY].prop != null) {	
				gamePlay.currentItemsNum--;
				mapArr[getX][getY].deleProp();
			}
		}
		
		public void addProp( int getX, int getY, AbstractItem getItem ){
			// Increments on every call; deleProp is the matching decrement.
			gamePlay.currentItemsNum ++;
			mapArr[getX][getY].prop = getItem;
		}
		
		//*************************************************//
		public void addBox( Box getBox, int getX, int getY ){
			// Unlike addItem, this leaves the box's xPos and yPos untouched.
			mapArr[getX][getY].box = getBox;
			blockNode(getX, getY, true);
		}
		
		public void deleBox( int getX, int getY ){
			mapArr[getX][getY].box = null;
			// Mirrors deleBomb: the node unblocks only if the cell is otherwise empty.
			if( isEmptyWithouIgnore(getX, getY)){
				blockNode(getX, getY, false);
			}
		}
		
		public  Box getBox( int getX, int getY ){
			return mapArr[getX][getY].box;
		}
		
		//*************************************************//
		public void addPlatForm( AbstractPlatform getPlatform, int getX, int getY ){
			// The platform is stored on the cell before postAdd runs with this map.
			mapArr[ getX ][ getY ].platform = getPlatform;
			getPlatform.postAdd(this);
		}
		
		public void removePlatForm( AbstractPlatform getPlatform, int getX, int getY ){
			Grid grid = mapArr[getX][getY];
			// Only the platform currently on the cell is removed; any other instance leaves the
			// cell as is and skips postRemove.
			if( mapArr[ getX ][ getY ].platform == getPlatform ){
				grid.platform = null;
				getPlatform.postRemove(this);
			}
		}
		
		public  AbstractPlatform getPlatForm( int getX, int getY ){
			return mapArr[getX][getY].platform;
		}
		
		//*************************************************//
		public GameObject getIgnorePlatform( int getX, int getY ){
			return mapArr[getX][getY].ignorePlatform;
		}
		
		public void setIgnorePlatform( int getX, int getY, GameObject getGameObject ){
			mapArr[getX][getY].ignorePlatform = getGameObject;
		}
		
		//*************************************************//
		public  void setResistance( int getX, int getY,  float getResistance){
			mapArr[getX][getY].resistance = getResistance;
		}
		
		public  float getResistance( int getX, int getY ){
			return mapArr[getX][getY].resistance;
		}
		
		//*************************************************//
		public  float getNull( int getX, int getY ){
			return mapArr[getX][getY].allNull;
		}
		
		public  void setNull( int getX, int getY, float getAllNull){
			mapArr[getX][getY].allNull = getAllNull;
		}
		
		//*************************************************//
		public  float getFixedBox( int getX, int getY ){
			return mapArr[getX][getY].fixedBox;
		}
		
		public  int getFixedBoxMc( int getX, int getY ){
			return mapArr[getX][getY].fixedBoxMc;
		}
		
		public  void setFixedBox( int getX, int getY,  float getFixedBox){
			mapArr[getX][getY].fixedBox = getFixedBox;
		}
		
		public void setFixedBoxMc( int getX, int getY,  int getFixedBoxMc){
			mapArr[getX][getY].fixedBoxMc = getFixedBoxMc;
		}
		
		//*************************************************//
		public  float getUnfixedBox( int getX, int getY ){
			return mapArr[getX][getY].unfixedBox;
		}
		
		public  void setUnfixedBox( int getX, int getY,  float getUnfixedBox){
			mapArr[getX][getY].unfixedBox = getUnfixedBox;
		}
		
		//*************************************************//
		//other
		public  float getOther( int getX, int getY ){
			return mapArr[getX][getY].other;
		}
		
		public  void setOther( int getX, int getY,  float getOther){
			mapArr[getX][getY].other = getOther;
		}
		
		//*************************************************//
		//robot
		public  void setRobot( int getX, int getY,  AbstractRobot getRobot){
			mapArr[getX][getY].setRobot(getRobot);
		}
		
		public  List<AbstractRobot> getRobot( int getX, int getY ){
			return mapArr[getX][getY].robots;
		}
		
		public  void deleRobot( int getX, int getY,  AbstractRobot getRobot){
			mapArr[getX][getY].deleRobot(getRobot);
		}
		
		public  List<AbstractMonster> getMonster( int getX, int getY){
			return mapArr[getX][getY].monsters;
		}
		
		//*************************************************//
		
		public  int getArea( int getX, int getY ){
			return mapArr[getX][getY].area;
		}
		
		public void setArea( int getX, int getY, int getAreaMap ) {
			mapArr[getX][getY].area = getAreaMap;
		}
		
		public Grid getGrid( int getX, int getY ){
			return mapArr[getX][getY];
		}
		
		/// <summary>
		/// Disposes every Grid and nulls both arrays' entries while the outer arrays remain, so
		/// afterwards getGrid returns null and accessors that touch a cell throw.
		/// </summary>
		public void dispose() {
			int j = 0;
			Grid grid = null;
			for ( int i = 0; i < this.mapWid; i++ ) {
				 j = 0;
				 for ( ; j < this.mapHei; j++ ) {
					grid =  this.mapArr[i][j];
					grid.dispose();
					this.mapArr[i][j] = null;
					this.nodes[i][j] = null;
				}
			}
		}
	}
}
