/*
 * Photon network component that holds a reference to its robot.
 */
namespace BoomOnline
{
	public class UnityEntityNetwork : Photon.MonoBehaviour
	{
		public AbstractRobot robot;
	}
}
