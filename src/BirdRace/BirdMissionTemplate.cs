namespace BirdRace
{
    /// <summary>
    /// One mission's definition from the mission XML, with its progress. The XML's MissionType and
    /// GoalType numbers follow the order of the enums.
    /// </summary>
    public class BirdMissionTemplate
    {
        public enum MissionType
        {
            Distance, DistanceWithNoCoins, DistanceWithNoItems, DistanceWithNoSheild, DistanceWithDash, DistanceWithShield, DistanceWithRoof, DistanceWithFloor,
            SinkBetween, Coin, Item, ItemSheild, ItemRevive, ItemThunder, ItemEngine, AttackPlaneBySkill, AttackPlaneBySkillStar, AttackPlaneBySkillUltima, PassThrough, WinGame
        }

        public enum GoalType
        {
            InOneRun, InMultipleRun, InShop
        }

        public string name;
        public string description;
        public int valueA;
        public int valueB;
        public bool completed;
        public int storedValue;
        public MissionType missionType;
        public GoalType goalType;

        public void SetMissionType(int getMissionType)
        {
            missionType = (MissionType)getMissionType;
        }

        public void SetGoalType(int getGoalType)
        {
            goalType = (GoalType)getGoalType;
        }

        /// <summary>
        /// Adds the value to the progress, or with getIsAdd false takes it as the new total.
        /// </summary>
        public void ModifyStoredValue(bool getIsAdd, int getValue)
        {
            storedValue = getIsAdd ? storedValue + getValue : getValue;
        }

        public void SetStoredValue(int getValue)
        {
            storedValue = getValue;
        }
    }
}
