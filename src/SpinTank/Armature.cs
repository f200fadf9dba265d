/*
 * A plain holder for a display Transform and an ArmatureAnimation; its constructor and dispose do
 * nothing.
 */
using UnityEngine;
namespace SpinTank
{
    public class Armature
    {
        public Transform display;

        public ArmatureAnimation animation = new ArmatureAnimation();
        public Armature()
        {
        }

        public void dispose()
        {
        }
    }
}
