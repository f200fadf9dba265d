/*
 * Tracks three active mission slots, routes gameplay events to the mission in each unfinished slot
 * and keeps progress in PlayerPrefs. StartGame builds runtime missions from BirdGameData.missions,
 * loads saved slot IDs and progress and refills empty slots; the event methods then add to or
 * compare against each mission's goal and mark a slot complete, with a popup for in-race goals.
 * Save later retires completed missions, draws new ones, keeps multi-run and shop progress and
 * writes it all through SaveGame. Slot state lives in the parallel arrays activeMissionIDs and
 * activeMissionComplete, where an ID of -1 means no mission is left for that slot.
 */
namespace BirdRace
{
/*** Omni GamePlay ***/
using UnityEngine;
using BaseGame;

[System.Serializable]
public class BirdMissionManager
{

/*** Variables ***/
#region "Variables"

    /** Objects **/
    public BirdObjData parentObjData;

    /** Mission **/
    [HideInInspector]
    public BirdMissionTemplate[] missions;
    
    /// <summary>
    /// Saved progress for slots 0, 1 and 2, restored into multi-run missions by StartGame and
    /// refreshed by Save.
    /// </summary>
    [HideInInspector]
    public int mission1Data, mission2Data, mission3Data;
    
    /// <summary>
    /// Mission indices loaded for the three slots; StartGame copies them into activeMissionIDs.
    /// </summary>
    [HideInInspector]
    public int mission1;
    
    /// <summary>
    /// Index into missions for each slot, or -1 when no uncompleted mission is left.
    /// </summary>
    [HideInInspector]
    public int[] activeMissionIDs = new int[3];
    /// <summary>
    /// True for a slot whose mission is finished or which holds -1; every event method skips such
    /// slots, which also keeps -1 from being used as an index.
    /// </summary>
    private bool[] activeMissionComplete = {false, false, false};

    /// <summary>
    /// Default slot IDs in place before any load.
    /// </summary>
    [HideInInspector]
    public int mission2 = 1;
    [HideInInspector]
    public int mission3 = 2;

#endregion

/*** Functions ***/

    public void ResetGame ()
    {
		// Restores the default slot IDs 0, 1 and 2 with zero progress and clears every completion
		// flag; it needs StartGame to have built missions first, and it does not flush with
		// PlayerPrefs.Save.
		PlayerPrefs.SetInt("Mission0", 0);
        PlayerPrefs.SetInt("Mission1", 1);
        PlayerPrefs.SetInt("Mission2", 2);
        PlayerPrefs.SetInt("Mission0Data", 0);
        PlayerPrefs.SetInt("Mission1Data", 0);
        PlayerPrefs.SetInt("Mission2Data", 0);

        for(int i = 0; i < missions.Length; i++)
		{
			PlayerPrefs.SetInt("MissionCompleted" + i, 0);
		}
    }
    
    public void SaveGame () 
	{
        // LoadGame ignores all saved mission keys until this flag is 1.
        PlayerPrefs.SetInt("flagSaveMission", 1);
		for(int i = 0; i < 3; i++)
		{
			// Slot IDs are read through BirdGameData.objData.missionManager.
			PlayerPrefs.SetInt("Mission" + i, BirdGameData.objData.missionManager.activeMissionIDs[i]);
		}
		
		PlayerPrefs.SetInt("Mission0Data", mission1Data);
        PlayerPrefs.SetInt("Mission1Data", mission2Data);
        PlayerPrefs.SetInt("Mission2Data", mission3Data);
		
		for(int i = 0; i < missions.Length; i++)
		{
			PlayerPrefs.SetInt("MissionCompleted" + i, (missions[i].completed ? 1 : 0));
		}
		
		PlayerPrefs.Save();
	}
	
