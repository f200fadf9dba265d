/*
 * Swaps the MeshRenderer's material by index from materials, or replaces the current material's
 * main texture.
 */
using UnityEngine;

namespace Jewel
{
	public class JewUVCard : MonoBehaviour
	{
		public Material[] materials;
		public MeshRenderer renderer;
		
		public void SetImage( int getIndex)
		{
			renderer.material = materials[getIndex];
		}
		
		public void setTextureImage(Texture2D getImage)
		{
			renderer.material.mainTexture = getImage;
		}
	}
}
