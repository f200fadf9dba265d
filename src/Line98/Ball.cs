/*
 * One Line98 board cell that also serves as a pathfinding node. type selects the sprite; state 1
 * is a preview ball and state 2 a full ball. isBlocked is true only for a positive type in state
 * 2, so empty cells and previews can be crossed. Grow starts a squash-and-bounce animation in
 * Update; Normal stops it and resets scale and position.
 */
using UnityEngine;
using UnityEngine.UI;
using BaseGame;

namespace Line98
{
	public class Ball : MonoBehaviour, INodePathFinder 
	{
		public Transform thisTransform;
		public Transform imgBall;
		public Sprite[] imageBalls;
		[HideInInspector]
		public int width;
		[HideInInspector]
		public int heigth;
		[HideInInspector]
		public int type;
		[HideInInspector]
		public int state;
		public SpriteRenderer spriteRender;
		public bool isSelected;
		private int stateSelected = 1;
		private float lastTimeChange = 0;
		float intervalTimeChange = 0.3f;
		int stateJump = 1;
		float deltaJump = 0.13f;
		public Vector3 normalSize = new Vector3(0.7f, 0.7f, 0.7f);
		public void StartGame(int getType, int getState){
			
			type = getType;
			state = getState;
			SetupImage (type, state);

		}
		
		
		/// <summary>
		/// The node position is the cell's world position.
		/// </summary>
		public Vector3 getNodePosition(){
			return thisTransform.position;
		}
		public bool isBlocked{
			get{
				// Type 3 in state 2 blocks; type 3 in state 1 or type 0 does not.
				if(type > 0 && state == 2){
					return true;
				} else {
					return false;
				}
			}
		}
		/// <summary>
		/// Every step costs the same zero, so path cost does not depend on which cells are crossed.
		/// </summary>
		public float getNodeCost{
			get { return 0;}
		}
		
		
		/// <summary>
		/// Only a preview in state 1 grows to state 2; calling again has no effect.
		/// </summary>
		public void IncreaseState(){
			if(state == 1){
				state = 2;
				SetupImage (type, state);
			}
		}
		void Update()
		{
			AnimationSelected ();
		}
		
		
		void SetupImage (int getType, int getState)
		{						
			if(getState == 1){			
				// Previews show at half size only when GamePlay.isNextBall is 1; otherwise their
				// scale is zero.
				if(GamePlay.isNextBall == 1){
					spriteRender.transform.localScale = 0.5f*normalSize;
				} else {
					spriteRender.transform.localScale = 0*normalSize;
				}
			} else {
				spriteRender.transform.localScale = normalSize;
			}
			// imageBalls is indexed by type, including type 0, so it needs an entry for every type
			// in use.
			spriteRender.sprite = imageBalls[getType];
		}	
		
		/// <summary>
		/// Only sets the flag; the animation adds offsets to the current scale and position, which
		/// is why Normal resets both.
		/// </summary>
		public void Grow(){
			isSelected = true;
		}
		public void Normal(){
			isSelected = false;
			spriteRender.transform.localScale =  normalSize;
			spriteRender.transform.localPosition = Vector3.zero;
		}
		/// <summary>
		/// Width and height trade 0.25 units per second, switching direction every 0.3 s. The
		/// sprite rises at 0.3 units per second until y passes 0.13, about 0.43 s, then falls below
		/// 0.
		/// </summary>
		void AnimationSelected(){
			if(isSelected){
				var tmpZoom = Time.deltaTime*0.25f;
				if(stateSelected == 1){
					spriteRender.transform.localScale += new Vector3(-tmpZoom, tmpZoom, 0);
					if(Time.time - lastTimeChange > intervalTimeChange){
						lastTimeChange = Time.time;
						stateSelected = 2;
					}
				} else {
					spriteRender.transform.localScale += new Vector3(tmpZoom, -tmpZoom, 0);
					
					if(Time.time - lastTimeChange > intervalTimeChange){
						lastTimeChange = Time.time;
						stateSelected = 1;
					}
				}
				
				tmpZoom = Time.deltaTime*0.3f;
				if(stateJump == 1){
					spriteRender.transform.localPosition += new Vector3(0, tmpZoom, 0);
					
					if(spriteRender.transform.localPosition.y > deltaJump){
						stateJump = 2;
					}
				} else {
					spriteRender.transform.localPosition += new Vector3(0, -tmpZoom, 0);
					
					if(spriteRender.transform.localPosition.y < 0){
						stateJump = 1;
					}
				}
			}
		}
	}
}
