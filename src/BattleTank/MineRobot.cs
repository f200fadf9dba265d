/*
 * Homing mine robot: it builds its own AIControl with MineState, a fresh model, view and HitMove,
 * and moves at speed 3.5. Touching a tank from another team plays a hit sound, spawns an
 * explosion, deals 100 damage through HitOnline and destroys the mine.
 */
namespace BattleTank
{
    using System;
    using BaseGame;
    using UnityEngine;

    public class MineRobot : AbstractMonster
    {

        public MineRobot(UnityEntity getUnityEntity, int getTeamID) : base(getUnityEntity, getTeamID)
        {
            aiControl = new AIControl(unityEntity, thisTransform, teamID, this);
            aiControl.state = new MineState(getUnityEntity, thisTransform, aiControl, this);
            model = new RobotModel();
            view = new RobotView(model, GameData.gamePlay, this);
            controller.hitMove = new HitMove(this);
            aiControl.FindTargetRobot();
            isRotateMove = true;
            speed = 3.5f;
        }

        /// <summary>
        /// Runs only the state; MineState.update itself calls the move function and the AI move
        /// callbacks, so the base version would run them twice.
        /// </summary>
        public override void UpdateGame()
        {
            aiControl.state.update();
        }

        public override void Interation(Collider2D getCollider)
        {
            var tmpEntity = getCollider.GetComponent<UnityEntity>();
            if (tmpEntity != null && tmpEntity.entity is AbstractTankRobot && tmpEntity.entity.teamID != teamID)
            {
                BaseAudioManager.PlayAudioClip(GameData.objData.soundTankHit);
                UnityEngine.Object.Instantiate(GameData.objData.imgExplosion[1], tmpEntity.thisTransform.position,
                    Quaternion.identity);
                (tmpEntity.entity as AbstractTankRobot).HitOnline(100, UnityEngine.Vector3.zero, teamID);
                Die();
            }
        }
    }
}
