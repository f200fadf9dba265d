/*
 * Drives a robot along a tile grid by setting its Rigidbody2D velocity to the robot's speed in one
 * of four directions. When a turn changes axis, it first snaps the robot's other coordinate onto a
 * lane so that it fits between tiles. The public direction methods rotate tank robots and then
 * pass the requested direction to CheckMove, which compares it with the stored move to decide
 * whether snapping is needed. The move field is the shared state: it starts as Down, is updated on
 * every turn CheckMove handles, and MoveReverse reads it to pick the opposite direction.
 */
using UnityEngine;

namespace BattleTank
{
	public class HitMove
	{
		private AbstractRobot parentCharacter;
		private Transform thisTransform;
		private Rigidbody2D thisRigibody;
		private Vector2 targetPos;
		
		private int leftAnim;
		private int rightAnim;
		private int upAnim;
		private int downAnim;
		
		/// <summary>
		/// Current heading that CheckMove branches on. Because it starts at Down, the first Left or
		/// Right request snaps y, while the first Up or Down only sets velocity.
		/// </summary>
		public Move move = Move.Down;
		
		public HitMove ( AbstractRobot getParentCharacter )
		{
			parentCharacter = getParentCharacter;
			thisTransform = parentCharacter.unityEntity.thisTransform;
			thisRigibody = parentCharacter.unityEntity.thisRigidbody;
			move = Move.Down;
			targetPos = thisTransform.position;
			
			leftAnim = Animator.StringToHash ( "left" );
			rightAnim = Animator.StringToHash ( "right" );
			upAnim = Animator.StringToHash ( "up" );
			downAnim = Animator.StringToHash ( "down" );
		}

