/*
 * Plays a flipbook from a tile sheet by shifting the material's texture offset each frame. The
 * frame counter advances at framesPerSecond, wraps within numberFrame and starts at startFrame,
 * and rows are counted down from the top of the sheet.
 */
using UnityEngine;

using BaseGame;

namespace FishJoy{
public class FishJoyUVAnimation : MonoBehaviour {

	public int startFrame;
	public int uvAnimationTileX = 2;
	public int uvAnimationTileY = 1;
	
	public float framesPerSecond = 5;
	
	// Use this for initialization
	void Start () {
	}
		
	// Update is called once per frame
	void Update () {
		float index = Time.time * framesPerSecond;
		// With fps 5, numberFrame 2 and tileX 2 at time 0.3 s, index 1.5 gives uIndex 1 and vIndex
		// 0, so the offset is (0.5, 0).
		index = index % numberFrame + startFrame;
		Vector2 size = new Vector2(1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);
		int uIndex = Mathf.FloorToInt(index % uvAnimationTileX);
		int vIndex = Mathf.FloorToInt(index / uvAnimationTileX);
		Vector2 offset = new Vector2(uIndex * size.x, 1.0f - size.y - vIndex * size.y);
		
		renderer.material.SetTextureOffset("_MainTex", offset);
		renderer.material.SetTextureScale("_MainTex", size);

	}
	
	public int numberFrame = 1;
}
}
