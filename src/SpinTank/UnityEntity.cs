/*
 * Links a GameObject to its game-logic Entity, caching components and deciding ownership and
 * destruction for online or offline play.
 */
using BaseGame;
using UnityEngine;

namespace SpinTank
{
    public class UnityEntity : MonoBehaviour
    {
        public UnityEntityNetwork unityEntityNetwork;
        public BaseImageCharacter imgCharacter;

        public Transform thisTransform;
        public BoxCollider thisBoxCollider;
        public Rigidbody thisRigidbody;

        public Transform imgObj;
        public SpriteRenderer thisRenderer;

        public GameObject[] lisGameObjects;
        public string typeEntity;

        [HideInInspector]
        public Entity entity;

        public int type;
        public Sprite[] mats;

        /// <summary>
        /// True when playing offline, or online when this client owns the PhotonView; the online
        /// case needs unityEntityNetwork assigned.
        /// </summary>
        public bool isMineOnline
        {
            get
            {
                if (!BaseGameData.isPlayingOnline || (BaseGameData.isPlayingOnline && unityEntityNetwork.photonView.isMine))
                {
                    return true;
                }
                return false;
            }
        }

        public void Destroy()
        {
            // Online with a network component, destruction is requested through a buffered RPC, so
            // every client receives it, including ones that join later; otherwise the GameObject
            // is destroyed locally.
            if (BaseGameData.isPlayingOnline && unityEntityNetwork != null)
            {
                unityEntityNetwork.photonView.RPC("DestroyClient", PhotonTargets.AllBuffered);
            }
            else
            {
                Destroy(gameObject);
            }
        }

        public void DestroyClient()
        {
            // Only the owner calls PhotonNetwork.Destroy, which removes the object across the
            // network; on other clients this does nothing.
            if (unityEntityNetwork.networkView.isMine) PhotonNetwork.Destroy(gameObject);
        }
    }//end class
}//end namespace