		//Kiểm tra trạng thái đi lại của đối tương: trái, phải, lên, xuống
		//Chuẩn hóa vị trí của xe trên grid
		private void CheckMove ( Move getNextMove )
		{
			// Turns and reversals on the same axis only swap the velocity. A perpendicular turn
			// first shifts the cross coordinate, using moveGrid (the tile straight ahead) and
			// sideGrid (the diagonal tile ahead, on the side the robot leans toward).
			Grid moveGrid = null;
			Grid sideGrid = null;
			Grid playerOnGrid = parentCharacter.playerOnGrid;
			// Snap step in world units: the fallback lane is the tile centre plus a whole number
			// of half steps.
			float scaleDefault = 0.5f;
			bool isBossArea = false;
			// Tiles with x from 6 to 8 and y up to 2 count as the boss area. There the two
			// tile-based snaps are skipped and only the half-step rounding applies.
			if ( playerOnGrid.x >= 6 && playerOnGrid.x <= 8 && playerOnGrid.y <= 2 ) {
				isBossArea = true;
			}
			//Di chuyển theo chiều ngang
			if ( move == Move.Left || move == Move.Right ) {
				if ( getNextMove == Move.Left ) {
					move = Move.Left;
					thisRigibody.velocity = Vector2.right * - 1 * parentCharacter.speed;
				} else if ( getNextMove == Move.Right ) {
					move = Move.Right;
					thisRigibody.velocity = Vector2.right * parentCharacter.speed;
				} else if ( getNextMove == Move.Up ) {
					/*
                	* Kiểm tra va chạm để chuẩn hóa:
                	*    MoveGrid: Kiếm tra grid phía trên griđ hiện tại
                	*    sideGrid: kiểm tra grid canh bên grid hiện tại
                	* */
					moveGrid = Map.instance.GetGridUp ( parentCharacter.playerOnGrid );
					// Offset of the robot from the centre of its current tile along the axis being
					// left. Its sign picks the side tile, and exactly 0 counts as the left side.
					float deviation = thisTransform.position.x - parentCharacter.playerOnGrid.pos.x; 
					// Example: centre x 3.0 and robot at 3.3 give a deviation of 0.3, which is 0.6
					// half steps and rounds to 1, so the fallback x is 3.5. Mathf.RoundToInt sends
					// .5 to the even integer, so a deviation of 0.25 rounds to 0.
					int position = Mathf.RoundToInt ( deviation / scaleDefault );

					if ( deviation > 0 ) {
						sideGrid = Map.instance.GetGridRight ( parentCharacter.playerOnGrid );
						sideGrid = Map.instance.GetGridUp ( sideGrid );
					} else {
						sideGrid = Map.instance.GetGridLeft ( parentCharacter.playerOnGrid );
						sideGrid = Map.instance.GetGridUp ( sideGrid );
					}
					// If the diagonal is blocked but straight ahead is open, the robot centres on
					// its current tile so it clears the corner. If only the diagonal is open, it
					// slides onto the side tile's lane. Otherwise (both open, both blocked, or
					// boss area) it takes the half-step lane.
					if ( ! isBossArea && ! sideGrid.isEmptyWithoutIgnore && moveGrid.isEmptyWithoutIgnore ) {
						thisTransform.position = new Vector3 ( parentCharacter.playerOnGrid.pos.x, thisTransform.position.y, thisTransform.position.z );
					} else if ( ! isBossArea && sideGrid.isEmptyWithoutIgnore && ! moveGrid.isEmptyWithoutIgnore ) {
						thisTransform.position = new Vector3 ( sideGrid.pos.x, thisTransform.position.y, thisTransform.position.z );
					} else {
						thisTransform.position = new Vector3 ( parentCharacter.playerOnGrid.pos.x + position * scaleDefault, thisTransform.position.y, thisTransform.position.z );
					}	
					move = Move.Up;
					thisRigibody.velocity = Vector2.up * parentCharacter.speed;
					
				} else if ( getNextMove == Move.Down ) {
					/*
                	* Kiểm tra va chạm để chuẩn hóa:
                	*    MoveGrid: Kiếm tra grid phía dưới griđ hiện tại
                	*    sideGrid: kiểm tra grid canh bên grid hiện tại
                	* */
					moveGrid = Map.instance.GetGridDown ( parentCharacter.playerOnGrid );
					// Mirrors the Up case, using the tiles below instead of above.
					float deviation = thisTransform.position.x - parentCharacter.playerOnGrid.pos.x; 
					int position = Mathf.RoundToInt ( deviation / scaleDefault );
						
					if ( deviation > 0 ) {
						sideGrid = Map.instance.GetGridRight ( parentCharacter.playerOnGrid );
						sideGrid = Map.instance.GetGridDown ( sideGrid );
					} else {
						sideGrid = Map.instance.GetGridLeft ( parentCharacter.playerOnGrid );
						sideGrid = Map.instance.GetGridDown ( sideGrid );
					}
						
					if ( ! isBossArea && ! sideGrid.isEmptyWithoutIgnore && moveGrid.isEmptyWithoutIgnore ) {
						thisTransform.position = new Vector3 ( parentCharacter.playerOnGrid.pos.x, thisTransform.position.y, thisTransform.position.z );
					} else if ( ! isBossArea && sideGrid.isEmptyWithoutIgnore && ! moveGrid.isEmptyWithoutIgnore ) {
						thisTransform.position = new Vector3 ( sideGrid.pos.x, thisTransform.position.y, thisTransform.position.z );
					} else {
						thisTransform.position = new Vector3 ( parentCharacter.playerOnGrid.pos.x + position * scaleDefault, thisTransform.position.y, thisTransform.position.z );
					}
					
					move = Move.Down;
					thisRigibody.velocity = Vector2.up * -1 * parentCharacter.speed;
				}	
			} else if ( move == Move.Up || move == Move.Down ) {
				//Di chuyển theo chiều dọc
				if ( getNextMove == Move.Left ) {					
					/*
                	* Kiểm tra va chạm để chuẩn hóa:
                	*    MoveGrid: Kiếm tra grid phía trái griđ hiện tại
                	*    sideGrid: kiểm tra grid canh bên grid hiện tại
                	* */
					moveGrid = Map.instance.GetGridLeft ( parentCharacter.playerOnGrid );
					// Vertical-to-horizontal turn: the same three rules applied to y. A deviation
					// above 0 chooses the tile above, and 0 or less chooses the tile below.
					float deviation = thisTransform.position.y - parentCharacter.playerOnGrid.pos.y; 
					int position = Mathf.RoundToInt ( deviation / scaleDefault );
					/*
                	 * Xác đinh grid thông thoáng
                	 */
					if ( deviation > 0 ) {
						sideGrid = Map.instance.GetGridUp ( parentCharacter.playerOnGrid );
						sideGrid = Map.instance.GetGridLeft ( sideGrid );
					} else {
						sideGrid = Map.instance.GetGridDown ( parentCharacter.playerOnGrid );
						sideGrid = Map.instance.GetGridLeft ( sideGrid );
					}
						
					if ( ! isBossArea && ! sideGrid.isEmptyWithoutIgnore && moveGrid.isEmptyWithoutIgnore ) {
						thisTransform.position = new Vector3 ( thisTransform.position.x, parentCharacter.playerOnGrid.pos.y, thisTransform.position.z );
					} else if ( ! isBossArea && sideGrid.isEmptyWithoutIgnore && ! moveGrid.isEmptyWithoutIgnore ) {
						thisTransform.position = new Vector3 ( thisTransform.position.x, sideGrid.pos.y, thisTransform.position.z );
					} else {
						thisTransform.position = new Vector3 ( thisTransform.position.x, parentCharacter.playerOnGrid.pos.y + position * scaleDefault, thisTransform.position.z );
					}
					move = Move.Left;
					thisRigibody.velocity = Vector2.right * - 1 * parentCharacter.speed;
				} else if ( getNextMove == Move.Right ) {
					/*
                	* Kiểm tra va chạm để chuẩn hóa:
                	*    MoveGrid: Kiếm tra grid phía phải griđ hiện tại
                	*    sideGrid: kiểm tra grid canh bên grid hiện tại
                	* */
					moveGrid = Map.instance.GetGridRight ( parentCharacter.playerOnGrid );
					float deviation = thisTransform.position.y - parentCharacter.playerOnGrid.pos.y; 
					int position = Mathf.RoundToInt ( deviation / scaleDefault );
					if ( deviation > 0 ) {
						sideGrid = Map.instance.GetGridUp ( parentCharacter.playerOnGrid );
						sideGrid = Map.instance.GetGridRight ( sideGrid );
					} else {
						sideGrid = Map.instance.GetGridDown ( parentCharacter.playerOnGrid );
						sideGrid = Map.instance.GetGridRight ( sideGrid );
					}
						
					if ( ! isBossArea && ! sideGrid.isEmptyWithoutIgnore && moveGrid.isEmptyWithoutIgnore ) {
						thisTransform.position = new Vector3 ( thisTransform.position.x,parentCharacter.playerOnGrid.pos.y, thisTransform.position.z);
					} else if ( ! isBossArea && sideGrid.isEmptyWithoutIgnore && ! moveGrid.isEmptyWithoutIgnore ) {
						thisTransform.position = new Vector3 ( thisTransform.position.x, sideGrid.pos.y, thisTransform.position.z );
					} else {
						thisTransform.position = new Vector3 ( thisTransform.position.x, parentCharacter.playerOnGrid.pos.y + position * scaleDefault, thisTransform.position.z );
					}
					
					move = Move.Right;
					thisRigibody.velocity = Vector2.right * parentCharacter.speed;
				} else if ( getNextMove == Move.Up ) {
					// Up or Down while already moving vertically only changes velocity and keeps x
					// as it is.
					move = Move.Up;
					thisRigibody.velocity = Vector2.up * parentCharacter.speed;
				} else if ( getNextMove == Move.Down ) {
					move = Move.Down;
					thisRigibody.velocity = Vector2.up * -1 * parentCharacter.speed;
				}
			}
		}
		
