/*
 * Unity component that ties a scene object to its game Entity and keeps references to its
 * renderer, transform, physics body, animator and Photon components. Offline, or when no network
 * component is set, Destroy removes the object directly. Online, it sends a buffered DestroyClient
 * call, so every client, including ones that join later, runs it and only the owning client
 * performs the network destroy.
 */
using UnityEngine;
using System.Collections;

namespace BattleTank
{
	public class UnityEntity : MonoBehaviour
	{
		public string typeEntity;
		public GameObject[] listGameObject;
		
		public SpriteRenderer thisRenderer;
		
		public Transform thisTransform;
		
		public Transform imgObj;
		
		public Rigidbody2D thisRigidbody;
		
		public Animator anim;
		
		public PhotonView photonView;
		
		public UnityEntityNetwork unityEntityNetwork;
		
		public Entity entity;
		
		public bool isMineOnline {
			get {
				// True offline; online, true only when this client owns the entity's photon view.
				if (!BaseGameData.isPlayingOnline || (BaseGameData.isPlayingOnline && unityEntityNetwork.photonView.isMine))
					return true;
				else
					return false;
			}
		}
		
		public void Destroy ()
		{
			if (BaseGameData.isPlayingOnline && unityEntityNetwork != null) {
				unityEntityNetwork.photonView.RPC ("DestroyClient", PhotonTargets.AllBuffered, new object[0]);
			} else {
				GameObject.Destroy (base.gameObject);
			}
		}
		
		public void DestroyClient ()
		{
			if (unityEntityNetwork.networkView.isMine) {
				PhotonNetwork.Destroy (base.gameObject);
			}
		}
		
		public void Destroy (float getTime)
		{
			StartCoroutine (LoopDestroy (getTime));
		}
		
		IEnumerator LoopDestroy (float getTime)
		{
			yield return new WaitForSeconds (getTime);
			Destroy ();
		}
	}
}
