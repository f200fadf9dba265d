/*
 * Integer codes for an AI attack mode, numbered from 1.
 */
namespace SpinTank
{
	public class ModeAttack
	{
		public const int FOLLOW = 1;
		public const int MOVEMENT = 2;
	}
}
