/*
 * Connects the on-screen joystick, the Fire button and the special buttons to an AndroidRobot. The
 * constructor subscribes to static BaseGame joystick and button events and hooks each special
 * button's click. Because those events are static, they keep calling this object until
 * RemoveControl unsubscribes. Joystick motion becomes a direction event for the robot's
 * interactiveController, and releasing the stick sends a stop. Fire places a bomb, and the special
 * button runs the first ability handler that applies.
 */
using UnityEngine;
using BattleTank;
using UnityEngine.EventSystems;

using System;
using UnityEngine.UI;

namespace BoomOnline
{
	[Serializable]
	public class ButtonSpecial
	{
		public GameObject button;
		public Image bold;
		public Image light;
		public Text number;
		
		[HideInInspector]
		public bool isActive = false;		// game object -> true is activate button , false is deactivate button
		[HideInInspector]
		public float lastTimeShoot;			// recode last time robot shoot
		[HideInInspector]
		public float intervalTimeShoot;		// recode time robot deactivate button and allow shoot bomb again
		
		/// <summary>
		/// Fraction of the cooldown still left. With lastTimeShoot 10 and intervalTimeShoot 4, it
		/// returns 0.75 at time 11 and 0 at time 14, and it goes negative after that.
		/// </summary>
		public float GetRatio()
		{
			return 1 - ( (Time.time - lastTimeShoot) / intervalTimeShoot);
		}
	}
	
	public class RobotGui
	{
		public AndroidRobot parentCharacter;
		
		private ButtonSpecial[] buttonSpecials;
		
		public RobotGui(AndroidRobot getParentCharacter, ButtonSpecial[] getButtonSpecials)
		{
			parentCharacter = getParentCharacter;
			BaseGame.EasyJoystick.On_JoystickMove += On_JoystickMove;
			BaseGame.EasyJoystick.On_JoystickMoveEnd += On_JoystickMoveEnd;
			
			BaseGame.EasyButton.On_ButtonPress += On_ButtonPress;
			
			buttonSpecials = getButtonSpecials;
			for( int i = 0 ; i < buttonSpecials.Length ; i ++ ){
				// The name is copied into a local so that each click listener keeps its own
				// button's name.
				string tmpButtonName = buttonSpecials[i].button.name;
				buttonSpecials[i].button.GetComponent<Button>().onClick.AddListener( (() => { ClickButtonSpecial(tmpButtonName); }) );
				
				// Every special button starts deactivated, with its last shot time set to the time
				// of construction.
				DeActiveButtonSpecial( i );
			}
		}
		
		public void RemoveControl()
		{
			BaseGame.EasyJoystick.On_JoystickMove -= On_JoystickMove;
			BaseGame.EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;
			BaseGame.EasyButton.On_ButtonPress -= On_ButtonPress;
		}
		
		void On_JoystickMove (BaseGame.MovingJoystick move)
		{
			Vector2 tmpJoyValue = move.joystickValue;
			
			// The larger axis wins: (0.6, -0.8) sends DOWN. Equal magnitudes, including a centred
			// stick, send nothing.
			if( Mathf.Abs( tmpJoyValue.x ) > Mathf.Abs( tmpJoyValue.y ) )		// move x
			{
				if( tmpJoyValue.x > 0 ){	// move right
					parentCharacter.interactiveController.actionHandle( new AIEvent(string.Empty, Direction.RIGHT) );
				} else if( tmpJoyValue.x < 0 ){	// move left
					parentCharacter.interactiveController.actionHandle( new AIEvent(string.Empty, Direction.LEFT) );
				}
			} else if( Mathf.Abs( tmpJoyValue.x ) < Mathf.Abs( tmpJoyValue.y ) )	// move y
			{
				if( tmpJoyValue.y > 0 ){	// move up
					parentCharacter.interactiveController.actionHandle( new AIEvent(string.Empty, Direction.UP) );
				} else if( tmpJoyValue.y < 0 ){		// move down
					parentCharacter.interactiveController.actionHandle( new AIEvent(string.Empty, Direction.DOWN) );
				}
			}
				
		}
		
		void On_JoystickMoveEnd (BaseGame.MovingJoystick move)
		{
			// The stop event carries the robot's current direction together with KEY_UP.
			parentCharacter.interactiveController.stopHandle(new AIEvent( parentCharacter.model.robotDirect, RobotAction.KEY_UP ) );
		}
		
		void On_ButtonPress (string buttonName)
		{
			if( buttonName == "Fire" ){
				parentCharacter.interactiveController.bomb_downHandler( new AIEvent (string.Empty) );
			}
		}
		
		public void ClickButtonSpecial( string getButton )
		{
			Debug.Log( getButton );
			switch (getButton) {
				case "Bomb1":
					Debug.Log("bomb 1");
					DeActiveButtonSpecial( 0 );
					Debug.Log( parentCharacter );
					Debug.Log( parentCharacter.controller.specialHandler );
					// Only Bomb1 is handled, and the button is deactivated before any handler
					// runs. Handlers are tried in order and only one runs: first the heart-bomb
					// handler, but only while the robot has bombs in bombArr, then the rideable
					// handler, then the special handler.
					if( parentCharacter.controller.heartWithBombHandler != null && parentCharacter.model.bombArr.Count > 0 ){
						parentCharacter.controller.heartWithBombHandler();
					} else if( parentCharacter.controller.rideableHandler != null ){
						parentCharacter.controller.rideableHandler();
					} else if( parentCharacter.controller.specialHandler != null ){
						parentCharacter.controller.specialHandler();
					}
					break;
			}
		}
		
		#region button special
		
		private void ActiveButtonSpecial( int getIndex )
		{
			buttonSpecials[getIndex].bold.fillAmount = 0;
			buttonSpecials[getIndex].light.fillAmount = 0;
			buttonSpecials[getIndex].isActive = true;
		}
		
		private void DeActiveButtonSpecial( int getIndex )
		{
			buttonSpecials[getIndex].lastTimeShoot = Time.time;
			buttonSpecials[getIndex].isActive = false;
		}
		
		#endregion
	}
}
