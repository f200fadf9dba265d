/*
 * An animation object whose constructor and gotoAndPlay method do nothing.
 */
namespace SpinTank
{
    public class ArmatureAnimation
    {
        public ArmatureAnimation()
        {
        }

        public void gotoAndPlay(string getNameAnimation)
        {
        }
    }
}
