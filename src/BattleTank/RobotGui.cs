/*
 * Turns touch input into robot actions and runs the cooldowns of the special-weapon buttons. The
 * constructor subscribes to static joystick and button events and wires each special button's
 * click. RemoveControl detaches the static events, so it must be called before this object is
 * dropped, or they keep sending input to it. UpdateGame, called repeatedly, counts down every
 * inactive special button and reactivates it when its cooldown has passed. A click spends
 * ammunition, restarts that button's cooldown and fires the weapon.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace BattleTank
{
	[System.Serializable]
	public class ButtonSpecial
	{
		public GameObject button;
		public Image bold;
		public Image light;
		public Text number;
		
		[HideInInspector]
		public bool isActive;
		[HideInInspector]
		public float lastTimeShoot;
		[HideInInspector]
		public float intervalTimeShoot;

		public float GetRatio ()
		{
			// Fraction of the cooldown still left. With a 10 s interval and 4 s since the last
			// shot it gives 0.6, falling to 0 as the cooldown ends.
			return 1 - ( Time.time - lastTimeShoot ) / intervalTimeShoot;
		}
	}

	//Class quản lý sự kiện màn hình chơi
	public class RobotGui
	{
		//Dữ liệu biến
		private float intervalTimeShoot = GameData.gameDesign.intervalTimeShoot;
		private AbstractTankRobot robot;
		/// <summary>
		/// Time of the last Fire shot. It starts at 0, so the first shot needs Time.time to be past
		/// intervalTimeShoot.
		/// </summary>
		private float lastTimeShoot;
		private ButtonSpecial [] buttonSpecials;
		
		//Hàm khởi tạo
		public RobotGui ( AbstractTankRobot getParentCharacter, ButtonSpecial [] getButtonSpecials )		
		{
			robot = getParentCharacter;
			
			//Thêm bộ xử lý sự kiện
			BaseGame.EasyJoystick.On_JoystickMove += new BaseGame.EasyJoystick.JoystickMoveHandler ( On_JoystickMove );
			BaseGame.EasyJoystick.On_JoystickMoveEnd += new BaseGame.EasyJoystick.JoystickMoveEndHandler ( On_JoystickMoveEnd );
			BaseGame.EasyButton.On_ButtonPress += new BaseGame.EasyButton.ButtonPressHandler ( On_ButtonPress );
			
			buttonSpecials = getButtonSpecials;			
			for ( int i=0; i<buttonSpecials.Length; i++ ) {
				// Copied into a local declared inside the loop so that each listener captures its
				// own button name.
				string tmpButtonName = buttonSpecials [i].button.name;
				buttonSpecials [i].button.GetComponent<Button> ().onClick.AddListener( () => {
					ClickButtonSpecial ( tmpButtonName );
				});
				// Every button starts inactive, so its cooldown runs from the moment of
				// construction.
				DeActiveButtonSpecial ( i );
			}
			
			// Requires at least two buttons. ClickButtonSpecial treats index 0 as Bomb1 and index
			// 1 as Bomb2.
			buttonSpecials [0].intervalTimeShoot = GameData.gameDesign.timeColdDownSpecial;
			buttonSpecials [1].intervalTimeShoot = GameData.gameDesign.timeColdDownTurret;
		}
		
		//Hàm cập nhật cấu hình game
		public void UpdateGame ()
		{
			for ( int i=0; i < buttonSpecials.Length; i++ ) {
				if ( ! buttonSpecials [i].isActive ) {
					// Once the elapsed time exceeds the button's interval, the button is activated
					// and skipped until it is clicked. Until then, the bold image's fill shows the
					// remaining ratio.
					if ( Time.time - buttonSpecials [i].lastTimeShoot > buttonSpecials [i].intervalTimeShoot ) {
						ActiveButtonSpecial ( i );
					} else {
						var ratio = buttonSpecials [i].GetRatio ();
						buttonSpecials [i].bold.fillAmount = ratio;
					}
				}
			}
		}
		
		public void RemoveControl ()
		{
			//Gỡ bỏ bộ xử lý sự kiện
			BaseGame.EasyJoystick.On_JoystickMove -= new BaseGame.EasyJoystick.JoystickMoveHandler ( On_JoystickMove );
			BaseGame.EasyJoystick.On_JoystickMoveEnd -= new BaseGame.EasyJoystick.JoystickMoveEndHandler ( On_JoystickMoveEnd );
			BaseGame.EasyButton.On_ButtonPress -= new BaseGame.EasyButton.ButtonPressHandler ( On_ButtonPress );
		}
		
		//Hàm xử lý sự kiện khi di chuyển joystick
		private void On_JoystickMove ( BaseGame.MovingJoystick move ) {
			
			var vMove = move.joystickValue;
			// The larger axis wins. When both magnitudes are equal, including a centred stick, no
			// event is sent.
			if ( Mathf.Abs ( vMove.x ) > Mathf.Abs ( vMove.y ) ) {
				if ( vMove.x > 0 ) {
					robot.interactiveController.actionHandle ( new AIEvent ( string.Empty, Direction.RIGHT ) );
				} else if ( vMove.x < 0 ) {
					robot.interactiveController.actionHandle ( new AIEvent ( string.Empty, Direction.LEFT ) );
				}
			} else if ( Mathf.Abs ( vMove.x ) < Mathf.Abs ( vMove.y ) ) {
				if ( vMove.y > 0 ) {
					robot.interactiveController.actionHandle ( new AIEvent ( string.Empty, Direction.UP ) );
				} else if ( vMove.y < 0 ) {
					robot.interactiveController.actionHandle ( new AIEvent ( string.Empty, Direction.DOWN ) );
				}
			}
		}
		
		//Xử lý sự kiện khi kết thúc di chuyển joystick
		private void On_JoystickMoveEnd ( BaseGame.MovingJoystick move) {
			// The stop event carries the model's current direction together with a KEY_UP action.
			robot.interactiveController.stopHandle ( new AIEvent ( robot.model.robotDirect , RobotAction.KEY_UP ) );
		}
		
		//Hàm xử lý sự kiện khi người dùng chọn Button
		private void On_ButtonPress ( string buttonName )
		{
			switch ( buttonName ) {
				
				//Bắn vũ khí cơ bản: Đạn
			case "Fire":
				// Example with a 0.5 s interval: a shot at 1.0 blocks further presses until just
				// after 1.5.
				if ( Time.time - lastTimeShoot > intervalTimeShoot ) {
					lastTimeShoot = Time.time;
					robot.controller.shootHandler.Invoke ();
				}
				break;
			}
		}
		
		public void ClickButtonSpecial ( string getButton )
		{
			Debug.Log ( getButton );
			switch ( getButton ) {
				
				//Vũ khí đặc trưng của xe tăng
				case "Bomb1" :
					Debug.Log ( "bomb 1 : " + robot.player );
					// Needs the button to be active and the turret count to be above 0. The count
					// is decremented and displayed before the turret fires.
					if ( buttonSpecials [0].isActive && robot.player.adventureTurretNum > 0 ) {
						robot.player.adventureTurretNum--;
						UpdateNumberTurret ();
						DeActiveButtonSpecial ( 0 );
						robot.controller.turretHandler.Invoke ();
					}
					break;

				//Sử dụng lốp xe
				case "Bomb2" :					
					Debug.Log ( "bomb 2 : " + robot.player );
					// With the FastRideableProp rideable, the special only waits for the cooldown,
					// with no count check or decrement. Otherwise it needs adventureSpecialNum
					// above 0 and spends one.
					if ( robot.player.typeRideableTank == "FastRideableProp" ) {
						if ( buttonSpecials [1].isActive ) {
							UpdateNumberTurret ();
							DeActiveButtonSpecial ( 1 );
							robot.controller.specialHandler.Invoke ();
						}
					} else if ( buttonSpecials [1].isActive && robot.player.adventureSpecialNum > 0 ) {
						robot.player.adventureSpecialNum--;
						UpdateNumberTurret ();
						DeActiveButtonSpecial ( 1 );
						robot.controller.specialHandler.Invoke ();
					}
					break;

			}
		}
		
		//Kích hoạt chức năng
		private void ActiveButtonSpecial ( int getIndex )
		{
			// Clears both fill images, since the bold fill was showing the countdown.
			buttonSpecials [getIndex].bold.fillAmount = 0;
			buttonSpecials [getIndex].light.fillAmount = 0;
			buttonSpecials [getIndex].isActive = true;
		}
		
		//Vô hiệu hóa chức năng
		private void DeActiveButtonSpecial ( int getIndex )
		{
			// Stamping the current time restarts the cooldown that UpdateGame measures.
			buttonSpecials [getIndex].lastTimeShoot = Time.time;
			buttonSpecials [getIndex].isActive = false;
		}
		
		//Cập nhật số lượng đạn
		public void UpdateNumberTurret ()
		{
			buttonSpecials [0].number.text = robot.player.adventureTurretNum + string.Empty;
			buttonSpecials [1].number.text = robot.player.adventureSpecialNum + string.Empty;
		}
	}
}
