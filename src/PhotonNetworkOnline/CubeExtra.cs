/*
 * Synchronises a networked object's position by extrapolation. The owner writes its local position
 * and rotation into the Photon stream. Each remote copy records the received position and derives
 * a velocity from the last two updates. It then keeps moving along that velocity every frame until
 * the next update arrives.
 */
using UnityEngine;


namespace PhotonNetworkOnline
{
		using UnityEngine;
		
		[RequireComponent(typeof(PhotonView))]
		public class CubeExtra : Photon.MonoBehaviour
		{
		    private float lastTime;
		    private Vector3 latestCorrectPos = Vector3.zero;
		    private Vector3 lastMovement = Vector3.zero;
		
		    public void Awake()
		    {
		        // Only remote copies keep Update running, so the owner's own movement is never
		        // overridden by extrapolation.
		        if (photonView.isMine)
		        {
		            enabled = false;
		        }
		
		        latestCorrectPos = transform.position;
		    }
		
		    // created for the client viewing others, based on update OnPhotonEvent
		
		    public void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
		    {
		        if (stream.isWriting)
		        {
		            Vector3 pos = transform.localPosition;
		            Quaternion rotation = transform.localRotation;
		            stream.Serialize(ref pos);
		            stream.Serialize(ref rotation);
		        }
		        else
		        {
		            Vector3 correctPos = Vector3.zero;
		            Quaternion rotation = Quaternion.identity;
		
		            stream.Serialize(ref correctPos);
		            stream.Serialize(ref rotation);
		
		            // Velocity is distance over the time between updates. For example, (0,0,0) and
		            // then (1,0,0) received 0.5 s apart gives (2,0,0) per second, which Update
		            // adds scaled by frame time.
		            lastMovement = (correctPos - latestCorrectPos) / (Time.time - lastTime);
		            lastTime = Time.time;
		            latestCorrectPos = correctPos;
		
		            transform.position = latestCorrectPos;
		        }
		    }
		
		    public void Update()
		    {
		        transform.localPosition += lastMovement * Time.deltaTime;
		    }
		
		}
}
