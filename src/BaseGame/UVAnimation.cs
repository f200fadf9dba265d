using UnityEngine;

namespace BaseGame
{
	public class UVAnimation : MonoBehaviour
	{
		private float startTime;
		public bool isClamp;
		
		public int uvAnimationTileX = 2;
		public int uvAnimationTileY = 1;
		public float framesPerSecond = 5.0f;
		
		void Start()
		{
			startTime = Time.time;
		}
		
		void Update()
		{
			// Example: a 2x1 sheet at 5 fps after 0.3 s gives index 1.5, which is tile u=1, v=0.
			float index  = (Time.time - startTime) * framesPerSecond;
			// With isClamp, updates stop after the last tile, so that frame stays on screen.
			if(isClamp && index >= (uvAnimationTileX * uvAnimationTileY)) {
				return;
			}
	        // repeat when exhausting all frames
	        index = index % (uvAnimationTileX * uvAnimationTileY);

	        // Size of every tile
	        Vector2 size = new Vector2 (1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);
	    
	        // split into horizontal and vertical index
	        int uIndex = Mathf.FloorToInt(index % uvAnimationTileX);
	        // Rows count downward, and the offset flips v so that frame 0 is the top-left tile.
	        int vIndex = Mathf.FloorToInt(index / uvAnimationTileX);
	    
	        // build offset
	        // v coordinate is the bottom of the image in opengl so we need to invert.
	        Vector2 offset = new Vector2 (uIndex * size.x, 1.0f - size.y - vIndex * size.y);
	    
	        renderer.material.SetTextureOffset ("_MainTex", offset);
	        renderer.material.SetTextureScale ("_MainTex", size);
		}
	}
}
