using UnityEngine;

namespace SpinTank
{
	/// <summary>
	/// A level organ that slides 2 units each way along x from where the level placed it.
	/// </summary>
	public class MovePlatform : Entity
	{
		private Vector3 startPosition;

		public MovePlatform(UnityEntity getUnityEntity)
		{
			unityEntity = getUnityEntity;
			startPosition = unityEntity.thisTransform.position;
		}

		public override void UpdateGame()
		{
			unityEntity.thisTransform.position = startPosition + new Vector3(2 * Mathf.Sin(Time.time), 0, 0);
		}
	}
}