	public void LoadGame () 
	{
        // PlayerPrefs.GetInt returns 0 for a missing key, so on a first run this returns early and
        // StartGame's defaults stay in place.
        if(PlayerPrefs.GetInt("flagSaveMission") != 1)
        {
            return;
        }

        // A slot may come back as -1 if no mission was left for it when it was saved.
        mission1 = PlayerPrefs.GetInt("Mission0");
        mission2 = PlayerPrefs.GetInt("Mission1");
        mission3 = PlayerPrefs.GetInt("Mission2");
		
        mission1Data = PlayerPrefs.GetInt("Mission0Data");
        mission2Data = PlayerPrefs.GetInt("Mission1Data");
        mission3Data = PlayerPrefs.GetInt("Mission2Data");
		
		// Completion flags are restored by mission index, so they assume the same mission order as
		// when they were saved.
		for(int i = 0; i < missions.Length; i++)
		{
			missions[i].completed = (PlayerPrefs.GetInt("MissionCompleted" + i) == 1);
		}
	}

    // EVENT ADDITIONS WITH VALUES // 
    public void DistanceEvent (int number)
    {
        // Distance missions add number to their stored value; the no-coins variant counts only
        // while gamePlay.coins is 0, the no-items variant only while the main character has used
        // no power-up, and the other distance variants count every time.
        for(int i = 0; i < 3; i++)
        {
            if(!activeMissionComplete[i])
            {

                BirdMissionTemplate mission = missions[activeMissionIDs[i]];
                
                if(mission.missionType == BirdMissionTemplate.MissionType.Distance)
                {
                    CheckMissionValueAdd(mission, number, i);
                }
                else if(mission.missionType == BirdMissionTemplate.MissionType.DistanceWithNoCoins)
                {
                    if(BirdGameData.gamePlay.coins == 0)
                    {
                        CheckMissionValueAdd(mission, number, i);
                    }
                }
                else if(mission.missionType == BirdMissionTemplate.MissionType.DistanceWithNoItems)
                {
                    if(!BirdGameData.gamePlay.mainCharacter.planeGamePlay.powerUpUsed)
                    {
                        CheckMissionValueAdd(mission, number, i);
                    }
                }
                else if(mission.missionType == BirdMissionTemplate.MissionType.DistanceWithNoSheild)
                {
                    CheckMissionValueAdd(mission, number, i);
                }
                else if(mission.missionType == BirdMissionTemplate.MissionType.DistanceWithDash)
                {
                    CheckMissionValueAdd(mission, number, i);
                }
                else if(mission.missionType == BirdMissionTemplate.MissionType.DistanceWithShield)
                {
                    CheckMissionValueAdd(mission, number, i);
                }
                else if(mission.missionType == BirdMissionTemplate.MissionType.DistanceWithRoof)
                {
                    CheckMissionValueAdd(mission, number, i);
                }
                else if(mission.missionType == BirdMissionTemplate.MissionType.DistanceWithFloor)
                {
                    CheckMissionValueAdd(mission, number, i);
                }
            
            }
        }
    }
    
    /// <summary>
    /// Sink and coin events pass a running total rather than an increment, so they go through
    /// CheckMissionValueTotal.
    /// </summary>
    public void SinkEvent (int number)
    {
        for(int i = 0; i < 3; i++)
        {
            if(!activeMissionComplete[i])
            {
                BirdMissionTemplate mission = missions[activeMissionIDs[i]];
                
                if(mission.missionType == BirdMissionTemplate.MissionType.SinkBetween)
                {
                    CheckMissionValueTotal(mission, number, i);
                }
            }
        }
    }

    /// <summary>
    /// Same pattern as SinkEvent, for Coin missions.
    /// </summary>
    public void CoinEvent (int number)
    {
        for(int i = 0; i < 3; i++)
        {
            if(!activeMissionComplete[i])
            {
                BirdMissionTemplate mission = missions[activeMissionIDs[i]];
                
                if(mission.missionType == BirdMissionTemplate.MissionType.Coin)
                {
                    CheckMissionValueTotal(mission, number, i);
                }
            }
        }
    }

