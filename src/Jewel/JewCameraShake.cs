/*
 * MonoBehaviour exposing Shake(delay, margin); calling it currently changes no state.
 */
using UnityEngine;

namespace Jewel
{
public class JewCameraShake : MonoBehaviour
{
    public void Shake(float getDelayShake, float getMarginShake)
    {         
    }
}
}
