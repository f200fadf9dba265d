/*
 * Contract with two parameterless void operations, StartGame and CheckGameOver.
 */
namespace BattleTank
{
    public interface IGameMode
    {
        void StartGame();
        void CheckGameOver();


    }



}
