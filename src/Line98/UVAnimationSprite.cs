/*
 * Cycles a SpriteRenderer through listSprites at framesPerSecond, counted from Start; with isClamp
 * it stops updating after uvAnimationTile frames, keeping the last one shown.
 */
using UnityEngine;
using System;

namespace Line98{
public class UVAnimationSprite : MonoBehaviour{
	public int uvAnimationTile = 2;
	public float framesPerSecond = 5f;
	public Sprite[] listSprites;
	public SpriteRenderer spriteRender;
	private float startTime;
	public bool isClamp;
	
	void Start(){
		startTime = Time.time;
	}
 
	void Update(){
		float index = (Time.time - startTime) * framesPerSecond;
		if(isClamp && index >= uvAnimationTile)
			return;
		
		// Example: 2 tiles at 5 fps, 0.5 seconds in: index 2.5 becomes 0.5, so frame 0.
		index = index % uvAnimationTile;
     
		spriteRender.sprite = listSprites[((int)index)];
		
		
	}
}

[Serializable]
public class SpriteAnimation
{
	public Sprite[] listSprites;
	public float framesPerSecond = 5f;
}
}
