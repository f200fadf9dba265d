/*
 * Defines the records mapped from an XML document whose Root element holds Characters, Skills and
 * Levels lists, the saved player progress, and the static combat and reward rules. XmlSerializer
 * matches each tagged field to the XML attribute named in its tag, so renaming a field leaves
 * loading unchanged but editing an attribute string does not. GameDesign reads from and writes to
 * the shared GameData state: Reward takes one level's exp and gold and adds them to the saved
 * totals.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Kungfu
{
  /// <summary>
  /// One skill row; each field is filled from the attribute named in its tag, and an attribute
  /// absent from the XML leaves its field at the default of 0 or null.
  /// </summary>
  public class XmlSkill
  {
    [XmlAttribute("ID")]
    public int ID;
    [XmlAttribute("Skill")]
    public string skill;
    [XmlAttribute("NumberElemental")]
    public int numberElemental;
    [XmlAttribute("Character")]
    public int character;
    [XmlAttribute("BuffDamage")]
    public float buffDamage;
    [XmlAttribute("BuffDamageTeam")]
    public float buffDamageTeam;
    [XmlAttribute("BuffHP")]
    public float buffHP;
    [XmlAttribute("NumberTarget")]
    public int numberTarget;
    [XmlAttribute("Description")]
    public string description;
  }

  /// <summary>
  /// One dungeon level: up to five enemy types with their levels, read slot by slot by
  /// SpawnManager.CreateTeam, plus the exp and gold that GameDesign.Reward pays for it.
  /// </summary>
  public class XmlLevel
  {
    [XmlAttribute("ID")]
    public int ID;
    [XmlAttribute("Map")]
    public int map;
    [XmlAttribute("SubMap")]
    public int subMap;
    [XmlAttribute("Name")]
    public string name;
    [XmlAttribute("Description")]
    public string description;
    [XmlAttribute("Mob1")]
    public int mob1;
    [XmlAttribute("LevelMob1")]
    public int levelMob1;
    [XmlAttribute("Mob2")]
    public int mob2;
    [XmlAttribute("LevelMob2")]
    public int levelMob2;
    [XmlAttribute("Mob3")]
    public int mob3;
    [XmlAttribute("LevelMob3")]
    public int levelMob3;
    [XmlAttribute("Mob4")]
    public int mob4;
    [XmlAttribute("LevelMob4")]
    public int levelMob4;
    [XmlAttribute("Mob5")]
    public int mob5;
    [XmlAttribute("LevelMob5")]
    public int levelMob5;
    [XmlAttribute("Exp")]
    public int exp;
    [XmlAttribute("Gold")]
    public int gold;
  }
	
  /// <summary>
  /// Each list is written as a wrapper element (Characters, Skills, Levels) whose children carry
  /// the item tag.
  /// </summary>
  [XmlRoot("Root")]
  public class XmlContainer
  {
    [XmlArray("Characters"), XmlArrayItem("Character")]
    public List<XmlCharacter> characters = new List<XmlCharacter>();
    [XmlArray("Skills"), XmlArrayItem("Skill")]
    public List<XmlSkill> skills = new List<XmlSkill>();
		
		[XmlArray("Levels"), XmlArrayItem("Level")]
    public List<XmlLevel> levels = new List<XmlLevel>();
  }

  /// <summary>
  /// teamData holds the player's team, whose entries SpawnManager reads by spawn-point index when
  /// building team 1.
  /// </summary>
  public class SaveData
  {
    public int level;
    public int exp;
    public int gold;
    public TeamData teamData = new TeamData();
  }
	
  public class TeamData
  {
		public List<CharacterData> listCharacterDatas = new List<CharacterData>();
  }

  public class CharacterData
  {
    public int typeCharacter;
    public int levelCharacter;

    /// <summary>
    /// levelCharacter is left at 0, so a newly made character starts at level 0.
    /// </summary>
    public CharacterData(int getTypeCharacter)
    {
      typeCharacter = getTypeCharacter;
    }
  }
	
  /// <summary>
  /// numberElemental bounds the element rolls in GamePlayFight to 1 through 6, and maxReChoose caps
  /// how many rerolls a turn allows.
  /// </summary>
  public class GameDesign
  {
    public int numberElemental = 6;
		public int maxReChoose = 2;
		
    public GameDesign()
    {
    }

    /// <summary>
    /// Linear growth: base plus level times step, e.g. base 10, step 2, level 3 gives 16; level 0
    /// returns the base unchanged.
    /// </summary>
    public static float GetValueLevel(float getBaseValue, float getAddValue, int getLevel)
    {
      float outValue = getBaseValue + (getLevel * getAddValue);
      return outValue;
    }
		
		/// <summary>
		/// Damage left after armor, with armor weighted by the element match in the cycle 1 to 5:
		/// facing the next element (5 wraps to 1) weights armor 0.8, facing the one after that
		/// weights it 1.2, any other pair 1. Damage 100, armor 50, attack 1: against 2 gives 100 -
		/// 40 = 60, against 3 gives 100 - 60 = 40. Element 6, or any value outside 1 to 5 on either
		/// side, gets weight 1.
		/// </summary>
		public static float GetLossHP(float getDamage, float getArmor, int getAttackElemental, int getDefenseElemental)
		{
			// 1 < 2 < 3 < 4 < 5 < 1
			float outValue;
			float buffElemental = 0;
			if(getAttackElemental == 1)						
			{
				if(getDefenseElemental == 2)
				{
					buffElemental = -0.2f;
				}
				else if(getDefenseElemental == 3)
				{
					buffElemental = 0.2f;
				}
			}		
			else if(getAttackElemental == 2)						
			{
				if(getDefenseElemental == 3)
				{
					buffElemental = -0.2f;
				}
				else if(getDefenseElemental == 4)
				{
					buffElemental = 0.2f;
				}
			}		
			else if(getAttackElemental == 3)						
			{
				if(getDefenseElemental == 4)
				{
					buffElemental = -0.2f;
				}
				else if(getDefenseElemental == 5)
				{
					buffElemental = 0.2f;
				}
			}					
			else if(getAttackElemental == 4)						
			{
				if(getDefenseElemental == 5)
				{
					buffElemental = -0.2f;
				}
				else if(getDefenseElemental == 1)
				{
					buffElemental = 0.2f;
				}
			}					
			else if(getAttackElemental == 5)						
			{
				if(getDefenseElemental == 1)
				{
					buffElemental = -0.2f;
				}				
				else if(getDefenseElemental == 2)
				{
					buffElemental = 0.2f;
				}
			}
			
			// A result below zero is clamped, so armor above the damage yields 0 and never adds
			// HP.
			outValue = getDamage - ((1+buffElemental) * getArmor);		

			if(outValue < 0)
			{
				outValue = 0;
			}
			return outValue;
		}

    /// <summary>
    /// Indexes the level entry by getLevel and adds its exp and gold to the saved totals; each call
    /// pays again, so callers must invoke it once per win.
    /// </summary>
    public static void Reward(int getLevel)
    {
			Debug.Log("exp : " + GameData.levels[getLevel].exp);
			Debug.Log("gold : " + GameData.levels[getLevel].gold);
			GameData.saveData.exp += GameData.levels[getLevel].exp;
			GameData.saveData.gold += GameData.levels[getLevel].gold;
    }

  }
}
