/*
 * Smooths a remote networked object's movement by interpolation. The owner sends its local
 * position and rotation. Each remote copy stores the received position as a target and snapshots
 * where it currently is. Update then blends from that snapshot towards the target, while rotation
 * is applied at once.
 */
using UnityEngine;


namespace PhotonNetworkOnline
{
		using UnityEngine;
		
		[RequireComponent(typeof(PhotonView))]
		public class CubeLerp : Photon.MonoBehaviour
		{
		    private Vector3 latestCorrectPos;
		    private Vector3 onUpdatePos;
		    private float fraction;
		
		    public void Awake()
		    {
		        if (photonView.isMine)
		        {
		            enabled = false;
		        }
		
		        this.latestCorrectPos = transform.position;
		        onUpdatePos = transform.position;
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
		
		            this.latestCorrectPos = correctPos; // save this to move towards it in Update()
		            // Blending starts from wherever the object is when the update arrives, so a
		            // new target received mid-blend continues smoothly instead of jumping.
		            onUpdatePos = transform.localPosition;
		            fraction = 0;
		
		            transform.localRotation = rotation; // this sample doesn't smooth rotation
		        }
		    }
		
		    public void Update()
		    {
		        // Fraction grows by nine per second, so the blend reaches the target after about
		        // 0.11 s, roughly seven frames at 60 fps. Lerp clamps values past 1, so the object
		        // then rests on the target.
		        this.fraction = this.fraction + Time.deltaTime * 9;
		        transform.localPosition = Vector3.Lerp(onUpdatePos, this.latestCorrectPos, this.fraction);
		    }
		
		}
}
