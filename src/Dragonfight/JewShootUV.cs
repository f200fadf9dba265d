/*
 * Sets the horizontal scale of the main texture on the renderer's material to the given factor and
 * keeps the vertical scale at one.
 */
using UnityEngine;

namespace Dragonfight
{
	public class JewShootUV : MonoBehaviour {
		public Renderer uvStatic;

		public void setDirectionImage (float getDirection)
		{
			uvStatic.material.SetTextureScale ("_MainTex", new Vector2 (getDirection, 1));
		}	
	}
}
