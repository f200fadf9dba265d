/*
 * Defines the base weapon item that a robot picks up and fires. A subclass sets its data in
 * initWeapon, which the constructor calls. changeStage then attaches the weapon to a robot: it
 * disposes the robot's old weapon, registers this one in the robot's model and refreshes the
 * robot's view. Each use goes through changeUseNum. When a non-default weapon runs out, it asks
 * the robot's controller to re-arm and then disposes itself. currentUseNum keeps the on-screen
 * remaining-uses label in step with the count.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using System.Collections.Generic;

namespace BoomOnline {
	public class AbstractWeapon : AbstractItem {
		public int shootDistance = 1;
		public bool canAttackRobot = true;
		/// <summary>
		/// Null until changeStage runs; updateWeaponDisplay, shootBegin, shootEnd and bombDown
		/// check for that, but canAttack and changeUseNum do not.
		/// </summary>
		public AbstractRobot robot;
		protected ICommand _weaponPlayCommand;
		public int weaponRange;
		public int shootSpeed;
		public int totalUseNum;
		public bool isDefaultWeapon;
		protected string _weaponName;
		protected int _showWeaponMcNum;
		protected string _weaponSound;
		/// <summary>
		/// Uses spent so far, read through currentUseNum; dispose sets it to -99 directly.
		/// </summary>
		private int _currentUseNum;

		protected List<Vector3> _playPos;
		protected Text _numClip;
		private Sprite _clipPmc;
		private Sprite _useTimeImg;

		/// <summary>
		/// C# runs a subclass's field initializers before this constructor, but its constructor
		/// body after; an initWeapon override therefore sees its initialized fields, not values set
		/// in its own constructor.
		/// </summary>
		public AbstractWeapon (GamePlay getGamePlay, int getX, int getY) : base (getGamePlay, getX, getY) {
			// Created before initWeapon so an override can add play positions to it.
			_playPos = new List<Vector3>();
			initWeapon();
			initPlayPos();
		}

		public ICommand weaponPlayCommand {
			get {
				return _weaponPlayCommand;
			}
			set {
				_weaponPlayCommand = value;
			}
		}

		public int currentUseNum {
			get {
				return _currentUseNum;
			}
			set {
				_currentUseNum = value;
				if(_numClip != null) {
					// Shows uses left, not uses spent: totalUseNum 3 and _currentUseNum 1 display
					// "2".
					_numClip.text = (totalUseNum - _currentUseNum) + string.Empty;
				}
			}
		}

		protected virtual void initWeapon () {
		}

		protected void initPlayPos () {
		}

		public override void dispose () {
			// Writes the backing field rather than the property, so the label is not redrawn with
			// a meaningless count during teardown.
			_currentUseNum = -99;
			clearWeapon();
			base.dispose();
		}

		protected virtual void clearWeapon () {
			// The three display references are cleared together, keyed on the label being present.
			if (_numClip != null) {
				_useTimeImg = null;
				_numClip = null;
				_clipPmc = null;
			}
		}

		protected void setWeaponMc () {
			updateWeaponDisplay();
		}
		
		public void updateWeaponDisplay () {
			// Nothing to draw until changeStage has bound a robot.
			if (robot == null) {
				return;
			}
			clearWeaponMc();
			updateWeaponTimes();
		}
		
		public void updateWeaponTimes () {
		}
		
		protected void clearWeaponMc () {
		}
		
		public override void changeStage (AbstractRobot getRobot) {
			// The robot's previous weapon is disposed before this one takes its slot; a robot with
			// only a base weapon has that cleared instead.
			if(getRobot.model.weaponObj != null) {
				getRobot.model.weaponObj.dispose();
				getRobot.model.weaponObj = null;
			} else if (getRobot.baseWeapon != null) {
				getRobot.clearBaseWeapon();
			}
			// Must be set before addWeaponProp and setWeaponTimesMc, which both dereference robot.
			robot = getRobot;
			if(isDefaultWeapon) {
			} else {
				getRobot.model.weaponObj = this;
			}
			if(!isDefaultWeapon) {
				addWeaponProp();
				setWeaponTimesMc();
			}
			base.changeStage(getRobot);
		}
		
		protected void setWeaponTimesMc () {
			if(!isDefaultWeapon) {
				robot.view.updateWeapon(_weaponName);
			} else {
			}
		}
		
		protected void addWeaponProp () {
			robot.model.weaponPropArr.Add(this);
		}
		
		public void shootBegin () {
			if(robot != null) {
				robot.shotBegin();
			}
		}
		
		public void shootEnd () {
			if(robot != null) {
				robot.shotEnd();
			}
		}
		
		/// <summary>
		/// Only non-default weapons count uses; once the count reaches the total, the controller
		/// re-arms the robot before this weapon is disposed.
		/// </summary>
		public void changeUseNum () {
			AbstractRobot robotObj = null;
			if(!isDefaultWeapon) {
				// Goes through the property so the label updates; with totalUseNum 3, the third
				// call reaches 3, triggers re-arming and disposes the weapon.
				currentUseNum++;
				if(currentUseNum >= totalUseNum) {
					robotObj = robot;
					robotObj.controller.initWeapon();
					dispose();
				}
			}
		}

		protected virtual void bombDown () {
			if(robot != null) {
				robot.itemUse(name);
			}
		}
		
		protected bool canAttack () {
			// True only when no play command is pending and the robot itself allows attacking.
			if(_weaponPlayCommand == null && robot.canAttack()) {
				return true;
			}
			return false;
		}
		
		protected void bombUp () {
		}
	}
}
