/*
 * Moves the character with a CharacterController. input_speed sets horizontal speed every frame,
 * and Jump sets a launch velocity that gravity reduces until the controller reports ground, unless
 * isFly is set. MegamanCharacterControl turns commands into these calls with fixed values.
 * Jumping, landing and attacking switch the animation to states 4, 3 and 10.
 */
using UnityEngine;
using System;

namespace Megaman
{
	[Serializable]
	public class MegamanCharacterMovement
	{
		public MegamanCharacter characterManager;
		
		public CharacterController character;
		[HideInInspector]
		public bool isFly;
		[HideInInspector]
		public float input_speed;
		Vector3 velocity;

		bool isJumping;
		
		

		public void Jump(Vector3 getV)
		{
			velocity = getV;
			isJumping = true;
			characterManager.characterAnimation.ChangeState(4);
			character.Move( velocity * Time.smoothDeltaTime );
		}
	
		public void UpdateMovement()
		{
			if(!isFly)
			{
				if(isJumping)
				{
					velocity.y += Physics.gravity.y * Time.smoothDeltaTime;
					
					if( character.isGrounded ){
						isJumping = false;
						characterManager.characterAnimation.ChangeState(3);
					}
				}
			}
			
			
		// Overwrites the jump's horizontal speed each frame, so input_speed governs x even
		// mid-jump.
		velocity.x = input_speed;

		character.Move( velocity * Time.smoothDeltaTime );
		}
	}
	
	[Serializable]
	public class MegamanCharacterAttack
	{
		public MegamanCharacter characterManager;
		public void Splash()
		{
			characterManager.characterAnimation.ChangeState(10);
		}
	}
	
	[Serializable]
	public class MegamanCharacterControl
	{
		public MegamanCharacter characterManager;
		private float mvx = 3f;
		/// <summary>
		/// Launch velocity: 3 units per second along x and 5 up.
		/// </summary>
		private Vector3 jump = new Vector3(3f,5f,0);
		
		public void MoveLeft()
		{
			characterManager.characterMovement.input_speed = mvx;
		}
		
		public void MoveRight()
		{
			characterManager.characterMovement.input_speed = -mvx;
		}
		
		public void Jump()
		{
			characterManager.characterMovement.Jump(jump);
		}
		
		public void Splash()
		{
			characterManager.characterAttack.Splash();
		}
	}
}
