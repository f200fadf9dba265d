/*
 * Plays the explosion animation for a ball type by handing its sprite list to the UV animator,
 * then destroys itself after 0.5 s.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Line98
{
	public class Explosion : MonoBehaviour
	{
		public SpriteAnimation[] imageBalls;
		public SpriteRenderer spriteRender;
		public UVAnimationSprite uvAnimationSprite;
		public void StartGame(int getType){
			uvAnimationSprite.listSprites = imageBalls[getType].listSprites;
			Destroy(this.gameObject, 0.5f);
		}
	}
}
