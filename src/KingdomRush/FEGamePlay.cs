/*
 * An empty MonoBehaviour with no fields or behaviour of its own.
 */
using UnityEngine;

namespace KingdomRush{
    public class FEGamePlay : MonoBehaviour {
    }
}
