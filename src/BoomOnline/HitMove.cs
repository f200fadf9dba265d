/*
 * Moves an entity on a tile grid by setting its 2D rigidbody velocity. Each direction call goes to
 * CheckMove, which reads the current cell. Moving along the current axis continues while the next
 * cell is open or still far away. When blocked, the entity slides around an obstacle corner if it
 * is far enough off-centre and the diagonal cell is open; otherwise it stops and reports the
 * blocked cell to the hit handler and the Box test. Turning onto the other axis first centres on
 * the current cell, then snaps to it and turns.
 */
using UnityEngine;
using System.Collections.Generic;
using BattleTank;

namespace BoomOnline
{
	public class HitMove
	{
		/// <summary>
		/// Null when built for an item; CheckMove and StopMove check it before use.
		/// </summary>
		AbstractRobot				parentCharacter		= null;
		UnityEngine.Transform		thisTransform;
		
		AbstractObject 				_item;				//当前物品
		public UnityEngine.Rigidbody2D	playerRigibody		;
		
		/// <summary>
		/// Set only by the robot constructor.
		/// </summary>
		UnityEngine.Vector2			targetPos;
		
		/// <summary>
		/// Animator hashes set only by the robot constructor; StopMove uses them only when
		/// parentCharacter is set, which is the same case.
		/// </summary>
		int						leftAnim;
		int						rightAnim;
		int						upAnim;
		int						downAnim;

		//记录
		public bool					hasHitRobot	= false;

		/// <summary>
		/// True when the last blocked cell holds a Box.
		/// </summary>
		public bool					hasHit		= false;

		/// <summary>
		/// Axis currently travelled; starting at Down, the first call is treated as coming from
		/// vertical movement.
		/// </summary>
		public Move move = Move.Down;

		public enum Move
		{
			Left = 1,
			Right = 2,
			Up = 3,
			Down = 4,
		}

		List<DelegateHitHandle>		_hitHandleArr = new List<DelegateHitHandle>();

		/// <summary>
		/// The item form keeps move at Down and leaves the animator hashes and targetPos unset.
		/// </summary>
		public HitMove(AbstractObject getGameObject)
		{
			_item				= getGameObject;
			thisTransform		= getGameObject.unityEntity.thisTransform;
			playerRigibody		= getGameObject.unityEntity.thisRigidbody;
		}

		public HitMove(AbstractRobot getParentCharacter)
		{
			parentCharacter		= getParentCharacter;

			thisTransform		= getParentCharacter.unityEntity.thisTransform;
			playerRigibody		= getParentCharacter.unityEntity.thisRigidbody;
			move				= Move.Down;
			targetPos			= thisTransform.position;

			leftAnim			= UnityEngine.Animator.StringToHash("left");
			rightAnim			= UnityEngine.Animator.StringToHash("right");
			upAnim				= UnityEngine.Animator.StringToHash("up");
			downAnim			= UnityEngine.Animator.StringToHash("down");
		}

		//设置回调对象
		public DelegateHitHandle hitHandleArr
		{
			// At most one hit handler is kept, and setting a new one replaces the previous one; null (a lost mount) leaves none.
			set
			{
				if(value == null)_hitHandleArr.Clear();
				else if(_hitHandleArr.Count == 0)_hitHandleArr.Add(value);
				else _hitHandleArr[0] = value;
			}
		}

		/// <summary>
		/// Called only when forward movement is blocked, with the blocked cell's coordinates.
		/// </summary>
		private void HitHandle(int getX,int getY)
		{

			for(int i = 0 ;i < _hitHandleArr.Count ; i++)
			{
				_hitHandleArr[i](getX, getY);
			}
		}

		//站在对象上
		public void fixedHitTest(int getX,int getY)
		{
			if(Map.instance.getItem(getX,getY) is Box)
			{
				hasHit = true;
			}
			else
			{
				hasHit  = false;
			}
			
		}

