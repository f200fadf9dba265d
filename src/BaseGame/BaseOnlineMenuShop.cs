using UnityEngine;


#if UNITY_IOS

#endif

using System.Security.Cryptography;



namespace BaseGame
{
    public class BaseOnlineMenuShop : MonoBehaviour
    {
        public virtual void UpdateItem(string getShopItem)
        {
        }
    }
}
