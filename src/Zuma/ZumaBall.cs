/*
 * Holds the state of one ball in a Zuma chain and draws it. The position is kept in logical _x and
 * _y and reaches the Transform only when SetPosition runs, with z fixed at 0. Frame numbers select
 * a material from mats or tagMats, and outOfScene asks ZumaGameData.gamePlay about the logical
 * position.
 */
using UnityEngine;

namespace Zuma {
	public class ZumaBall : MonoBehaviour {
		[HideInInspector]
		public float pos;
		[HideInInspector]
		public int type;
		[HideInInspector]
		public float _x;
		[HideInInspector]
		public float _y;
		[HideInInspector]
		public float dx;
		[HideInInspector]
		public float dy;
		[HideInInspector]
		public float dr;
		[HideInInspector]
		public float oldx;
		[HideInInspector]
		public float oldy;
		[HideInInspector]
		public float _width;
		[HideInInspector]
		public float _height;
		[HideInInspector]
		public string tag;
		[HideInInspector]
		public int tagID;
		[HideInInspector]
		public float goback_speed;
		[HideInInspector]
		public float goback_speed2;
		[HideInInspector]
		public int depth;
		[HideInInspector]
		public bool removing;
		[HideInInspector]
		public bool checkTag;
		[HideInInspector]
		public int roll_frame;
		[HideInInspector]
		public bool _visible;
		[HideInInspector]
		public ZumaBall left;
		[HideInInspector]
		public ZumaBall right;
		[HideInInspector]
		public ZumaBall link_left;
		[HideInInspector]
		public ZumaBall link_right;
		[HideInInspector]
		public int remove_id;

		public Transform thisTransform;
		public GameObject thisGameObject;

		public Renderer render;
		public Renderer tagRender;
		private Vector3 posTransform;
		public Material[] mats;
		public Material[] tagMats;

		public void SetPosition(){
			posTransform.x = this._x;
			posTransform.y = this._y;
			posTransform.z = 0;
			this.thisTransform.position = posTransform;
		}
		public void gotoAndStop(int getFrame){
			// Assigns sharedMaterial, so no per-renderer copy of the material is made. getFrame
			// must be a valid index into mats.
			this.render.sharedMaterial = this.mats[getFrame];
		}
		public void flowerTagMcGotoAndStop(int getFrame){
			Debug.Log("setTag : " + getFrame);
			this.tagRender.sharedMaterial = this.tagMats[getFrame];
		}
		public void swapDepths(float getDepth){

		}
		/// <summary>
		/// True once the ball has left the scene.
		/// </summary>
		public bool outOfScene(){
			// Uses the logical _x and _y rather than the Transform, so the result can differ from
			// what is drawn until SetPosition runs. ZumaGameData.gamePlay must be assigned before
			// this is called.
			return ZumaGameData.gamePlay.outOfScene(new Vector2(this._x, this._y));
		}
	}

}