    // EVENT ADDITIONS WITH STRINGS //
    public void PowerUpEvent (string name)
    {
        Debug.Log("GET ITEM");
        // Each pickup adds 1: Item missions count any power-up, while the shield, revive and
        // thunder variants count only when name equals "Shield", "Revive" or "Thunder" exactly,
        // case included.
        for(int i = 0; i < 3; i++)
        {
            if(!activeMissionComplete[i])
            {
                BirdMissionTemplate mission = missions[activeMissionIDs[i]];
                
                if(mission.missionType == BirdMissionTemplate.MissionType.Item)
                {
                    CheckMissionValueAdd(mission, 1, i);
                }
                else if(mission.missionType == BirdMissionTemplate.MissionType.ItemSheild && name == "Shield")
                {
                    CheckMissionValueAdd(mission, 1, i);
                }
                else if(mission.missionType == BirdMissionTemplate.MissionType.ItemRevive && name == "Revive")
                {
                    CheckMissionValueAdd(mission, 1, i);
                }
                else if(mission.missionType == BirdMissionTemplate.MissionType.ItemThunder && name == "Thunder")
                {
                    CheckMissionValueAdd(mission, 1, i);
                }
            }
        }
    }
    
    /// <summary>
    /// Reacts only for missions whose goal is InShop; Item counts any purchase, and the shield,
    /// revive and engine variants need name to be "Shield", "Revive" or "Engine".
    /// </summary>
    public void ShopEvent (string name)
    {
        for(int i = 0; i < 3; i++)
        {
            if(!activeMissionComplete[ i ])
            {
                BirdMissionTemplate mission = missions[activeMissionIDs[i]];
                
                if(mission.goalType == BirdMissionTemplate.GoalType.InShop)
                {
                    if(mission.missionType == BirdMissionTemplate.MissionType.Item)
                    {
                        CheckShopBased(mission, i);
                    }
                    else if(mission.missionType == BirdMissionTemplate.MissionType.ItemSheild && name == "Shield")
                    {
                        CheckShopBased(mission, i);
                    }
                    else if(mission.missionType == BirdMissionTemplate.MissionType.ItemRevive && name == "Revive")
                    {
                        CheckShopBased(mission, i);
                    }
                    else if(mission.missionType == BirdMissionTemplate.MissionType.ItemEngine && name == "Engine")
                    {
                        CheckShopBased(mission, i);
                    }
                }
            }
        }
    }

    public void ShootEvent (int getTypeShoot)
    {
        for(int i = 0; i < 3; i++)
        {
            if(!activeMissionComplete[i])
            {
                BirdMissionTemplate mission = missions[activeMissionIDs[i]];
  
                // The three checks use overlapping ranges and each slot is tested on its own, so
                // one shot can advance several slots: type 3 counts for both Skill and SkillStar
                // missions, type 11 for Skill and SkillUltima, and type 0 only for SkillStar.
                if(mission.missionType == BirdMissionTemplate.MissionType.AttackPlaneBySkill && getTypeShoot > 0)
                {
                    CheckMissionValueAdd(mission, 1, i);
                }
                else if(mission.missionType == BirdMissionTemplate.MissionType.AttackPlaneBySkillStar && getTypeShoot <= 6)
                {
                    CheckMissionValueAdd(mission, 1, i);
                }
                else if(mission.missionType == BirdMissionTemplate.MissionType.AttackPlaneBySkillUltima && getTypeShoot == 11)
                {
                    CheckMissionValueAdd(mission, 1, i);
                }
            }
        }
    }

    /// <summary>
    /// Adds number to PassThrough missions in every unfinished slot.
    /// </summary>
    public void PassThroughEvent (int number)
    {
        for(int i = 0; i < 3; i++)
        {
            if(!activeMissionComplete[i])
            {
                BirdMissionTemplate mission = missions[activeMissionIDs[i]];
                
                if(mission.missionType == BirdMissionTemplate.MissionType.PassThrough)
                {
                    CheckMissionValueAdd(mission, number, i);
                }
            }
        }
    }
    
    /// <summary>
    /// Adds number to WinGame missions in every unfinished slot.
    /// </summary>
    public void WinGameEvent (int number)
    {
        for(int i = 0; i < 3; i++)
        {
            if(!activeMissionComplete[i])
            {
                BirdMissionTemplate mission = missions[activeMissionIDs[i]];
                
                if(mission.missionType == BirdMissionTemplate.MissionType.WinGame)
                {
                    CheckMissionValueAdd(mission, number, i);
                }
            }
        }
    }
    
