using UnityEngine;

namespace Jewel
{
public class JewNetworkPlayer : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
}
