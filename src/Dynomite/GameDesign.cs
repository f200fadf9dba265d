/*
 * Holds no fields; InitGame creates one instance, and its constructor does nothing.
 */
using UnityEngine;

namespace Dynomite {
public class GameDesign {
    public GameDesign()
    {
    }
}
}
