/*
 * Keeps a plane in step over Photon: the owning client writes its position and scroll speed each
 * serialization, and every other client reads them back for its copy of that plane.
 */
namespace BirdRace
{
/*** Omni GamePlay ***/
using UnityEngine;

public class BirdCharacterNetwork : Photon.MonoBehaviour
{
    [HideInInspector]
    public bool isMine = false;

    public Transform thisTransform;
    public BirdPlane plane;

    [HideInInspector]
    public Vector3 correctPlayerPos = Vector3.zero;
    private float correctSpeed = 5;
    
    /* Sent each frame by OnPhotonSerializeView(). */
    void OnPhotonSerializeView (PhotonStream stream, PhotonMessageInfo info)
    {
        if(stream.isWriting)
        {
            stream.SendNext(thisTransform.position);
            stream.SendNext(plane.planeMovement.scrollSpeed);
        }
        else
        {
            // Values must be read in the order they were written: position first, then speed.
            correctPlayerPos = (Vector3)stream.ReceiveNext();
            
            /* Update other player's variables */
            correctSpeed = (float)stream.ReceiveNext();
            // The remote speed is applied at once, while the position is only stored in
            // correctPlayerPos.
            plane.planeMovement.scrollSpeed = correctSpeed;
            plane.planeGamePlay.UpdateMenu();
        }
    }
}
}