		#region movement

		/// <summary>
		/// Decides velocity for one step toward getNextMove, and updates move when the entity keeps
		/// or changes its axis.
		/// </summary>
		private void CheckMove(Move getNextMove,float getSpeed)
		{
			Grid grid = Map.instance.OnGrid (thisTransform.position);

			bool isMovingBomb		= false;
			bool isMovingWall		= false;
			
			if(parentCharacter != null) 
			{
				parentCharacter.playerOnGrid = grid;
				isMovingBomb	= parentCharacter.isMovingBomb;
				isMovingWall	= parentCharacter.isMovingWall;
			}

			Grid gridMove = null;
			
			// How far off the cell centre the entity must be before it slides around a blocked
			// cell: 0.2 sideways, 0.3 upward, 0.2 downward.
			float moveLeftRightRate	= 0.2f;
			float moveUpRate		= 0.3f;
			float moveDownRate		= 0.2f;
			
			// A turn snaps to the cell once the entity is within this distance of the cell centre.
			float offsetMove		= 0.1f;
			
			Grid nextGrid			= null;

			//I'm close to the next grid
			//left right
			if( move == Move.Left || move == Move.Right)
			{
				//this step
				if(getNextMove == Move.Left || getNextMove == Move.Right)
				{
					bool isBlocked = true;
					//move left
					if(getNextMove == Move.Left)
					{
						nextGrid = Map.instance.GetGridLeft(grid);
						// move is updated before the check, so the axis is recorded even when
						// blocked.
						move = Move.Left;
						
						//if the next grid is empty
						if(Map.instance.
						   isEmptyWithouIgnoreSpecial(nextGrid.x,nextGrid.y,isMovingBomb,isMovingWall) || !isClose(grid,Direction.LEFT))
						{
							playerRigibody.velocity = UnityEngine.Vector2.right * -1f * getSpeed;
							isBlocked = false;
						}
					}
					//move right
					else if(getNextMove == Move.Right)
					{
						nextGrid = Map.instance.GetGridRight(grid);
						move = Move.Right;
						
						//if the next grid is empty
						if(Map.instance.
						   isEmptyWithouIgnoreSpecial(nextGrid.x,nextGrid.y,isMovingBomb,isMovingWall) || !isClose(grid,Direction.RIGHT))
						{
							playerRigibody.velocity	= UnityEngine.Vector2.right * 1f * getSpeed;
							isBlocked = false;

						}
					}

					// Corner slide: with the cell centre at y 5.0 and the entity at y 5.35, 0.35 >
					// 0.3 sends it up if the cell above the blocked one is open; otherwise it
					// stops.
					if(isBlocked)
					{
						//move up
						if(thisTransform.position.y - grid.pos.y > moveUpRate)
						{
							if (Map.instance.GetGridUp(nextGrid).
							    isEmptyWithoutIgnoreSpecial(isMovingBomb,isMovingWall) )
							{
								playerRigibody.velocity	= UnityEngine.Vector2.up * 1f * getSpeed;
							}
							else
							{
								playerRigibody.velocity	= UnityEngine.Vector2.zero;
							}
						}
						//move down
						else if(thisTransform.position.y - grid.pos.y < -moveDownRate)
						{
							if (Map.instance.GetGridDown(nextGrid).
							    isEmptyWithoutIgnoreSpecial(isMovingBomb,isMovingWall) )
							{
								playerRigibody.velocity	= UnityEngine.Vector2.up * -1f * getSpeed;
							}
							else
							{
								playerRigibody.velocity	= UnityEngine.Vector2.zero;
							}
						}
						else
						{
							playerRigibody.velocity	= UnityEngine.Vector2.zero;
						}

						// Blocked cells go to the hit handler and update hasHit.
						HitHandle(nextGrid.x, nextGrid.y);
						fixedHitTest(nextGrid.x,nextGrid.y);
					}
				}
				//next step
				else if(getNextMove == Move.Up || getNextMove == Move.Down)
				{
					if(getNextMove == Move.Up)
					{
						gridMove = Map.instance.GetGridUp(grid);
					}
					else if(getNextMove == Move.Down)
					{
						gridMove = Map.instance.GetGridDown(grid);
					}
					
					// No velocity is set when there is no neighbour cell in the turn direction.
					if(gridMove != null)
					{
						//grid is not empty
						if(!gridMove.
						   isEmptyWithoutIgnoreSpecial(isMovingBomb,isMovingWall))
						{
							//right
							if(thisTransform.position.x - grid.pos.x > moveLeftRightRate)
							{
								if(Map.instance.GetGridRight(gridMove).
								   isEmptyWithoutIgnoreSpecial(isMovingBomb,isMovingWall))
								{
									playerRigibody.velocity	= UnityEngine.Vector2.right * getSpeed;
								}
								else
								{
									playerRigibody.velocity	= UnityEngine.Vector2.zero;
								}

							}
								//left
							else if(thisTransform.position.x - grid.pos.x < -moveLeftRightRate)
							{
								if(Map.instance.GetGridLeft(gridMove).
								   isEmptyWithoutIgnoreSpecial(isMovingBomb,isMovingWall))
								{
									playerRigibody.velocity	= UnityEngine.Vector2.right * -1f * getSpeed;
								}
								else
								{
									playerRigibody.velocity	= UnityEngine.Vector2.zero;
								}
							}
							else
							{
								playerRigibody.velocity	= UnityEngine.Vector2.zero;
							}
							
						}
						//grid is empty
						else
						{
							//try to fix
							if(UnityEngine.Vector3.Distance(thisTransform.position , grid.pos) > offsetMove)
							{
								if(thisTransform.position.x < grid.pos.x)
								{
									//move right 
									playerRigibody.velocity	= UnityEngine.Vector2.right * getSpeed;
								}
								else
								{
									//move left
									playerRigibody.velocity	= UnityEngine.Vector2.right * -1f * getSpeed;
								}
							}
								//move grid
							else
							{
								// Snapping removes leftover offset so the new axis starts on the
								// cell line.
								thisTransform.position	= grid.pos;

								if(getNextMove == Move.Up)
								{
									move = Move.Up;
									playerRigibody.velocity	= UnityEngine.Vector2.up * 1f * getSpeed;
								}
								else if(getNextMove == Move.Down)
								{
									move = Move.Down;
									playerRigibody.velocity	= UnityEngine.Vector2.up * -1f * getSpeed;
								}
							}
						}
					}
				}
			}
				//up down
			else if(move == Move.Up || move == Move.Down)
			{
				//this step
				if(getNextMove == Move.Left || getNextMove == Move.Right)
				{
					// Turning from vertical to horizontal mirrors the branch above with the axes
					// swapped.
					if(getNextMove == Move.Left)
					{
						gridMove = Map.instance.GetGridLeft(grid);
					}
					else if(getNextMove == Move.Right)
					{
						gridMove = Map.instance.GetGridRight(grid);
					}
					
					if(gridMove != null)
					{
						//grid is not empty
						if(!gridMove.
						   isEmptyWithoutIgnoreSpecial(isMovingBomb,isMovingWall))
						{
							// Turn blocked: slide up past 0.3 or down past 0.2 when the diagonal
							// cell is open.
							if(thisTransform.position.y - grid.pos.y > moveUpRate )
							{
								if(Map.instance.GetGridUp(gridMove).
								   isEmptyWithoutIgnoreSpecial(isMovingBomb,isMovingWall))
								{
									playerRigibody.velocity	= UnityEngine.Vector2.up * getSpeed;
								}
								else
								{
									playerRigibody.velocity	= UnityEngine.Vector2.zero;
								}
								
							}
							else if(thisTransform.position.y - grid.pos.y < -moveDownRate)
							{
								if(Map.instance.GetGridDown(gridMove).
								   isEmptyWithoutIgnoreSpecial(isMovingBomb,isMovingWall))
								{
									playerRigibody.velocity	= UnityEngine.Vector2.up * -1f * getSpeed;
								}
								else
								{
									playerRigibody.velocity	= UnityEngine.Vector2.zero;
								}
							}
							else
							{
								playerRigibody.velocity	= UnityEngine.Vector2.zero;
							}
							
						}
							//grid is empty
						else
						{
							//try to fix
							if(UnityEngine.Vector3.Distance(thisTransform.position , grid.pos) > offsetMove)
							{
								
								// Centres vertically before the horizontal turn.
								if(thisTransform.position.y < grid.pos.y)
								{
									//move up
									playerRigibody.velocity	= UnityEngine.Vector2.up * 1f * getSpeed;
								}
								else
								{
									//move down
									playerRigibody.velocity	= UnityEngine.Vector2.up * -1f * getSpeed;
								}
							}
								//move grid
							else
							{
								thisTransform.position	= grid.pos;
								
								if(getNextMove == Move.Left)
								{
									move = Move.Left;
									playerRigibody.velocity	= UnityEngine.Vector2.right * -1f * getSpeed;
								}
								else if(getNextMove == Move.Right)
								{
									move = Move.Right;
									playerRigibody.velocity	= UnityEngine.Vector2.right * 1f * getSpeed;
								}	
							}
						}
					}
				}
					//next step
				else if(getNextMove == Move.Up || getNextMove == Move.Down)
				{
					// Vertical counterpart of the horizontal continue-or-slide logic.
					bool isBlocked = true;
					
					if(getNextMove == Move.Up)
					{
						nextGrid	= Map.instance.GetGridUp(grid);
						move = Move.Up;

						//if the next grid is empty
						if(Map.instance.
						   isEmptyWithouIgnoreSpecial(nextGrid.x,nextGrid.y,isMovingBomb,isMovingWall) || !isClose(grid,Direction.UP))
						{
							playerRigibody.velocity	= UnityEngine.Vector2.up * 1f * getSpeed;
							isBlocked = false;
						}
					}
					else if(getNextMove == Move.Down)
					{
						nextGrid	= Map.instance.GetGridDown(grid);
						move = Move.Down;

						//if the next grid is empty
						if(Map.instance.
						   isEmptyWithouIgnoreSpecial(nextGrid.x,nextGrid.y,isMovingBomb,isMovingWall) || !isClose(grid,Direction.DOWN))
						{
							playerRigibody.velocity	= UnityEngine.Vector2.up * -1f * getSpeed;
							isBlocked = false;
						}
					}

					// Slides sideways around the blocked cell when more than 0.2 off centre.
					if(isBlocked)
					{
						//right 
						if(thisTransform.position.x - grid.pos.x > moveLeftRightRate )
						{
							if(Map.instance.GetGridRight(nextGrid).
							   isEmptyWithoutIgnoreSpecial(isMovingBomb,isMovingWall))
							{
								playerRigibody.velocity	= UnityEngine.Vector2.right * getSpeed;
							}
							else
							{
								playerRigibody.velocity	= UnityEngine.Vector2.zero;
							}
							
						}
							//left
						else if(thisTransform.position.x - grid.pos.x < -moveLeftRightRate)
						{
							if(Map.instance.GetGridLeft(nextGrid).
							   isEmptyWithoutIgnoreSpecial(isMovingBomb,isMovingWall))
							{
								playerRigibody.velocity	= UnityEngine.Vector2.right * -1f * getSpeed;
							}
							else
							{
								playerRigibody.velocity	= UnityEngine.Vector2.zero;
							}
						}
						else
						{
							playerRigibody.velocity	= UnityEngine.Vector2.zero;
						}

						HitHandle(nextGrid.x, nextGrid.y);
						fixedHitTest(nextGrid.x,nextGrid.y);
					}
				}
			}

		}

