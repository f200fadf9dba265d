using UnityEngine;

namespace PhotonNetworkOnline
{
		[RequireComponent(typeof(Rigidbody))]
		[RequireComponent(typeof(PhotonView))]
		public class OnAwakePhysicsSettings : Photon.MonoBehaviour
		{
		    void Awake()
		    {
		        // Copies owned by other players are made kinematic so local physics does not fight
		        // their synced position.
		        if (!photonView.isMine)
		        {
		            Rigidbody body = GetComponent<Rigidbody>();
		
		            // it could be, that Unity pauses physics simulation (which would affect the body if it was active)
		            if (body != null)
		                body.isKinematic = true;
		        }
		    }
		}
}