    public void ObstacleEvent (string name)
    {
        for(int i = 0; i < 3; i++)
        {
            if(!activeMissionComplete[i])
            {
                BirdMissionTemplate mission = missions[activeMissionIDs[i]];
            }
        }
    }

    /** Checking the MissionBase Methods **/
    private void CheckMissionValueTotal (BirdMissionTemplate mission, int number, int i)
    {
        // InOneRun compares number itself against valueA, so a coin goal of 50 shows 49 of 50 on
        // CoinEvent(49) and completes on CoinEvent(50).
        if(mission.goalType == BirdMissionTemplate.GoalType.InOneRun)
        {
            BirdGameData.gamePlay.UpdateMissionStatus(false, i, number, mission.valueA);
            if(mission.valueA <= number)
            {
                MissionCompleted(mission, i, true);
            }
        }
        else if(mission.goalType == BirdMissionTemplate.GoalType.InMultipleRun)
        {
            // InMultipleRun passes number to ModifyStoredValue with false, not the true used by
            // the add path, then compares the stored value; InShop and other goal types are
            // ignored here.
            mission.ModifyStoredValue(false, number);
            BirdGameData.gamePlay.UpdateMissionStatus(false, i, mission.storedValue, mission.valueA);
            if(mission.valueA <= mission.storedValue)
            {
                MissionCompleted(mission, i, true);
            }
        }
    }

	/// <summary>
	/// InOneRun and InMultipleRun both add to the stored value here. An update that reaches or
	/// passes valueA completes the slot.
	/// </summary>
	private void CheckMissionValueAdd (BirdMissionTemplate mission, int getNumber, int i)
	{
        // InShop missions are left to CheckShopBased. With valueA 1000 and a stored 980, an update
        // of 30 completes the slot with a popup.
        if(mission.goalType == BirdMissionTemplate.GoalType.InOneRun || mission.goalType == BirdMissionTemplate.GoalType.InMultipleRun)
        {
            mission.ModifyStoredValue(true, getNumber);
            BirdGameData.gamePlay.UpdateMissionStatus(false, i, mission.storedValue, mission.valueA);
            if(mission.valueA <= mission.storedValue)
            {
                MissionCompleted(mission, i, true);
            }
        }
	}
	
    private void CheckShopBased (BirdMissionTemplate mission, int i)
    {
        // Every matching purchase adds 1, and completion needs exact equality with valueA, so a
        // goal of 3 completes on the third purchase, without a popup.
        mission.ModifyStoredValue(true, 1);

        if(mission.valueA == mission.storedValue)
        {
            MissionCompleted(mission, i, false);
            // Save runs at once, so the finished shop mission is retired and a new one is drawn
            // for the slot.
            Save();
        }
    }
	
	public void MissionCompleted (BirdMissionTemplate mission, int missionID, bool getIsDisplay)
	{
		// Only the slot flag changes here; the mission's completed flag and the stored data are
		// updated later by Save.
		activeMissionComplete[missionID] = true;
        
        if(getIsDisplay)
        {
            Debug.Log(parentObjData);
            // This class is not a MonoBehaviour, so the popup coroutine runs on parentObjData,
            // which must be assigned.
            parentObjData.StartCoroutine(BirdGameData.gamePlay.menuMainGame.ShowMissionComplete(mission.description));
        }
	}

