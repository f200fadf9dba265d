using UnityEngine;

namespace BattleTank
{
	/// <summary>
	/// One block of a wall, or the falcon. Type 1 (brick) breaks on a hit and counts toward its
	/// group; type 2 (stone, border) stops shots and never breaks; type 5 (the falcon) is
	/// destroyed, and the mode sees it gone.
	/// </summary>
	public class Box : Entity
	{
		public int type;
		private Transform thisTransform;
		private GroupBox groupBox;

		public Box (Transform getTransform, SpriteRenderer getRenderer, int getType, GroupBox getGroupBox)
		{
			thisTransform = getTransform;
			type = getType;
			groupBox = getGroupBox;
			unityEntity = getTransform.GetComponent<UnityEntity> ();
		}

		public void Hit ()
		{
			if (type == 1)
			{
				Object.Destroy (thisTransform.gameObject);
				if (groupBox != null)
				{
					groupBox.CheckDestroy (this);
				}
			}
			else if (type == 5)
			{
				Object.Instantiate (GameData.objData.imgExplosion[2], thisTransform.position, Quaternion.identity);
				Object.Destroy (thisTransform.gameObject);
			}
		}
	}
}
