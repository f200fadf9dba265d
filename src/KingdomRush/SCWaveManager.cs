/*
 * Schedules enemy spawns for a level. StartGame groups the wave table by its level name into
 * waveOptions and picks the names of the normal and special groups for the given level and
 * difficulty. UpdateGame then adds the frame time to a clock and spawns each pending wave whose
 * interval has passed. It removes each such row so that it fires only once. StartGame must run
 * before UpdateGame, because the group names and lists are set there.
 */
using UnityEngine;
using System.Collections.Generic;

namespace KingdomRush
{
    public class SCWaveManager : MonoBehaviour 
    {
        public SCGamePlay gamePlay;
        private string levelCallEnemyNormal;
        private string levelCallEnemySpecial;
        private float timeRunGame;
        /// <summary>
        /// Static, so every instance shares it; each StartGame replaces it.
        /// </summary>
        public static Dictionary<string, SCWaveOption> waveOptions = new Dictionary<string, SCWaveOption>();

        public void StartGame(int getLevel, int getDifficult)
        {
            this.WaveEditor(getLevel, getDifficult);
            // Resetting the clock makes the intervals count from this call.
            this.timeRunGame = 0;
        }

        public void UpdateGame()
        {
            this.timeRunGame += Time.deltaTime;
            this.CallEnemy(this.levelCallEnemyNormal);
            this.CallEnemy(this.levelCallEnemySpecial);
        }

        private void WaveEditor(int getLevel, int getDifficult)
        {
            waveOptions = new Dictionary<string, SCWaveOption>();
            // The loop starts at index 1, so the first row of FEGameData.waves is never grouped.
            for(int i = 1; i <FEGameData.waves.Count; i++)
            {
                if(!waveOptions.ContainsKey(FEGameData.waves[i].level))
                {
                    SCWaveOption tmpWaveOption = new SCWaveOption();
                    tmpWaveOption.name = FEGameData.waves[i].level;
                    waveOptions.Add(FEGameData.waves[i].level, tmpWaveOption);
                    Debug.Log("add : " + tmpWaveOption.name);
                }
                waveOptions[FEGameData.waves[i].level].waves.Add(FEGameData.waves[i]);
            }

            for(int i = 0; i < FEGameData.levelWaves.Count; i++)
            {
                // The first row that matches both the level and the difficulty wins.
                if(FEGameData.levelWaves[i].level == getLevel && FEGameData.levelWaves[i].difficult == getDifficult)
                {
                    this.levelCallEnemyNormal = FEGameData.levelWaves[i].levelCallEnemyNormal;
                    this.levelCallEnemySpecial = FEGameData.levelWaves[i].levelCallEnemySpecial;
                    break;
                }
            }
            Debug.Log(this.levelCallEnemyNormal);
            Debug.Log(this.levelCallEnemySpecial);
            Debug.Log(waveOptions[this.levelCallEnemyNormal].waves.Count);
        }
        
        private void CallEnemy(string getNameWave)
        {
            if(waveOptions.ContainsKey(getNameWave))
            {
                List<XmlFEWave> waves = waveOptions[getNameWave].waves;
                for(int i = 0; i < waves.Count; i++)
                {
                    // The interval is compared with the total elapsed time: at 3.2 s, rows with 1
                    // and 3 fire, and a row with 5 waits.
                    if(this.timeRunGame > waves[i].interval)
                    {
                        // Rows with a type of 0 or less are removed without spawning.
                        if(waves[i].type > 0)
                        {
                            this.gamePlay.AddCharacter(2, waves[i].type, new Vector3(waves[i].x * FEGameData.stepX, waves[i].y * FEGameData.stepY, 0));
                        }
                        waves.RemoveAt(i);
                        // Stepping back keeps the element that shifted into slot i from being
                        // skipped.
                        i--;
                    }
                }
            }
        }
        
    }

    public class SCWaveOption
    {
        /// <summary>
        /// Holds the level name that this group of wave rows is keyed by.
        /// </summary>
        public string name;
        public List<XmlFEWave> waves = new List<XmlFEWave>();
    }
}