		/// <summary>
		/// Angles passed to UpdateAngle are Up 0, Left 90, Down 180 and Right 270. Robots that are
		/// not tanks skip the rotation but still move.
		/// </summary>
		public void upAfoul ()
		{
			if ( parentCharacter is AbstractTankRobot ) {
				( parentCharacter as AbstractTankRobot ).UpdateAngle ( 0 );
			}
			
			CheckMove ( Move.Up );
		}
		
		public void downAfoul ()
		{
			if ( parentCharacter is AbstractTankRobot ) {
				( parentCharacter as AbstractTankRobot ).UpdateAngle ( 180 );
			}
			
			CheckMove ( Move.Down );
		}
		
		public void leftAfoul ()
		{
			if ( parentCharacter is AbstractTankRobot ) {
				( parentCharacter as AbstractTankRobot ).UpdateAngle ( 90 );
			}
			CheckMove ( Move.Left );
		}
		
		public void rightAfoul ()
		{
			if ( parentCharacter is AbstractTankRobot ) {
				( parentCharacter as AbstractTankRobot ).UpdateAngle ( 270 );
			}
			CheckMove ( Move.Right );
		}
		
		//Phương thức dừng xe tăng
		public void StopMove ()
		{
			// Only zeroes the velocity; move keeps its value, so the next turn is still judged
			// against the last heading.
			thisRigibody.velocity = Vector2.zero;
		}
		
		private void DisableAnimation ()
		{
			
		}
		
		/// <summary>
		/// Issues the opposite direction through the same public methods, so tanks also rotate.
		/// Since the new direction is on the same axis, no snapping takes place.
		/// </summary>
		public void MoveReverse ()
		{
			if ( move == Move.Left ) {
				rightAfoul ();
			}  else if ( move == Move.Right ) {
				leftAfoul ();
			} else if ( move == Move.Up ) {
				downAfoul ();
			} else if ( move == Move.Down ) {
				upAfoul ();
			}
		}
		
		public void SetPosition ()
		{
			// Places the robot exactly on the position of the tile that Map.instance.OnGrid
			// reports for its current position, with the result cast to Grid.
			Grid grid = ( Grid )Map.instance.OnGrid ( thisTransform.position );
			thisTransform.position = grid.pos;
		}
	}

}
