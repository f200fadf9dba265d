using UnityEngine;

namespace Jewel
{
	/// <summary>
	/// A decoy of a fighter: it stands in front of its owner and takes the next enemy shot.
	/// </summary>
	public class JewCharacterIllusion : MonoBehaviour
	{
		public Transform imgCharacter;
		public int typePlayer;

		public void setupHeroIllusion(JewCharacter getOwnCharacter, int getFaceDirection, int getImgHeroStand)
		{
			typePlayer = getOwnCharacter.typePlayer;
			imgCharacter.renderer.material.mainTexture = JewGameData.objData.imgCharacter[getImgHeroStand];
			imgCharacter.localScale = new Vector3(-Mathf.Abs(imgCharacter.localScale.x)*getFaceDirection, imgCharacter.localScale.y, imgCharacter.localScale.z);
		}

		public void interactionIllusion()
		{
			Destroy(this.gameObject);
		}
	}
}