	public void StartGame ()
	{
        // Rebuilt from BirdGameData.missions on each call, so completed flags come only from
        // LoadGame.
        missions = new BirdMissionTemplate[BirdGameData.missions.Count];
        for(int i = 0; i < missions.Length; i++)
        {
            missions[i] = new BirdMissionTemplate();
            missions[i].name                                                = BirdGameData.missions[i].name;
            // English uses description, and every other language uses vnDescription.
            if(BaseGameData.language == (int)Language.English)
            {
                missions[i].description                                     = BirdGameData.missions[i].description;
            }
            else
            {
                missions[i].description                                     = BirdGameData.missions[i].vnDescription;
            }
            missions[i].valueA                                              = BirdGameData.missions[i].valueA;
            missions[i].valueB                                              = BirdGameData.missions[i].valueB;
            missions[i].SetMissionType(BirdGameData.missions[i].missionType);
            missions[i].SetGoalType(BirdGameData.missions[i].goalType);
        }

        // Defaults for a first run; LoadGame overwrites them when a save exists.
        mission1 = 0;
        mission2 = 1;
        mission3 = 2;
        
        mission1Data = 0;
        mission2Data = 0;
        mission3Data = 0;
        LoadGame();

        activeMissionIDs[0] = mission1;
        activeMissionIDs[1] = mission2;
        activeMissionIDs[2] = mission3;

        // Slots saved as -1 get another chance at an uncompleted mission.
        for(int i = 0; i < 3; i++)
        {
            if(activeMissionIDs[i] == -1)
            {
                GetNewMission(i);
            }
        }

        // Sets each slot's flag from its ID alone, so a slot with a valid ID always starts
        // unfinished.
        for(int i = 0; i < 3; i++)
        {
            if(activeMissionIDs[i] != -1)
            {
                activeMissionComplete[i] = false;
            }
            else
            {
                activeMissionComplete[i] = true;
            }
        }
        
        // The nested if runs only for an unfinished slot, so a -1 ID is never indexed; InOneRun
        // missions skip the restore and keep the stored value of the freshly built template.
        if(!activeMissionComplete[0])
        if(missions[ activeMissionIDs[0] ].goalType != BirdMissionTemplate.GoalType.InOneRun)
        {
            missions[ activeMissionIDs[0] ].SetStoredValue(mission1Data);
        }
        
        if(!activeMissionComplete[1])
        if(missions[ activeMissionIDs[1] ].goalType != BirdMissionTemplate.GoalType.InOneRun)
        {
            missions[ activeMissionIDs[1] ].SetStoredValue(mission2Data);
        }
        
        if(!activeMissionComplete[2])
        if(missions[ activeMissionIDs[2] ].goalType != BirdMissionTemplate.GoalType.InOneRun)
        {
            missions[ activeMissionIDs[2] ].SetStoredValue(mission3Data);
        }
	}
	
	public void Save ()
	{
        for(int i = 0; i < 3; i++)
        {
            // Check for completed Missions //
            if(activeMissionComplete[i] && activeMissionIDs[i] != -1)
            {
                Debug.Log("completed : " + activeMissionIDs[i]);
                Debug.Log("Mission " + (i + 1) + " Completed!");
                // Retires the mission for good, clears the slot's progress and draws the next
                // uncompleted mission for it.
                missions[ activeMissionIDs[i] ].completed               = true;
                
                if(i == 0)
                {
                    mission1Data                                        = 0;
                }
                else if(i == 1)
                {
                    mission2Data                                        = 0;
                }
                else
                {
                    mission3Data                                        = 0;
                }
                GetNewMission(i);
            }
            else if(!activeMissionComplete[i]) //Check for unfinished missions //
            {
                Debug.Log("completed : " + activeMissionIDs[i]);
                Debug.Log("Mission " + (i + 1) + " Un Completed!");
                BirdMissionTemplate mission = missions[ activeMissionIDs[i] ];
                
                // Multi-run and shop missions carry their progress to the next StartGame, so a
                // stored value of 700 in slot 1 becomes mission2Data 700; other goal types are
                // reset to 0.
                if(mission.goalType == BirdMissionTemplate.GoalType.InMultipleRun || 
                   mission.goalType == BirdMissionTemplate.GoalType.InShop)
                {

                    // Save the stored values for the next time during this game session //
                    if(i == 0)
                    {
                        mission1Data                                    = mission.storedValue;
                    }
                    else if(i == 1)
                    {
                        mission2Data                                    = mission.storedValue;
                    }
                    else
                    {
                        mission3Data                                    = mission.storedValue;
                    }
                }
                else
                {
                    // Reset...
                    if(i == 0)
                    {
                        mission1Data                                    = 0;
                    }
                    else if(i == 1)
                    {
                        mission2Data                                    = 0;
                    }
                    else
                    {
                        mission3Data                                    = 0;
                    }
                }
            }
        }
        
        // Writes the slot IDs, progress and completion flags, then flushes them.
        SaveGame();
	}
	
