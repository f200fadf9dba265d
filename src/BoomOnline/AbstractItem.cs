using UnityEngine;

namespace BoomOnline
{
	public class AbstractItem : AbstractObject
	{
		protected int typeItem;
		
		protected int _propNum;
		
		protected Armature _propArmature;	// display props
		
		public string name = "*";		// use on mod AI
		
		public AbstractItem( GamePlay getGamePlay, int getX, int getY ) : base( getGamePlay )
		{			
			// Off-scene items are built with -1, -1 and skip placement. A cell with x or y of 0
			// but not both still counts as on the map.
			if( getX > 0 || getY > 0 ){	// if don't create item on scene -> getX and getY position is -1, -1 ex( in button control, Sure )
				init( getX, getY );
			}
		}
		
		/** getTypeItem is int arrya that want less size to define id */
		public void SetupItem( int getTypeItem )
		{
			typeItem = getTypeItem;
			unityEntity.thisRenderer.sprite = GameData.objData.listImgItem[ typeItem ];
		}		

		protected virtual void init( int getX , int getY )
		{
			_xN = getX;
			_yN = getY;
			
			// Any item already in the cell is disposed so the map keeps one prop per cell.
			if( map.getProp( getX, getY ) != null )
			{
				map.getProp( getX, getY ).dispose();
			}
			
			map.addProp( getX, getY, this );
			
			setNum();
			
			canDestroy = true;
			
			setProp();
		}
		
		protected virtual void setNum()
		{
			
		}

		/** setup place that is on map.propArr */
		protected void setProp()
		{
			_propArmature = new Armature();
			_propArmature.animation.gotoAndPlay("play");
		}
		
		/** เคลียสถานะ ทิ้ง */
		public override void dispose()
		{
			deletePropDisplay();
		}
		
		/** if item bonus that want to distribute by character's state */
		public virtual void changeStage( AbstractRobot getRobot )
		{
			
		}
		
		/** can eat the item */
		public bool canEated( AbstractRobot getRobot )
		{
			return canDestroy;
		}
		
		/** robot eating this item */
		public void eatProp()
		{
			// Position is set to -1, -1 after removal so later deletePropDisplay calls do not
			// clear the cell again.
			if( canDestroy )
			{
				deletePropDisplay();
				_xN = -1;
				_yN = -1;
				
			}
		}
		
		/** bomb destory this item */
		public void deleProp()
		{
			if( canDestroy )
			{
				brickExp();
				dispose();
			}
		}
		
		private void deletePropDisplay()
		{
			AbstractItem tmpItem = null;
			if( _propArmature != null ){
				_propArmature.dispose();
				_propArmature = null;
				map.deleProp( _xN, _yN );
			} else {
				// Without an armature, the cell is cleared only if it still holds this item, so
				// another prop placed there is not removed.
				if ( !Map.instance.isOutOfScene( _xN , _yN ) ) {
					tmpItem = map.getProp( _xN, _yN );
					if ( tmpItem == this ) {
						map.deleProp( _xN, _yN );
					}
				}
			}
			
			if( unityEntity != null ){
				unityEntity.Destroy();
			}
		}
		
		private void brickExp()
		{
		}
		
		// remove reference for effect such as poison
		public void removeFromMap()
		{
			canDestroy = false;
		}
		
		public void reAddToMap()
		{
			AbstractItem tmpItem = null;
			AbstractItem tmpItemDele = null;
			if( !canDestroy ){
				if( _propArmature != null ){	// brick
					canDestroy = true;
					// Rebuilds pixel position from the grid: with GRID_SIZE 40 and cell 2, 3 this
					// gives x 65, y 145.
					xPos = xN * GameData.gameDesign.GRID_SIZE - 15;
					yPos = yN * GameData.gameDesign.GRID_SIZE + 25;
					tmpItem = map.getProp( _xN, _yN );
					if ( tmpItem != null ) {
						if( tmpItem != this ){
							tmpItem.dispose();
							map.addProp( _xN, _yN, this );
						}
					} else {
						map.addProp( _xN, _yN, this );
					}
				} else {	// item on brick
					tmpItemDele = map.getProp( _xN, _yN );
					if( tmpItemDele != null ){
						tmpItemDele.deleProp();	
					}
				}
			}
		}
		
		public override Transform display {
			get{ return _propArmature.display; }
		}
	}
}
