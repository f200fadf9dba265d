/*
 * Contract with three parameterless callbacks: onComplete, onStep and onCancel.
 */
namespace BattleTank
{
    public interface IStateAction {
	void onComplete ();
	void onStep ();
	void onCancel ();

}
}
