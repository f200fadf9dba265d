using UnityEngine;

namespace BaseGame
{
	public class UVStatic : MonoBehaviour
	{
		public int uvAnimationTileX = 4;
		public int uvAnimationTileY = 1;
		
		public void SetImage(int getIndex)
		{
			// --- Update Frame ---
			// Calculate index
    		int index = getIndex;
			
	        // The index wraps, so 5 on the default 4x1 sheet shows tile 1.
	        index = index % (uvAnimationTileX * uvAnimationTileY);

		    // Size of every tile
		    Vector2 size = new Vector2 (1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);
		    
		    // split into horizontal and vertical index
		    int uIndex = index % uvAnimationTileX;
		    int vIndex = index / uvAnimationTileX;
		    
		    // build offset
		    // v coordinate is the bottom of the image in opengl so we need to invert.
		    Vector2 offset = new Vector2 (uIndex * size.x, 1.0f - size.y - vIndex * size.y);
		    
    		renderer.material.SetTextureOffset ("_MainTex", offset);
		    renderer.material.SetTextureScale ("_MainTex", size);
		}
		
		public void setDirectionImage(int getDirection)
		{
			// A getDirection of -1 mirrors the texture horizontally and 1 shows it normally.
			// Either one overwrites the tile scale set by SetImage.
			renderer.material.SetTextureScale ("_MainTex", new Vector2 (getDirection, 1.0f));
		}
		
		public void setTextureImage(Texture2D getImage)
		{
			renderer.material.mainTexture = getImage;
		}
	}
}
