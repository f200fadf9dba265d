/*
 * Contract with three parameterless callbacks: onComplete, onStep and onCancel.
 */
namespace BoomOnline
{
    public interface IStateAction {
	void onComplete ();
	void onStep ();
	void onCancel ();

}
}
