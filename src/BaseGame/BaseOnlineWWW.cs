/*
 * MonoBehaviour that holds a BaseOnlineWWWImage loader, hidden in the Inspector.
 */
namespace BaseGame
{
    using UnityEngine;

    public class BaseOnlineWWW : MonoBehaviour
    {
        [HideInInspector]
        public BaseOnlineWWWImage wwwImage = new BaseOnlineWWWImage();
    }
}
