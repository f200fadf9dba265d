/*
 * Gives a grid-walking robot a simple movement routine for the AI engine. On each update, once the
 * previous move has finished, the selected strategy picks the next target cell and hands it to the
 * controller's action; the action's completion callback re-arms the state. StartMoveAI selects the
 * strategy by name: follow the main robot along a path, head straight at it when the line is
 * clear, or wander randomly. Each strategy first refreshes thisOnGrid and stays put when all four
 * neighbours are blocked. targetPos and move carry the last target and direction from one call to
 * the next.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BattleTank;

namespace BoomOnline
{
	public class AbstractAndroidState : AbstractState
	{
		private AIControl aiControl;
		protected UnityEntity unityEntity;
		protected Transform thisTransform;
		public Grid thisOnGrid;
		
		
		/// <summary>
		/// The values start at 1, so the default value 0 matches no direction. StartMoveAI sets
		/// Left before any strategy reads it.
		/// </summary>
		protected enum Move
		{
			Left = 1,
			Right,
			Up,
			Down
		}
		
		protected Move move;
		
		protected Vector2 targetPos;
		
		private DelegateProcessMove ProcessMove;
		
		/// <summary>
		/// Fills the base controller and robot used by update, and selects the RandomMoveCheckRobot
		/// strategy by calling StartMoveAI with an empty name.
		/// </summary>
		public AbstractAndroidState (UnityEntity getUnityEntity, Transform getTransform, AIControl getAIControl, AbstractRobot getTankRobot)
		{
			unityEntity = getUnityEntity;
			this.thisTransform = getTransform;
			this.aiControl = getAIControl;
			this.controller = this.aiControl;
			this.robot = getTankRobot;
			StartMoveAI (string.Empty);
		}

		/// <summary>
		/// actionComplete acts as a lock. A target is requested only after the last move has
		/// finished, and the flag is cleared only when setAction accepts. If setAction refuses, a
		/// new target is picked on the next update.
		/// </summary>
		public override void update ()
		{
			if (actionComplete) {
				Grid _g = ProcessMove ();
				if (controller.action.setAction (_g.x, _g.y, onComplete)) {
					this.actionComplete = false;
				}
			}
		}
		
		/// <summary>
		/// Passed to setAction as the completion callback; it re-arms update before the base
		/// handler runs.
		/// </summary>
		override public void onComplete ()
		{
			actionComplete = true;
			base.onComplete ();
		}
		
		
		/// <summary>
		/// Any name other than the four handled falls back to RandomMoveCheckRobot. targetPos
		/// starts at the current cell, so a strategy that keeps it leaves the robot in place.
		/// </summary>
		public void StartMoveAI (string getType)
		{
			move = Move.Left;
			targetPos = Map.instance.OnGrid (thisTransform.position).pos;
			
			thisOnGrid = Map.instance.OnGrid(thisTransform.position);
			if (getType == "FollowMove") {
				ProcessMove = new DelegateProcessMove (this.getRandomMovePositionFollowMove);
			} else if (getType == "RandomMoveCheckRobot") {
				ProcessMove = new DelegateProcessMove (this.getRandomMovePositionRandomMoveCheckRobot);
			} else if (getType == "RandomMove") {
				ProcessMove = new DelegateProcessMove (this.getRandomMovePositionRandomMove);
			} else if (getType == "RandomMoveNoCheck") {
				ProcessMove = new DelegateProcessMove (this.getRandomMovePositionRandomMoveNoCheck);
			} else {
				ProcessMove = new DelegateProcessMove (this.getRandomMovePositionRandomMoveCheckRobot);
			}
			
		}		

		/// <summary>
		/// Steps toward the main robot along a found path. It picks a random direction when the
		/// main robot has no transform, and uses the line-of-sight strategy when the path has no
		/// second point.
		/// </summary>
		protected  Grid getRandomMovePositionFollowMove ()
		{
			if (isAroundObstacle ()) {
				targetPos = thisOnGrid.pos;
				return Map.instance.OnGrid(targetPos);
			}
			
			if (GameData.gamePlay.mainRobot.thisTransform == null) {
				FindDirection ();
				return Map.instance.OnGrid (targetPos);
			}
			
			Grid _g = Map.instance.getGrid (GameData.gamePlay.mainRobot.view.xN, GameData.gamePlay.mainRobot.view.yN);
			// pathArray[1] becomes the target, so each call uses only one step of the path.
			AstartPath _p = this.aiControl.pathFinder.findPath (_g.x, _g.y);

			if (_p.pathArray.Count > 1) {
				targetPos = Map.instance.getGrid(_p.pathArray [1].x, _p.pathArray [1].y).pos;
					
			} else {
				return this.getRandomMovePositionRandomMoveCheckRobot ();
			}
			return Map.instance.OnGrid (targetPos);
		}
		


		/// <summary>
		/// Heads straight for the main robot's cell when checkTargetRobot finds a clear row or
		/// column, and otherwise picks a random direction. A Vector2.zero result means no clear
		/// line.
		/// </summary>
		protected Grid getRandomMovePositionRandomMoveCheckRobot ()
		{
			if (isAroundObstacle ()) {
				targetPos = thisOnGrid.pos;
				return Map.instance.OnGrid(targetPos);
			}
			
			if (GameData.gamePlay.mainRobot.thisTransform == null) {
				FindDirection ();
				return Map.instance.OnGrid (targetPos);
			}
			
			
			Vector2 _p = checkTargetRobot (Map.instance.getGrid (GameData.gamePlay.mainRobot.view.xN, GameData.gamePlay.mainRobot.view.yN));
			if (_p != Vector2.zero) {
				targetPos = _p;
			} else {
				FindDirection ();
			}
			return Map.instance.OnGrid (targetPos);
		}

		/// <summary>
		/// Always picks a fresh random direction, whatever the main robot's state.
		/// </summary>
		protected Grid getRandomMovePositionRandomMoveNoCheck ()
		{

			if (isAroundObstacle ()) {
				targetPos = thisOnGrid.pos;
				return Map.instance.OnGrid(targetPos);
			}
			
			if (GameData.gamePlay.mainRobot.thisTransform == null) {
				FindDirection ();
				return Map.instance.OnGrid (targetPos);
			}
			FindDirection ();
			return Map.instance.OnGrid (targetPos);
		}
		
		
		/// <summary>
		/// Keeps going in the current direction while the next cell that way is empty, and chooses
		/// anew only at a blocked cell. Unlike the other strategies, it does not look at the main
		/// robot.
		/// </summary>
		protected Grid getRandomMovePositionRandomMove ()
		{
			
			if (isAroundObstacle ()) {
				targetPos = thisOnGrid.pos;
				return Map.instance.OnGrid(targetPos);
			}

			switch (this.move) {
			case Move.Left:
				if(Map.instance.GetGridLeft(thisOnGrid).isEmptyWithoutIgnore){
					targetPos = Map.instance.GetGridLeft(thisOnGrid).pos;
				} else {
					FindDirection ();
				}
				break;
			case Move.Right:
				if(Map.instance.GetGridRight(thisOnGrid).isEmptyWithoutIgnore){
					targetPos = Map.instance.GetGridRight(thisOnGrid).pos;
				} else {
					FindDirection ();
				}
				break;
			case Move.Up:
				if(Map.instance.GetGridUp(thisOnGrid).isEmptyWithoutIgnore){
					targetPos = Map.instance.GetGridUp(thisOnGrid).pos;
				} else {
					FindDirection ();
				}
				break;
			case Move.Down:
				if(Map.instance.GetGridDown(thisOnGrid).isEmptyWithoutIgnore){
					targetPos = Map.instance.GetGridDown(thisOnGrid).pos;
				} else {
					FindDirection ();
				}
				break;
			}
			return Map.instance.OnGrid (targetPos);
		}

		/// <summary>
		/// Also refreshes thisOnGrid from the transform, and FindDirection relies on that refreshed
		/// cell, so this check must run first.
		/// </summary>
		private bool isAroundObstacle ()
		{
			thisOnGrid = Map.instance.OnGrid(thisTransform.position);
			Grid _gleft = Map.instance.GetGridLeft (thisOnGrid);
			Grid _gright = Map.instance.GetGridRight (thisOnGrid);
			Grid _gup = Map.instance.GetGridUp (thisOnGrid);
			Grid _gdown = Map.instance.GetGridDown (thisOnGrid);
			if (!_gleft.isEmptyWithoutIgnore && !_gright.isEmptyWithoutIgnore
				&& !_gup.isEmptyWithoutIgnore && !_gdown.isEmptyWithoutIgnore) {
				return true;
			} else {
				return false;
			}
		}


		/// <summary>
		/// The candidates are the empty neighbours, excluding the way back. Example: moving Right
		/// with only the left cell open leaves no candidate, so all four are allowed and draws
		/// repeat until Left comes up.
		/// </summary>
		protected void FindDirection ()
		{
			Grid _gleft = Map.instance.GetGridLeft (thisOnGrid);
			Grid _gright = Map.instance.GetGridRight (thisOnGrid);
			Grid _gup = Map.instance.GetGridUp (thisOnGrid);
			Grid _gdown = Map.instance.GetGridDown (thisOnGrid);
			List<Move> _moveList = new List<Move>();
			if (move != Move.Right && _gleft.isEmptyWithoutIgnore) {
				_moveList.Add(Move.Left);
			}
			if (move != Move.Left && _gright.isEmptyWithoutIgnore) {
				_moveList.Add(Move.Right);
			}
			if (move != Move.Down && _gup.isEmptyWithoutIgnore) {
				_moveList.Add(Move.Up);
			}
			if (move != Move.Up && _gdown.isEmptyWithoutIgnore) {
				_moveList.Add(Move.Down);
			}
			if (_moveList.Count == 0) {
				_moveList.Add(Move.Left);
				_moveList.Add(Move.Right);
				_moveList.Add(Move.Up);
				_moveList.Add(Move.Down);
			}
			Grid _targetGrid = null;
			// The guard returns with targetPos unchanged when all four neighbours are blocked, so
			// the retry loop runs only while some draw can succeed.
			do {
				if (!_gleft.isEmptyWithoutIgnore && !_gright.isEmptyWithoutIgnore
					&& !_gup.isEmptyWithoutIgnore && !_gdown.isEmptyWithoutIgnore) {
					return;
				}
				Move _move = _moveList[UnityEngine.Random.Range(0, _moveList.Count)];
				switch(_move) {
					case Move.Left:
						_targetGrid = _gleft;
						move = Move.Left;
						break;
					case Move.Right:
						_targetGrid = _gright;
						move = Move.Right;
						break;
					case Move.Up:
						_targetGrid = _gup;
						move = Move.Up;
						break;
					case Move.Down:
						_targetGrid = _gdown;
						move = Move.Down;
						break;
				}
			} while(!_targetGrid.isEmptyWithoutIgnore);
			targetPos = _targetGrid.pos;
		}


		/// <summary>
		/// Calls RemoveBomb on every bomb in the robot's own cell and its four neighbours, locating
		/// the robot by its transform rather than by thisOnGrid.
		/// </summary>
		protected void checkRemoveBomb ()
		{
			Grid _g = Map.instance.OnGrid(thisTransform.position);
			Grid _gleft = Map.instance.GetGridLeft (_g);
			Grid _gright = Map.instance.GetGridRight (_g);
			Grid _gup = Map.instance.GetGridUp (_g);
			Grid _gdown = Map.instance.GetGridDown (_g);
			bool isRemove = false;

			if (_g.bombArr.Count > 0) {
				for(int i = 0; i < _g.bombArr.Count; i++) {
					_g.bombArr[i].RemoveBomb();
					isRemove = true;
				}

			}
			if (_gleft.bombArr.Count > 0) {
				for(int i = 0; i < _gleft.bombArr.Count; i++) {
					_gleft.bombArr[i].RemoveBomb();
					isRemove = true;
				}

			}
			if (_gright.bombArr.Count > 0) {
				for(int i = 0; i < _gright.bombArr.Count; i++) {
					_gright.bombArr[i].RemoveBomb();
					isRemove = true;
				}
			}
			if (_gup.bombArr.Count > 0) {
				for(int i = 0; i < _gup.bombArr.Count; i++) {
					_gup.bombArr[i].RemoveBomb();
					isRemove = true;
				}
			}
			if (_gdown.bombArr.Count > 0) {
				for(int i = 0; i < _gdown.bombArr.Count; i++) {
					_gdown.bombArr[i].RemoveBomb();
					isRemove = true;
				}
			}
		}


		/// <summary>
		/// Looks left, right, up and down in that order and returns the neighbouring cell on the
		/// first side where a bomb lies, or Vector2.zero if none is found. A walk ends at the first
		/// cell that is not empty, after that cell's bombs are checked, so a bomb on the blocking
		/// cell still counts.
		/// </summary>
		protected Vector2 checkTargetBomb ()
		{
			Grid _g = thisOnGrid;
			Grid _gleft = Map.instance.GetGridLeft (_g);
			Grid _gright = Map.instance.GetGridRight (_g);
			Grid _gup = Map.instance.GetGridUp (_g);
			Grid _gdown = Map.instance.GetGridDown (_g);
			
			//left
			do {
				
				_g = Map.instance.GetGridLeft (_g);
				if (_g.bombArr != null && _g.bombArr.Count > 0) {
					return _gleft.pos;
				}
				
			} while (_g.isEmptyWithoutIgnore);
			
			//right
			_g = thisOnGrid;
			do {
				
				_g = Map.instance.GetGridRight (_g);
				if (_g.bombArr != null && _g.bombArr.Count > 0) {
					return _gright.pos;
				}
				
			} while (_g.isEmptyWithoutIgnore);
			
			//up
			_g = thisOnGrid;
			do {
				
				_g = Map.instance.GetGridUp (_g);
				if (_g.bombArr != null && _g.bombArr.Count > 0) {
					return _gup.pos;
				}
				
			} while (_g.isEmptyWithoutIgnore);
			
			//down
			_g = thisOnGrid;
			do {
				
				_g = Map.instance.GetGridDown (_g);
				if (_g.bombArr != null && _g.bombArr.Count > 0) {
					return _gdown.pos;
				}
				
			} while (_g.isEmptyWithoutIgnore);
			return Vector2.zero;
		}

		/// <summary>
		/// Returns the target's position only when it shares a row or column with thisOnGrid and
		/// every cell between them, both ends included, is empty; a diagonal target always fails.
		/// Example: self at (2,3) and target at (2,6) checks y = 3 to 6, so the target's own cell
		/// must be empty too.
		/// </summary>
		protected Vector2 checkTargetRobot (Grid getGrid)
		{
			bool _isConnect = true;
			if (getGrid.x == thisOnGrid.x) {
				if (getGrid.y > thisOnGrid.y) {
					for(int i = thisOnGrid.y; i<= getGrid.y; i++) {
						if (Map.instance.getGrid(getGrid.x, i).isEmptyWithoutIgnore == false) {
							_isConnect = false;
						}
					}
				} else {
					for(int i = thisOnGrid.y; i >= getGrid.y; i--) {
						if (Map.instance.getGrid(getGrid.x, i).isEmptyWithoutIgnore == false) {
							_isConnect = false;
						}
					}
				}
			} else if (getGrid.y == thisOnGrid.y) {
				if (getGrid.x > thisOnGrid.x) {
					for(int i = thisOnGrid.x; i<= getGrid.x; i++) {
						if (Map.instance.getGrid(i, getGrid.y).isEmptyWithoutIgnore == false) {
							_isConnect = false;
						}
					}
				} else {
					for(int i = thisOnGrid.x; i >= getGrid.x; i--) {
						if (Map.instance.getGrid(i, getGrid.y).isEmptyWithoutIgnore == false) {
							_isConnect = false;
						}
					}
				}
			} else {
				_isConnect = false;
			}
			
			if (_isConnect == true) {
				return getGrid.pos;
			}
			
			
			return Vector2.zero;
		}


	}
}
