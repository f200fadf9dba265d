/*
 * Monster tank base: each tick runs the AI state update, then every queued AI move callback, then
 * the move function when one is set.
 */
namespace BattleTank
{
    public class AbstractMonster : AbstractTankRobot
    {
        public AbstractMonster(UnityEntity getUnityEntity, int getTeamID)
            : base(getUnityEntity, getTeamID, true)
        {
        }
    public override void UpdateGame()
        {
            aiControl.state.update();
            for (int i = 0; i < _aiMoveArr.Count; i++)
            {
                _aiMoveArr[i]();
            }
            if (moveFunc != null) moveFunc();
        }
    }
}
