/*
 * Contract with three void operations: StartGame, CheckGameOver and createPersonPlayer.
 */
namespace BoomOnline
{
    public interface IGameMode
    {
        void StartGame();
        void CheckGameOver();
        void createPersonPlayer();
    }

}
