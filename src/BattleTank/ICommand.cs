/*
 * Contract for a command that runs, can be toggled and disposed, and links to a CommandChain.
 */
namespace BattleTank
{
    public interface ICommand {
	void execute();
	bool enable { get; set; }
	string name { get; }
	CommandChain chain { get; set; }
	void dispose();
}
}
