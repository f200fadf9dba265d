/*
 * Item entity whose RPC creates its AbstractItem and whose trigger contacts are passed to that
 * item.
 */
using UnityEngine;

namespace SpinTank
{
    public class UnityEntityItem : UnityEntity
    {
        public BaseGame.BaseOnlineObjectNetwork objectNetwork;

        #region RPC

        [RPC]
        private void SetupGameOnlineNetwork(int getType)
        {
            // The next line reads entity as an AbstractItem, so it relies on CreateNewItem having
            // set entity on this object.
            AbstractItem.CreateNewItem(this, getType);

            (entity as AbstractItem).SetupGameOnlineNetwork(getType);
        }

        #endregion
        
        void OnTriggerEnter(Collider getCollider)
        {
            (entity as AbstractItem).Interaction(getCollider);
        } 
    }
}
