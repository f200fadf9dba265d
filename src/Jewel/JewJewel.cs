/*
 * Holds one board jewel's grid position, type and special kind, and turns them into textures plus
 * three flags: move, match and destroy. Type 21 is a blank cell, 100 a rock, 10 to 20 movable but
 * not matchable, and other types fully active. setRock turns a jewel into type 100 and remembers
 * its earlier type, so a later clear can restore it. Positions are offsets from orginPosition at
 * 40 per world unit.
 */
using UnityEngine;

namespace Jewel{
	public class JewJewel : MonoBehaviour {

		public int pRow;
		public int pCol;
		public int pID;
		public int typeJewel;
		public int specialJewel;
		public Transform thisTransform;
		public JewUVCard imgTexture;
		public JewUVCard imgTextureSpecial;
		public float pFrameTimer = -1.0f;
		
		public int pDestRow;
		public bool pDoneSliding ;
		public Vector2 pSwapStep ;
		public int pTempRow;
		public Vector2 targetSwap;
		public Vector3 orginPosition;
		public float speedBlackHole;
		
		public bool isCanMove = true;
		public bool isCanMatch = true;
		public bool isCanDestroy = true;
		public int typeMatch = 0;

		int indexImageJewel = 0;
		
		/// <summary>
		/// Stays -1 until setRock first makes this jewel a rock.
		/// </summary>
		int orginTypeJewel = -1;
		
		void Awake () {
			thisTransform = transform;
			// typeJewel is still 0 here, so the base image also shows 0.
			setSpecialJewel(0);
		}

		public void setJewelSmall(){
			indexImageJewel = 1;
			imgTexture.setTextureImage(JewGameData.objData.imgJewel[indexImageJewel]);
		}
		public void setTypeJewel(int getType){
			typeJewel = getType;
			if(getType>=0){
				if(typeJewel==100){
					imgTexture.SetImage(8);
					isCanMove = false;
					isCanMatch = false;
					isCanDestroy = true;
				}else if(typeJewel==21){
					imgTexture.SetImage(11);
					isCanMove = false;
					isCanMatch = false;
					isCanDestroy = false;
				}else if(typeJewel==22){
					imgTexture.SetImage(0);
					isCanMove = true;
					isCanMatch = true;
					isCanDestroy = true;
				}else if(typeJewel>=10&&typeJewel<=20){
					imgTexture.SetImage(typeJewel);
					isCanMove = true;
					isCanMatch = false;
					isCanDestroy = false;
				}else{
					imgTexture.SetImage(typeJewel);
					isCanMove = true;
					isCanMatch = true;
					isCanDestroy = true;
				}
			}
		}
		public void setSpecialJewel(int getSpecial){
			// Values outside 0 to gNumSpecialJewel are ignored. Chaos shows base image 0;
			// otherwise only types below 10 redraw their own image.
			if(getSpecial>=0 && getSpecial<=JewGameData.gNumSpecialJewel){
				specialJewel = getSpecial;
				imgTextureSpecial.SetImage(getSpecial);
				if(specialJewel==JewGameData.enumSpecialJewelChaos){
					if(imgTexture!=null)
						imgTexture.SetImage(0);
				}else if(typeJewel <10){
					if(imgTexture!=null)
						imgTexture.SetImage(typeJewel);
				}
				
				// Sets typeJewel to 22 directly, without setTypeJewel, so the three flags keep
				// their current values.
				if(getSpecial==8){
					imgTexture.SetImage(0);
					typeJewel = 22;
				}
			}
		}
		public void setX(float getX){
			// Example: getX 80 places the jewel 2 world units right of orginPosition. setY grows
			// downward.
			thisTransform.position = new Vector3(orginPosition.x+(getX/40f),thisTransform.position.y,thisTransform.position.z);
		}
		public void setY(float getY){
			thisTransform.position = new Vector3(thisTransform.position.x,orginPosition.y-(getY/40f),thisTransform.position.z);
		}
		public void setScaleX(float getScaleX){
			thisTransform.localScale = new Vector3(getScaleX/100f,thisTransform.localScale.y,thisTransform.localScale.z);
		}
		public void setScaleY(float getScaleY){
			thisTransform.localScale = new Vector3(thisTransform.localScale.x,getScaleY/100f,thisTransform.localScale.z);
		}
		/// <summary>
		/// Inverse of setX and setY, in the same 40-per-unit scale with y positive downward.
		/// </summary>
		public float getX(){
			return thisTransform.position.x*40-orginPosition.x*40;
		}
		public float getY(){
			return -(thisTransform.position.y*40)+orginPosition.y*40;
		}
		public Vector3 getPosition(){
			return thisTransform.position;
		}
		public void setRock(int getTypeRock){
			// Types 10 to 21 are never turned into rocks or restored.
			if(typeJewel>=10&&typeJewel<=21){
				return;
			}
			// Kinds 1 and 2 lock the jewel fully, and 5 still lets it be destroyed. A jewel
			// already at 100 keeps its first saved type.
			if(getTypeRock==1 || getTypeRock==2){
				if(typeJewel!= 100){
					orginTypeJewel  = typeJewel;
					typeJewel = 100;
					imgTexture.SetImage(0);
					isCanMove = false;
					isCanMatch = false;
					isCanDestroy = false;
				}
			}else if(getTypeRock == 5){
				if(typeJewel!= 100){
					orginTypeJewel  = typeJewel;
					typeJewel = 100;
					imgTexture.SetImage(0);
					isCanMove = false;
					isCanMatch = false;
					isCanDestroy = true;
				}
			}else if(getTypeRock == 6){
				// Kinds 6 and 7 only pin the jewel in place and leave its type unchanged.
				if(typeJewel!= 100){
					isCanMove = false;
					isCanMatch = true;
					isCanDestroy = true;
				}
			}else if(getTypeRock==7){
				if(typeJewel!= 100){
					isCanMove = false;
					isCanMatch = true;
					isCanDestroy = true;
				}
			}else{
				// Any other kind restores a rock's saved type and sets all three flags back to
				// true.
				if(typeJewel==100){
					typeJewel = orginTypeJewel;
					imgTexture.SetImage(typeJewel);
				}
				isCanMove = true;
				isCanMatch = true;
				isCanDestroy = true;
			}
		}
		
		public void setBlank(){
			setTypeJewel(21);
			setSpecialJewel(0);
			// Overrides image 11 from setTypeJewel(21), so a blank cell shows image 0.
			imgTexture.SetImage(0);
		}
		
		public bool isBlank(){
			if(typeJewel==21){
				return true;
			}
			return false;
		}
	}
}
