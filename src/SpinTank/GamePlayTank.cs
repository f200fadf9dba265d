/*
 * Spawns networked objects from the prefab tables in GameData.objData through
 * BaseUnity3D.InstantiateOnline: turrets or bombs for a team, obstacles, and explosion effects.
 */
using BaseGame;
using UnityEngine;
using System;

namespace SpinTank
{
    [Serializable]
    public class GamePlayTank
    {
        public GamePlayTank()
        {
        }

        /// <summary>
        /// "turret" picks prefab index 2 and wraps it in a Turret tied to getRobot; any other
        /// string picks index 8 and a Bomb. The prefab must carry a UnityEntity. The result is cast
        /// with as, so it is null if the new entity is not an AbstractRobot.
        /// </summary>
        public AbstractRobot AddTurret(AbstractRobot getRobot, int getTeamID, Vector3 getPosition, string getTurret)
        {
            int tmpType = 2;

            if (getTurret == "turret")
            {
                tmpType = 2;
            }
            else
            {
                tmpType = 8;
            }

            GameObject tmpGameObject = BaseUnity3D.InstantiateOnline(GameData.objData.objTanks[tmpType], getPosition,
                Quaternion.identity);

            UnityEntity tmpTurret = tmpGameObject.GetComponent<UnityEntity>();            
            
            if (getTurret == "turret")
            {
                tmpTurret.entity = new Turret(tmpTurret, getTeamID, getRobot);
            }
            else
            {
                tmpTurret.entity = new Bomb(tmpTurret, getTeamID);
            }

            return tmpTurret.entity as AbstractRobot;
        }

        public void AddObstacle(Vector3 getPosition, int getTypeObstacle)
        {
            // getTypeObstacle indexes objObstacles directly; a value outside the array throws
            // IndexOutOfRangeException.
            BaseUnity3D.InstantiateOnline(GameData.objData.objObstacles[getTypeObstacle],
                getPosition, Quaternion.identity);
        }

        public void AddEffect(Vector3 getPosition, int getTypeEffect)
        {
            BaseUnity3D.InstantiateOnline(GameData.objData.imgExplosion[getTypeEffect],
                getPosition, Quaternion.identity);            
        }
    }
}