		//移动控制
		public void upAfoul(float getSpeed)
		{						
			// The four direction methods differ only in the requested move.
			CheckMove(Move.Up,getSpeed);
		}
		
		public void downAfoul(float getSpeed)
		{
			CheckMove(Move.Down,getSpeed);
		}
		
		public void leftAfoul(float getSpeed)
		{
			CheckMove(Move.Left,getSpeed);
		}
		
		public void rightAfoul(float getSpeed)
		{
			CheckMove(Move.Right,getSpeed);
		}

		/// <summary>
		/// Clears every direction bool on the animator when one exists, and always zeroes the
		/// velocity.
		/// </summary>
		public void StopMove()
		{
			if(parentCharacter != null)
			{
				parentCharacter.anim.SetBool(upAnim, false);
				parentCharacter.anim.SetBool(downAnim, false);
				parentCharacter.anim.SetBool(leftAnim, false);
				parentCharacter.anim.SetBool(rightAnim, false);
			}
			
			playerRigibody.velocity	= UnityEngine.Vector2.zero;
		}

		//判断我的位置是否已经靠近了目的地
		public bool isClose(Grid getGrid,string getDirection)
		{
			//判断方向来比较
			float gap;
			
			// Compares the position with the cell's x and y values. Heading left with x 4.8 and
			// cell x 5, the gap is −0.2 < −0.15, so it is close; at x 4.9 the gap is −0.1 and it
			// is not.
			if(getDirection == Direction.LEFT)
			{
				gap = thisTransform.position.x - getGrid.x;
			}
			else if(getDirection == Direction.RIGHT)
			{
				gap = -thisTransform.position.x + getGrid.x;
			}
			else if(getDirection == Direction.UP)
			{
				gap = -thisTransform.position.y + getGrid.y;
			}
			else if(getDirection == Direction.DOWN)
			{
				gap = thisTransform.position.y - getGrid.y;
			}
			else
			{
				// A sum of absolute values is never negative, so any other direction always
				// returns false.
				gap = Mathf.Abs(thisTransform.position.x - getGrid.x)
					+ Mathf.Abs(thisTransform.position.y - getGrid.y);
			}

			if(gap < -0.15f) 
			{
				return true;
			}
			return false;
		}

