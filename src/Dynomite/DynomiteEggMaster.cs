/*
 * Holds one egg's game-space state and rendering and is stepped by the gameplay through
 * UpdateGame. Along the way it writes the shared values lowestegg, lowestcell, colorarray and
 * babyshaker back to DynomiteGameData.gamePlay. Active eggs scroll by eggstep and are placed
 * through getRealX and getRealY. Eggs that are not active are not moved here and are destroyed
 * once they stay still above world y 1. Turning an egg off makes it blank, lowers its color count
 * and row count, and releases any shake it held.
 */
using UnityEngine;
using System.Collections;
using BaseGame;

namespace Dynomite
{
	public class DynomiteEggMaster : MonoBehaviour {
		public Transform thisTransform;
		public Renderer thisRender;
		public SpriteRenderer specialRender;
		Vector3 thisPosition;
		public Material[] eggMats;
		public Sprite[] specialEggMats;
		[HideInInspector] public int typeSpecial;


		[HideInInspector] public float _x;
		[HideInInspector] public float _y;
		[HideInInspector] public float holdx;
		[HideInInspector] public float holdy;
		[HideInInspector] public int depth;
		public int active;
		[HideInInspector] public int cellcount;
		
		[HideInInspector] public int fillable;
		
		[HideInInspector] public int frame;
		[HideInInspector] public int row;
		[HideInInspector] public int tnt;
		[HideInInspector] public int babyshake;

		int connected;
		int concount;
		int remove;
		float preY;
		int counterStand;
		
		void Start ()
		{
			babyshake = 0;
			dotnt ();
		}	
		
		public void UpdateGame ()
		{
			GameLoop ();
		}
		
		void GameLoop ()
		{
			remove = 0;
			
			if (active == 1) {
				_y += DynomiteGameData.gamePlay.eggstep;

				// Blank eggs are skipped, so lowestegg and lowestcell track only filled eggs.
				// EndlessMode.getSpeed reads lowestegg.
				if (DynomiteGameData.gamePlay.lowestegg < _y) {
					if (frame != DynomiteGameData.gamePlay.blankegg) {
						DynomiteGameData.gamePlay.lowestegg = _y;
					}
				}
				
				if (cellcount < DynomiteGameData.gamePlay.lowestcell) {
					if (frame != DynomiteGameData.gamePlay.blankegg) {
						DynomiteGameData.gamePlay.lowestcell = cellcount;
					}
				}
				
				if (400 < _y) {
					remove = 1;
				}
				
				SetPosition ();
				
				if (remove == 2) {			
					turnoff ();		
				}
				
				if (0 < connected) {
					concount++;
				}
				
				if (concount == 30) {
					connected = 0;
					concount = 0;
				}
			} else {
				// Requires exact float equality. Example: with y at 3.2 on calls 1 to 5, call 1
				// resets the counter and call 5 destroys the egg.
				if (thisTransform.position.y > 1) {
					if (thisTransform.position.y != preY) {
						preY = thisTransform.position.y;
						counterStand = 0;
					} else {
						counterStand++;
						if (counterStand > 3) {
							GameObject.Destroy (gameObject);
						}
					}
				}
			}
		}
		
		public void SetPosition ()
		{
			thisPosition.x = DynomiteGameData.gamePlay.getRealX (_x);
			thisPosition.y = DynomiteGameData.gamePlay.getRealY (_y);
			thisPosition.z = 0;

			thisTransform.position = thisPosition;
		}
		
		public void gotoAndStop (int getFrame)
		{
			frame = getFrame;
			// Setting sharedMaterial swaps the asset reference without a per-egg copy. getFrame
			// must be a valid index into eggMats.
			thisRender.sharedMaterial = eggMats [getFrame];
		}
		
		public void gotoAndPlay (int getFrame)
		{
			frame = getFrame;
			thisRender.sharedMaterial = eggMats [getFrame];
		}

		public void SetSpecialEgg (int getTypeSpecial)
		{
			typeSpecial = getTypeSpecial;
			// Zero or a negative value hides the overlay. A positive type must be a valid index
			// into specialEggMats.
			if (typeSpecial > 0) {
				specialRender.gameObject.SetActive (true);
				specialRender.sprite = specialEggMats [typeSpecial];
			} else {
				specialRender.gameObject.SetActive (false);
			}
		}

		public void turnoff ()
		{
			// Blank eggs return early, so colorarray is not decremented twice for the same egg.
			if (frame == DynomiteGameData.gamePlay.blankegg) {
				return;
			}
			
			remove = 0;
			tnt = 0;
			DynomiteGameData.gamePlay.colorarray [frame]--;
			gotoAndPlay (DynomiteGameData.gamePlay.blankegg);
			SetSpecialEgg (0);
			
			DynomiteGameData.gamePlay.updaterow (- 1, row);
			if (0 < babyshake) {
				babyshake = 0;
				DynomiteGameData.gamePlay.removefrombabyshakers ();
			}
		}

		public void dotnt ()
		{
			// Default -2 means no tnt. A non-blank egg gets 1 to 3 when getrandom(3) returns 0,
			// because Range(0, 3) returns 0 to 2.
			tnt = -2;
			if (frame == DynomiteGameData.gamePlay.blankegg) {
				return;
			}

			if (DynomiteGameData.gamePlay.getrandom (3) == 0) {
				tnt = Random.Range( 0, 3) + 1;
			}
		}

		void startbabyshaker ()
		{
			if (frame == DynomiteGameData.gamePlay.blankegg) {
				return;
			}
						
			if (0 < tnt) {
				return;
			}

			// The shared babyshaker flag lets only one egg shake at a time. The start position is
			// kept in holdx and holdy.
			if (DynomiteGameData.gamePlay.babyshaker == 1) {				
				return;
			}
						
			babyshake = 1;
			holdx = this._x;
			holdy = this._y;
			DynomiteGameData.gamePlay.babyshaker = 1;
		}

		public void dobabyshaker ()
		{
			babyshake++;
			// babyshake starts at 1, so the shake ends on the 125th call and clears both this
			// counter and the shared flag.
			if (125 < babyshake) {
				babyshake = 0;
				DynomiteGameData.gamePlay.babyshaker = 0;
			}
		}

		public void HitEffect ()
		{
			StartCoroutine (LoopHitEffect ());
		}

		/// <summary>
		/// Squashes and then stretches the egg over eight scale steps separated by 0.01 s waits,
		/// ending at unit scale.
		/// </summary>
		IEnumerator LoopHitEffect ()
		{
			thisTransform.localScale = new Vector3 (1.025f, 0.925f, 1f);
			yield return new WaitForSeconds (0.01f);
			thisTransform.localScale = new Vector3 (1.05f, 0.95f, 1f);
			yield return new WaitForSeconds (0.01f);
			thisTransform.localScale = new Vector3 (1.025f, 0.925f, 1f);
			yield return new WaitForSeconds (0.01f);
			thisTransform.localScale = new Vector3 (1f, 1f, 1f);
			yield return new WaitForSeconds (0.01f);
			thisTransform.localScale = new Vector3 (0.925f, 1.025f, 1f);
			yield return new WaitForSeconds (0.01f);
			thisTransform.localScale = new Vector3 (0.95f, 1.05f, 1f);
			yield return new WaitForSeconds (0.01f);
			thisTransform.localScale = new Vector3 (0.925f, 1.025f, 1f);
			yield return new WaitForSeconds (0.01f);
			thisTransform.localScale = new Vector3 (1f, 1f, 1f);
		}
	}
}