	/// <summary>
	/// Picks the first mission in array order that is not completed and not held by the other two
	/// slots. With missions 0 and 1 completed and slots [0, 2, 3] where slot 0 just finished, 2 and
	/// 3 are held, so slot 0 gets 4.
	/// </summary>
	private void GetNewMission (int i)
	{
		for(int c = 0; c < missions.Length; c++)
		{
			if(!missions[c].completed)
			{
                if(i == 0)
                {
                    if(activeMissionIDs[1] != c && activeMissionIDs[2] != c)
                    {
                        activeMissionIDs[i] = c;
                        activeMissionComplete[i] = false;
                        return;
                    }
                }
                else if(i == 1)
                {
                    if(activeMissionIDs[0] != c && activeMissionIDs[2] != c)
                    {
                        activeMissionIDs[i] = c;
                        activeMissionComplete[i] = false;
                        return;
                    }
                }
                else
                {
                    if(activeMissionIDs[0] != c && activeMissionIDs[1] != c)
                    {
                        activeMissionIDs[i] = c;
                        activeMissionComplete[i] = false;
                        return;
                    }
                }
			}
		}
		
		// No candidate is left: the slot becomes -1 and its completion flag stays as it was.
		activeMissionIDs[i] = -1;
	}
	
    /// <summary>
    /// Unfinished slots show their description and progress; finished slots show their description,
    /// or an empty string for -1, with the done flag and zero values.
    /// </summary>
    public void UpdateGUITexts ()
    {
        Debug.Log("mission : " + activeMissionIDs[0]);
        Debug.Log("mission : " + activeMissionIDs[1]);
        Debug.Log("mission : " + activeMissionIDs[2]);

        // Set the Mission Text //
        string getMissionA;
        if(!activeMissionComplete[0])
        {
            getMissionA = missions[ activeMissionIDs[0] ].description;
            BirdGameData.gamePlay.UpdateMissionStatus(false, 0, missions[ activeMissionIDs[0] ].storedValue, missions[ activeMissionIDs[0] ].valueA);
        }
        else
        {
            getMissionA = activeMissionIDs[0] == -1 ? string.Empty : missions[ activeMissionIDs[0] ].description;
            BirdGameData.gamePlay.UpdateMissionStatus(true, 0, 0, 0);
        }
        
        string getMissionB;
        if(!activeMissionComplete[1])
        {
            getMissionB = missions[ activeMissionIDs[1] ].description;
            BirdGameData.gamePlay.UpdateMissionStatus(false, 1, missions[ activeMissionIDs[1] ].storedValue, missions[ activeMissionIDs[1] ].valueA);
        }
        else
        {
            getMissionB = activeMissionIDs[1] == -1 ? string.Empty : missions[ activeMissionIDs[1] ].description;
            BirdGameData.gamePlay.UpdateMissionStatus(true, 1, 0, 0);
        }
        
        string getMissionC;
        if(!activeMissionComplete[2])
        {
            getMissionC = missions[ activeMissionIDs[2] ].description;
            BirdGameData.gamePlay.UpdateMissionStatus(false, 2, missions[ activeMissionIDs[2] ].storedValue, missions[ activeMissionIDs[2] ].valueA);
        }
        else
        {
            getMissionC = activeMissionIDs[2] == -1 ? string.Empty : missions[ activeMissionIDs[2] ].description;
            BirdGameData.gamePlay.UpdateMissionStatus(true, 2, 0, 0);
        }
        
        Debug.Log(activeMissionIDs[0] + getMissionA);
        Debug.Log(activeMissionIDs[1] + getMissionB);
        Debug.Log(activeMissionIDs[2] + getMissionC);
        
        // The three texts are pushed together once every slot's status is set.
        BirdGameData.gamePlay.UpdateMissionTexts(getMissionA, getMissionB, getMissionC);
    }
}
}