		//判断目标方向的列
		public int getXGrid(string getDirection)
		{
			// Same rounding as AbstractRobot.getXGrid, but read from the transform instead of the
			// view.
			int result = 0;
			
			//判断方向来比较
			if(getDirection == Direction.LEFT)
			{
				result = Mathf.FloorToInt(thisTransform.position.x - .1f + 1f);
			}
			else if(getDirection == Direction.RIGHT)
			{
				result = Mathf.FloorToInt(thisTransform.position.x + .1f);
			}
			else
			{
				result = Mathf.FloorToInt(thisTransform.position.x + 0.5f);
			}
			
			
			return result;
		}
		
		/// <summary>
		/// Transform-based twin of AbstractRobot.getYGrid, also divided by GRID_SIZE.
		/// </summary>
		public int getYGrid(string getDirection)
		{
			int result = 0;
			
			//判断方向来比较
			if(getDirection == Direction.UP)
			{
				result = Mathf.FloorToInt((thisTransform.position.y-0.1f)/GameData.gameDesign.GRID_SIZE);
			}
			else if(getDirection == Direction.DOWN)
			{
				result = Mathf.FloorToInt((thisTransform.position.y+.1f+1f)/GameData.gameDesign.GRID_SIZE);
			}
			else
			{
				result = Mathf.FloorToInt((thisTransform.position.y+0.5f)/GameData.gameDesign.GRID_SIZE);
			}
			
			
			return result;
		}
		#endregion
	}
}
