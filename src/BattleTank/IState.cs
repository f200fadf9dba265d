/*
 * Contract for a state with settings, id and name, lifecycle calls, and a checkTransitions method
 * returning an IState.
 */
namespace BattleTank
{
    public interface IState {
	StateSettings settings { get; set; }
	int id { get; set; }
	string name { get; set; }

	void update();
	void exit();
	void enter();
	IState checkTransitions();
	void init();
	void dispose();
}
}
