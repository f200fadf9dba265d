/*
 * Sets the main texture's horizontal scale to the given value; vertical stays one.
 */
using UnityEngine;

namespace Jewel
{
	public class JewShootUV : MonoBehaviour
	{
		public Renderer uvStatic;
		public void setDirectionImage(float getDirection)
		{
			uvStatic.material.SetTextureScale("_MainTex",new Vector2(getDirection, 1f));
		}
	}
}
