/*
 * Starts a level and spawns characters. Start runs the shared initialisation, registers this
 * component in FEGameData, then starts the GUI and the wave manager for level 1, difficulty 1.
 * While state is 0, each frame hands control to the wave manager, which calls AddCharacter for
 * enemies. The GUI calls AddWarriorPlayer for the player's units, which are kept in per-row lists
 * so that each new unit gets the next slot along its row.
 */
using UnityEngine;
using System.Collections.Generic;

namespace KingdomRush
{
    public class SCGamePlay : MonoBehaviour 
    {
        public GameObject gameObjectData;
        public GameObject gameObjectBaseData;
        public SCGui gui;
        public SCWaveManager waveManager;
        [HideInInspector] public float startTime;
        /// <summary>
        /// 0, the default, runs the waves every frame; 1 leaves Update idle.
        /// </summary>
        [HideInInspector] public int state;
        List<List<FECharacter>> warriorPlayers = new List<List<FECharacter>>();
        
        void Start () 
        {
            FEGameData.InitGame(this.gameObjectBaseData, this.gameObjectData);
            FEGameData.gamePlaySC = this;
            this.gui.StartGame();
            this.waveManager.StartGame(1,1);
        }

        void Update () 
        {
            if(this.state == 0)
            {
                this.waveManager.UpdateGame();
            }
            else if(this.state == 1)
            {
                
            }
            
        }

        public GameObject AddCharacter(int getTeamID, int getType, Vector3 getPosition)
        {
            Debug.Log("Add Character3");
            return this.SpawnCharacter(getTeamID, getType, getPosition);
        }

        public GameObject SpawnCharacter(int getTeamID, int getType, Vector3 getPosition)
        {
            // The prefab is always warriors[1]; the type only reaches SetupGameObject.
            GameObject character = BaseGame.GameObjectPoolManager.pool.AddGameObject(FEGameData.objData.warriors[1], getPosition, Quaternion.identity);
            character.GetComponent<FETanker>().SetupGameObject(getTeamID, getType);
            return character;
        }

        public void AddWarriorPlayer(int getRow, int getType)
        {
            List<FECharacter> warriorInRow;
            // A new row list is appended when the row index is not yet in the list.
            if(this.warriorPlayers.Count <= getRow)
            {
                warriorInRow = new List<FECharacter>();
                this.warriorPlayers.Add(warriorInRow);
            }
            else
            {
                warriorInRow = this.warriorPlayers[getRow];
            }
            GameObject warriorGO = AddCharacter(1, getType, new Vector3(-5, -1, 0));
            FECharacter FECharacter = warriorGO.GetComponent<FECharacter>();
            FECharacter.changeFaceDirection(1);
            warriorInRow.Add(FECharacter);
            // The slot comes from the unit's place in its row: the third warrior in row 2 heads to
            // (2*stepX, 2*stepY), because Count-1 is 2 after the add.
            warriorGO.GetComponent<FETanker>().targetMove = new Vector3(getRow * FEGameData.stepX, (this.warriorPlayers[getRow].Count-1) * FEGameData.stepY, 0);
        }
    }
}
