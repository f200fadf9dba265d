/*
 * Acts as the Photon relay for one character. Shoot and Special send RPCs to all clients, sender
 * included, and each copy runs the same attack method on its local DragonFightCharacter, so every
 * client spawns the shot or effect itself.
 */
using UnityEngine;

namespace Dragonfight
{
    public class DragonFightCharacterNetwork : Photon.MonoBehaviour
    {
        public DragonFightCharacter character;

        /// <summary>
        /// Left empty, so no state is streamed through this view. Shots and specials travel only as
        /// RPCs.
        /// </summary>
        void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
        {
        }

        public void Shoot(Vector3 getPosition, int getTypeCharacter, int getTypeElement, float getDamage)
        {
            photonView.RPC("ShootNetwork", PhotonTargets.All, getPosition, getTypeCharacter, getTypeElement, getDamage);
        }

        [RPC]
        public void ShootNetwork(Vector3 getPosition, int getTypeCharacter, int getTypeElement, float getDamage)
        {
            this.character.attack.ShootNetwork(getPosition, getTypeCharacter, getTypeElement,getDamage);
        }

        public void Special(int getType)
        {
            photonView.RPC("SpecialNetwork", PhotonTargets.All, getType);
        }

        [RPC]
        public void SpecialNetwork(int getType)
        {
            this.character.attack.SpecialNetwork(getType);
        }
    }
}
