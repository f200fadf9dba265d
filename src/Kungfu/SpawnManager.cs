/*
 * Builds the two opposing teams from scene spawn points. InitTeam creates gamePlay.listTeams with
 * slots 1 and 2 set as each other's targets and copies each side's health bar and teamID from the
 * inspector data. CreateTeam then places one character per spawn point, taking type and level from
 * the save for the player side or from the current dungeon level for the enemy.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace Kungfu
{
  [System.Serializable]
  public class SpawnManager
  {
    public GamePlay gamePlay;

    public TeamSpawn[] listTeams;

    public void InitTeam()
    {
      // Size 3 so teams are indexed directly by id 1 and 2; slot 0 stays null.
      gamePlay.listTeams = new CharacterTeam[3];
			
      gamePlay.listTeams[1] = new CharacterTeam();
      gamePlay.listTeams[2] = new CharacterTeam();
      gamePlay.listTeams[1].targetTeam = gamePlay.listTeams[2];
      gamePlay.listTeams[2].targetTeam = gamePlay.listTeams[1];

      gamePlay.listTeams[1].barHeath = listTeams[1].barHeath;
      gamePlay.listTeams[1].teamID = listTeams[1].teamID;

      gamePlay.listTeams[2].barHeath = listTeams[2].barHeath;
      gamePlay.listTeams[2].teamID = listTeams[2].teamID;
    }

    public void CreateAllTeam()
    {
      CreateTeam(1, true);
      CreateTeam(2, false);
    }

    public void CreateTeam(int getIndexTeam, bool getIsData)
    {
      for(int i=0;i<listTeams[getIndexTeam].listCharacters.Count;i++)
      {
				// Defaults are type 1 for the first slot and 1 to 12 otherwise; the branches below
				// overwrite them for every player slot and for the first five enemy slots, so only
				// enemy slots past the fifth keep a random type at level 0.
				int tmpType = (i == 0) ? 1 : (Random.Range(1,13));
				int tmpLevel = 0;
        if(getIsData)
        {
					tmpType = GameData.saveData.teamData.listCharacterDatas[i].typeCharacter;
					tmpLevel = GameData.saveData.teamData.listCharacterDatas[i].levelCharacter;
        }
				else
				{
					if(i == 0)
					{
						tmpType = GameData.levels[GameData.levelDungeon].mob1;
						tmpLevel = GameData.levels[GameData.levelDungeon].levelMob1;
					}
					else if(i == 1)
					{
						tmpType = GameData.levels[GameData.levelDungeon].mob2;
						tmpLevel = GameData.levels[GameData.levelDungeon].levelMob2;
					}
					else if(i == 2)
					{
						tmpType = GameData.levels[GameData.levelDungeon].mob3;
						tmpLevel = GameData.levels[GameData.levelDungeon].levelMob3;
					}
					else if(i == 3)
					{
						tmpType = GameData.levels[GameData.levelDungeon].mob4;
						tmpLevel = GameData.levels[GameData.levelDungeon].levelMob4;
					}
					else if(i == 4)
					{
						tmpType = GameData.levels[GameData.levelDungeon].mob5;
						tmpLevel = GameData.levels[GameData.levelDungeon].levelMob5;
					}
				}
        // Each spawn point's position sets where its character appears, and the inspector teamID
        // is passed on unchanged.
        putCharacter(listTeams[getIndexTeam].listCharacters[i].thisTransform.position, listTeams[getIndexTeam].teamID, tmpType, tmpLevel);
      }
    }

    void putCharacter(Vector3 getPosition, int getTeamID, int getTypePlayer, int getLevelPlayer)
    {
      // A clone of objCharacter is configured with team, type and level through SetupGameObject.
      GameObject tmpObject = (GameObject)Object.Instantiate(GameData.objData.objCharacter, getPosition, Quaternion.identity);
      Character tmpCharacter = tmpObject.GetComponent<Character>();
      tmpCharacter.SetupGameObject(getTeamID, getTypePlayer, getLevelPlayer);
    }

    [System.Serializable]
    public class TeamSpawn
    {
      public int teamID;
      public Slider barHeath;
      public List<CharacterSpawn> listCharacters;
    }

    [System.Serializable]
    public class CharacterSpawn
    {
      public Transform thisTransform;

    }

  }
}
