/*
 * Handles a robot's visual state. It caches animator parameter hashes and the sprite renderers for
 * the robot's body and ride, and records the facing direction in the robot model. playMoveAnm
 * switches the body and rider animators to the current direction. The view also takes the robot
 * off the map, and when the shield is cleared it shows the model's weapon again.
 */
using UnityEngine;
using System;
using Object = UnityEngine.Object;

namespace BoomOnline {
	public class RobotView : AbstractObject {
		/// <summary>
		/// Static offsets shared by all views.
		/// </summary>
		public static int VIEW_X_OFFSET = 15;
		public static int VIEW_Y_OFFSET = 10;
		private int leftAnim;
        private int rightAnim;
        private int upAnim;
        private int downAnim;
		public int robotRow = 3;
		
		public AbstractRobot robot;
		public RobotModel model;
		public bool isOutOfMap;
		protected AbstractWeapon _weaponObj;
		protected string _currentShieldName;
		protected SpriteRenderer _currentRideClip;
		protected SpriteRenderer _currentClip;
		private int _currentClipIndex = -1;

		/// <summary>
		/// Builds a view with no model, so playMoveAnm, robotTurn and updateRobotDisplay do nothing
		/// or cannot run; the body renderer is taken only when the entity has at least two game
		/// objects.
		/// </summary>
		public RobotView (GamePlay getGamePlay, AbstractRobot getRobot) : base (getGamePlay) {
			// Hashing parameter names once lets every SetBool call use an int instead of a string.
			leftAnim = Animator.StringToHash("left");
            rightAnim = Animator.StringToHash("right");
            upAnim = Animator.StringToHash("up");
            downAnim = Animator.StringToHash("down");
			robot = getRobot;
			if(robot.unityEntity.listGameObject.Length >= 2) {
				_currentClip = robot.unityEntity.listGameObject[1].GetComponent<SpriteRenderer>();
			}
		}

		/// <summary>
		/// Needs a model and an entity with at least three game objects: index 1 is the body sprite
		/// and index 2 the ride sprite.
		/// </summary>
		public RobotView (RobotModel getRobotModel, GamePlay getGamePlay, AbstractRobot getRobot) : base (getGamePlay) {
			gamePlay = getGamePlay;
			model = getRobotModel;
			robot = getRobot;
			// Clearing the direction first, then calling updateRobotDisplay, leaves the robot
			// facing "DOWN".
			getRobotModel.robotDirect = string.Empty;
			updateRobotDisplay(getRobotModel.robotID, "DOWN", true);

			thisTransform = robot.thisTransform;
			leftAnim = Animator.StringToHash("left");
            rightAnim = Animator.StringToHash("right");
            upAnim = Animator.StringToHash("up");
            downAnim = Animator.StringToHash("down");
			_currentClip = robot.unityEntity.listGameObject[1].GetComponent<SpriteRenderer>();
			_currentRideClip = robot.unityEntity.listGameObject[2].GetComponent<SpriteRenderer>();
		}

		public AbstractWeapon weaponObj {
			get {
				return _weaponObj;
			}
			set {
				_weaponObj = value;
			}
		}

		public override void dispose () {
		}

		public int getRobotIndex () {
			// Always 1, whatever robot this view belongs to.
			return 1;
		}

		public void removeFromMap () {
			// Removes the robot from the map at its current grid cell before flagging it as off
			// the map.
			map.deleRobot(xN, yN, robot);
			isOutOfMap = true;
		}

		public void addToMap () {
			isOutOfMap = false;
		}

		public void robotTurn (string getDirect) {
			if(model != null) {
				updateRobotDisplay(model.robotID, getDirect, true);
			}
		}

		public void playMoveAnm () {
			if(robot == null || model == null) {
				return;
			}
			// Each case turns on exactly one direction flag and turns off the other three, so only
			// one walk animation is active. A direction not listed, such as the empty string,
			// changes nothing.
			switch(model.robotDirect) {
				case "UP":
					robot.anim.SetBool(downAnim, false);
					robot.anim.SetBool(leftAnim, false);
					robot.anim.SetBool(rightAnim, false);
					robot.anim.SetBool(upAnim, true);
					// The rider animator is updated only while the model names a vehicle.
					if(robot.model.vehicle != string.Empty) {
						robot.animRider.SetBool(downAnim, false);
						robot.animRider.SetBool(leftAnim, false);
						robot.animRider.SetBool(rightAnim, false);
						robot.animRider.SetBool(upAnim, true);
					}
					break;
				case "DOWN":
					robot.anim.SetBool(upAnim, false);
					robot.anim.SetBool(leftAnim, false);
					robot.anim.SetBool(rightAnim, false);
					robot.anim.SetBool(downAnim, true);
					if(robot.model.vehicle != string.Empty) {
						robot.animRider.SetBool(upAnim, false);
						robot.animRider.SetBool(leftAnim, false);
						robot.animRider.SetBool(rightAnim, false);
						robot.animRider.SetBool(downAnim, true);
					}
					break;
				case "LEFT":
					robot.anim.SetBool(upAnim, false);
					robot.anim.SetBool(downAnim, false);
					robot.anim.SetBool(rightAnim, false);
					robot.anim.SetBool(leftAnim, true);
					if(robot.model.vehicle != string.Empty) {
						robot.animRider.SetBool(upAnim, false);
						robot.animRider.SetBool(downAnim, false);
						robot.animRider.SetBool(rightAnim, false);
						robot.animRider.SetBool(leftAnim, true);
					}
					break;
				case "RIGHT":
					robot.anim.SetBool(upAnim, false);
					robot.anim.SetBool(downAnim, false);
					robot.anim.SetBool(leftAnim, false);
					robot.anim.SetBool(rightAnim, true);
					if(robot.model.vehicle != string.Empty) {
						robot.animRider.SetBool(upAnim, false);
						robot.animRider.SetBool(downAnim, false);
						robot.animRider.SetBool(leftAnim, false);
						robot.animRider.SetBool(rightAnim, true);
					}
					break;
			}
		}

		public void normalStop () {
		}

		public void robotMoveStop (bool param1) {
		}

		public void robotPause () {
		}

		public void robotResume (bool param1) {
		}

		public void updateRobotDisplay (int param1 = -1, string getDirect = "DOWN", bool param3 = true) {
				// Only the direction is stored; the first and third parameters are not read.
				model.robotDirect = getDirect;
		}

		public void clearDisplay () {
		}

		public void cheat_refreshDisplay () {
		}

		public void removeInvincibility () {
		}

		public void clearWeapon () {
		}

		public void updateWeapon (string param1) {
		}

		public void clearShield () {
			_currentShieldName = null;
			// Removing the shield shows the equipped weapon again, if the model has one; this path
			// requires a non-null model.
			if(model.weapon != null) {
				updateWeapon(model.weapon);
			}
		}

		public void updateLivesCount () {
		}

		public void updateTreasureCount () {
		}

		public void reverseSize () {
		}

		public SpriteRenderer currentClip {
			get {
				return _currentClip;
			}
		}

		public SpriteRenderer currentRideClip {
			get {
				return _currentRideClip;
			}
		}

		public void say (string param1) {
		}

		public void updateArmaturesDisplay () {
		}

		protected void createArmatures () {
		}
	}
}
