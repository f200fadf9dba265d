using UnityEngine;

namespace BaseGame
{
	public class UVAnimationSprite : MonoBehaviour
	{
    	public Transform imgObj;
		public Transform imgShadow;
		public Renderer imgRender;
		public Material matStand;
		public Material matAttack;
		public Material matTree;
		
		// Sprite Sheet
		public int uvAnimationTileX = 2;
		public int uvAnimationTileY = 1;
		public float framesPerSecond = 5.0f;
		
		// Animation Sprite
		[HideInInspector]
		public bool isAutoUpdate = true;
		
		/// <summary>
		/// Set isAutoUpdate to false to drive frames by hand through updateFrame.
		/// </summary>
		void Update()
		{
			// Run UVAnimation Sprite (watch framesPerSecond)
			if(isAutoUpdate == true)
			{
				// Uses absolute Time.time, so instances with the same sheet and rate animate in
				// step.
				float index  = Time.time * framesPerSecond;
		        // repeat when exhausting all frames
		        index = index % (uvAnimationTileX * uvAnimationTileY);

		        // Size of every tile
		        Vector2 size = new Vector2 (1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);
		    
		        // split into horizontal and vertical index
		        int uIndex = Mathf.FloorToInt(index % uvAnimationTileX);
		        int vIndex = Mathf.FloorToInt(index / uvAnimationTileX);
		    
		        // build offset
		        // v coordinate is the bottom of the image in opengl so we need to invert.
		        Vector2 offset = new Vector2 (uIndex * size.x, 1.0f - size.y - vIndex * size.y);
				// Reading Renderer.material gives this renderer its own material instance, so
				// other objects sharing the material are unaffected.
				imgRender.material.SetTextureOffset ("_MainTex", offset);
		        imgRender.material.SetTextureScale ("_MainTex", size);
			}
		}
		
		/// <summary>
		/// Shows one tile directly. getFrame is not wrapped, so keep it below tileX*tileY. Example:
		/// frame 5 on a 4x2 sheet gives offset (0.25, 0).
		/// </summary>
		public void updateFrame(int getFrame)
		{
			// --- Update Frame ---
			
		    // Size of every tile
		    Vector2 size = new Vector2 (1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);
		    
		    // split into horizontal and vertical index
		    int uIndex = getFrame % uvAnimationTileX;
		    int vIndex = getFrame / uvAnimationTileX;
		    
		    // build offset
		    // v coordinate is the bottom of the image in opengl so we need to invert.
		    Vector2 offset = new Vector2 (uIndex * size.x, 1.0f - size.y - vIndex * size.y);
		    
    		imgRender.material.SetTextureOffset ("_MainTex", offset);
		    imgRender.material.SetTextureScale ("_MainTex", size);
		}
	}
}
