/*
 * Contract with three void operations: StartGame, CheckGameOver and createPersonPlayer.
 */
namespace SpinTank
{
    public interface IGameMode
    {
        void StartGame();
        void CheckGameOver();
        void createPersonPlayer();
    }

}
