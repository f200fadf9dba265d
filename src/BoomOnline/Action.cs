/*
 * setAction asks the controller's path finder for a route, drops the start cell and registers
 * moveStep with the robot's AI move list. Each later moveStep call steers toward the next cell and
 * snaps onto it on arrival, until the road runs out (onComplete) or the next cell holds a box or
 * bomb (onCancel, or onComplete when no cancel was given). stop clears the route and callbacks but
 * leaves moveStep registered, so later calls return at once; dispose also unregisters it.
 */
using System.Collections.Generic;
using UnityEngine;
using BattleTank;

namespace BoomOnline
{
	/// <summary>
	/// Walks the AI's robot cell by cell along the road to a target cell, then calls back.
	/// </summary>
	public class Action
	{
		private AIControl _controller;
		private List<Point> _road;
		private DelegateUpdate _onComplete;
		private DelegateUpdate _onStep;
		private DelegateUpdate _onCancel;

		public Action(AIControl getController)
		{
			_controller = getController;
		}

		public bool setAction(int getX, int getY, DelegateUpdate getOnComplete, DelegateUpdate getOnStep = null, DelegateUpdate getOnCancel = null)
		{
			stop();
			AstartPath tmpPath = _controller.pathFinder.findPath(getX, getY);
			if(tmpPath.cost < 0)
			{
				return false;
			}
			_road = tmpPath.pathArray;
			// The first path entry is the cell the robot already stands on.
			_road.RemoveAt(0);
			_onComplete = getOnComplete;
			_onStep = getOnStep;
			_onCancel = getOnCancel;
			// registered once: the robot runs its list with foreach, so the step never leaves it while it runs
			_controller.robot.addAIMoveFunc(moveStep);
			return true;
		}

		private void moveStep()
		{
			AbstractRobot tmpRobot = _controller.robot;
			if(_road == null)
			{
				return;
			}
			if(_road.Count == 0)
			{
				// The callback is read before stop, which nulls it.
				DelegateUpdate tmpComplete = _onComplete;
				stop();
				if(tmpComplete != null) tmpComplete();
				return;
			}
			Grid tmpGrid = Map.instance.getGrid(_road[0].x, _road[0].y);
			if(!tmpGrid.isEmptyWithoutIgnore)
			{
				DelegateUpdate tmpCancel = _onCancel != null ? _onCancel : _onComplete;
				stop();
				if(tmpCancel != null) tmpCancel();
				return;
			}
			Vector3 tmpPos = tmpRobot.thisTransform.position;
			// The tolerance is one frame of travel plus 0.01; for example speed 1.3 and a 0.02 s
			// frame give 1.3 * 0.02 + 0.01 = 0.036.
			float tmpStep = tmpRobot.speed * Time.deltaTime + 0.01f;
			float tmpDX = tmpGrid.pos.x - tmpPos.x;
			float tmpDY = tmpGrid.pos.y - tmpPos.y;
			// Within tolerance on both axes the robot snaps to the cell centre, loses its velocity
			// and pops the cell, so small offsets never pile up from cell to cell.
			if(Mathf.Abs(tmpDX) <= tmpStep && Mathf.Abs(tmpDY) <= tmpStep)
			{
				tmpRobot.thisTransform.position = new Vector3(tmpGrid.pos.x, tmpGrid.pos.y, tmpPos.z);
				tmpRobot.unityEntity.thisRigidbody.velocity = Vector2.zero;
				_road.RemoveAt(0);
				if(_onStep != null) _onStep();
				return;
			}
			// The horizontal offset is closed first; vertical movement starts only once x is
			// within tolerance.
			if(Mathf.Abs(tmpDX) > tmpStep)
			{
				tmpRobot.controller.robot_turnHandler(new AIEvent(tmpDX < 0 ? Direction.LEFT : Direction.RIGHT));
				if(tmpDX < 0) tmpRobot.controller.moveLeft();
				else tmpRobot.controller.moveRight();
			}
			else
			{
				tmpRobot.controller.robot_turnHandler(new AIEvent(tmpDY < 0 ? Direction.DOWN : Direction.UP));
				if(tmpDY < 0) tmpRobot.controller.moveDown();
				else tmpRobot.controller.moveUp();
			}
		}

		public void stop()
		{
			_road = null;
			_onComplete = null;
			_onStep = null;
			_onCancel = null;
		}

		public void dispose()
		{
			stop();
			_controller.robot.deleAIMoveFunc(moveStep);
			_controller = null;
		}
	}
}
