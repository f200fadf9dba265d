/*
 * Holds the jewel game's shared static state: the parsed XML tables, a stat lookup, config values
 * and mission progress. InitGame runs once per session, guarded by BaseGameData.isInitGame. It
 * spawns the data prefab to get objData, then loads the XML, restores saved progress and applies
 * mission rewards, in that order because each step reads what the one before it filled. SaveGame
 * and LoadGame keep progress and shop item counts in PlayerPrefs, and LoadFromOnline can raise
 * progress or money from server scores.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using BaseGame;
using Jewel;

namespace Jewel
{
	public class JewGameData : MonoBehaviour
	{
		public static JewObjData			objData;
		public static JewGamePlay			varMenuGamePlayMove;
		public static JewMenuGamePlayEffectMove varMenuGamePlayEffectMove;
		public static int					gHighestScoringSwap;
		public static int					gMostMatchesPerSwap;
		public static int					gLongestChain;
		
		//stats load xml
		public static List<XmlJewStat>		statsList 					= new List<XmlJewStat>();
		public static List<XmlJewHero>		heros 						= new List<XmlJewHero>();
		public static List<XmlJewMission>	missions 					= new List<XmlJewMission>();
		public static List<XmlJewShopItem>	shopItems 					= new List<XmlJewShopItem> ();
		/// <summary>
		/// Maps a stat name to its value. LoadXml rebuilds it from statsList, widening the XML
		/// integers to float.
		/// </summary>
		public static Dictionary<string,float> 	stats       		= new Dictionary<string, float>();
		
		//config
		public static float 				orginMaxHP					= 50000f;
		public static float 				maxAutoShoot				= 10000f;
		public static float					maxHP						= 5000f;
		public static float					maxMana						= 8000f;
		public static float					flashHP						= 100f;
		public static float					floorY						= 40f;

		public static float					distanceWarrior				= 7.0f;

		public static int					currentMission				= 1;
		public static int					hero1ChoosedHero			= 35;
		public static int					hero2ChoosedHero			= 35;
		public static int					modeGame					= 2;
		public static int					nameGame					= 2;
		public static bool 					isFighting					= false;
		public static bool 					isDevilJewel				= false;
		public static int 					maxDevilFruit				= 0;
		public static bool 					isTeamFight					= true;
		public static int					hasSpecialThisSwap			= 0;
		public static bool 					isStealSpecialJewel			= false;
		public static bool 					isRuleCreateSpecialJewel	= true;
		public static int 					gNumSpecialJewel			= 9;
		public static int 					enumSpecialJewelNormal		= 0;
		public static int 					enumSpecialJewelThunderH	= 1;
		public static int 					enumSpecialJewelThunderV	= 2;
		public static int 					enumSpecialJewelBomb		= 3;
		public static int 					enumSpecialJewelThunder		= 4;
		public static int 					enumSpecialJewelChaos		= 5;
		public static int 					enumSpecialJewelIce			= 6;
		public static int 					enumSpecialJewelRock		= 7;
		public static int 					enumSpecialJewelBolt		= 8;
		public static int 					enumSpecialJewelSplash		= 9;
		public static int 					enumSpecialJewelMatch		= 10;
		public static int					enumSpecialJewelBlackHoleThunder = 11;
		public static int					enumSpecialJewelMove2		= 12;
		public static int					enumSpecialJewelMove3		= 13;
		public static int					enumSpecialJewelBlackHole	= 14;
		public static int					enumSpecialJewelBigBang		= 15;
		public static int					enumSpecialJewelBlackBomb	= 16;
		public static int					enumSpecialJewelCombo		= 10;
		
		public static int 					completedMission			= 0;
		public static int 					maxLevelSongoku				= 0;
		public static int 					itemSkillIchigo				= 0;
		public static int 					itemSkillNaruto				= 0;
		public static int 					itemSkillHermione			= 0;
		
		/// <summary>
		/// Each text asset is parsed into a full container and only its matching list is kept, so
		/// an asset without that section yields an empty list. objData must be set before this
		/// runs.
		/// </summary>
		public static void LoadXml()
		{
			statsList	= XmlJewContainer.LoadFromText(objData.xmlStatTextAsset.text).stats;
			heros		=  XmlJewContainer.LoadFromText(objData.xmlHeroTextAsset.text).heros;
			missions	=  XmlJewContainer.LoadFromText(objData.xmlMissionTextAsset.text).missions;
			shopItems	=  XmlJewContainer.LoadFromText(objData.xmlShopItemTextAsset.text).shopItems;
			stats 		= new Dictionary<string, float>();
			for(int i = 0; i < statsList.Count; i++)
			{
				// Dictionary.Add throws if two Stat entries share a name, so stat names in the XML
				// must be unique.
				stats.Add(statsList[i].stat, statsList[i].statValue);
			}
		}
		
		/// <summary>
		/// Derives unlocks from completedMission. Each call turns the skill items on or off, while
		/// maxLevelSongoku is only ever raised. For example, 20 completed missions gives the Naruto
		/// and Hermione items, no Ichigo item, and a Songoku level of at least 2.
		/// </summary>
		public static void MissionReward()
		{
			if(completedMission >= 4)
				itemSkillNaruto = 1;
			else
				itemSkillNaruto = 0;
			
			if(completedMission >= 8)
				maxLevelSongoku = maxLevelSongoku < 1 ? 1 : maxLevelSongoku;
			
			if(completedMission >= 16)
				itemSkillHermione = 1;
			else
				itemSkillHermione = 0;

			if(completedMission >= 20)
				maxLevelSongoku = maxLevelSongoku < 2 ? 2 : maxLevelSongoku;

			if(completedMission >= 28)
				itemSkillIchigo = 1;
			else
				itemSkillIchigo = 0;

			if(completedMission >= 32)
				maxLevelSongoku = maxLevelSongoku < 3 ? 3 : maxLevelSongoku;
			
			if(completedMission >= 40)
				maxLevelSongoku = maxLevelSongoku < 4 ? 4 : maxLevelSongoku;
		}
		
		public static void InitGame(GameObject getBaseGameObjectData, GameObject getGameObjectData)
		{
			if(BaseGameData.isInitGame == false)
			{
				BaseGameData.isInitGame = true;
				BaseGameData.InitGame("PriroRenAFighter", getBaseGameObjectData);
				
				// Spawns the data prefab at the origin. Its JewObjData component supplies the XML
				// text assets that LoadXml reads.
				GameObject lastGameObject = Instantiate(getGameObjectData, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
				JewObjData tempObjData = lastGameObject.GetComponent<JewObjData>();
				objData = tempObjData;
				LoadXml();
				// LoadGame must follow LoadXml because it walks shopItems to restore their counts.
				// MissionReward must follow LoadGame so it sees the restored completedMission.
				LoadGame();
				MissionReward();
			}
		}
		
		//Save Game
		public static void SaveGame()
		{
			// Marks that a save exists; LoadGame restores nothing while this flag is missing.
			PlayerPrefs.SetInt("flagSave", 1);
			PlayerPrefs.SetInt("completedMission", completedMission);
			// Every shop item's count is kept across sessions. Keys run "shopItems0", "shopItems1"
			// and so on.
			for (int i = 0; i < shopItems.Count; i++)
			{
				PlayerPrefs.SetInt("shopItems" + i, shopItems[i].numberItem);
			}
			
			BaseGameData.SaveGame();
		}
		
		//Load Game
		public static void LoadGame()
		{
			// GetInt returns 0 for a missing key, so a fresh install keeps every default.
			int flagSave = PlayerPrefs.GetInt("flagSave");
			if(flagSave == 1)
			{
				completedMission = PlayerPrefs.GetInt("completedMission");
				for (int i = 0; i < shopItems.Count; i++)
				{
					// Counts are matched to items by list position, and an index that was never
					// saved falls back to the count from the XML.
					shopItems[i].numberItem = PlayerPrefs.GetInt("shopItems" + i, shopItems[i].numberItem);
				}
				BaseGameData.LoadGame();
			}
		}
		
		//Load From Online
		public static void LoadFromOnline(string getUserName, BaseOnlineDatabasePHP.UserData[] scoreList)
		{
			// The user name decides what the scores mean: the plain name carries mission progress,
			// and the name plus "Money" carries money. In both cases the local value is only
			// raised to the highest matching score, never lowered.
			if(getUserName == BaseGameData.userName)
			{
				for (int i = 0; i < scoreList.Length; i++)
				{
					if(scoreList[i].playerName == getUserName && completedMission < scoreList[i].score){ completedMission = scoreList[i].score;}
				}
			}
			else if (getUserName == BaseGameData.userName + "Money")
			{
				for (int i = 0; i < scoreList.Length; i++)
				{
					if(scoreList[i].playerName == getUserName && BaseGameData.money < scoreList[i].score){ BaseGameData.money = scoreList[i].score;}
				}				
			}
		}
		
		//Debug
		public static void DebugGame ()
		{
			// This does not call MissionReward, so the matching rewards apply only on its next
			// run.
			completedMission = 60;
		}
	}
	
	public class jewLayer
	{
		public static int player1 = 15;
		public static int player2 = 16;
		public static int zezo = 100;
	}
	
	//XmlStat Class
	public class XmlJewStat
	{
		[XmlAttribute("Stat")] public string stat;
		[XmlAttribute("StatValue")] public int statValue;
	}
	
	//XmlHero Class
	public class XmlJewHero
	{
		[XmlAttribute("ID")] public int ID;
		[XmlAttribute("Hero")] public string hero;
		[XmlAttribute("HeroSkill")] public int heroSkill;
		[XmlAttribute("Stand")] public int stand;
		[XmlAttribute("Fight")] public int fight;
		[XmlAttribute("Hurt")] public int hurt;
		[XmlAttribute("Damage")] public float damage;
		[XmlAttribute("Armor")] public float armor;
		[XmlAttribute("Magic")] public float magic;
		[XmlAttribute("Description")] public string description;
	}
	
	//XmlShopItem Class
	public class XmlJewShopItem
	{
		[XmlAttribute("ID")] public int ID;
		[XmlAttribute("ShopItem")] public string shopItem;
		[XmlAttribute("Price")] public int price;
		[XmlAttribute("Description")] public string description;
		[XmlAttribute("Image")] public string image;
		[XmlAttribute("IsMany")] public bool isMany;
		/// <summary>
		/// Without an XmlAttribute, XmlSerializer treats this as a child element. Its live value is
		/// restored from PlayerPrefs in LoadGame.
		/// </summary>
		public int numberItem;
	}

	//XmlMission Class
	public class XmlJewMission
	{
		[XmlAttribute("ID")] public int ID;
		[XmlAttribute("TypeMoveGame")] public int typeMoveGame;
		[XmlAttribute("MaxNumberMove")] public int maxNumberMove;
		[XmlAttribute("Hero")] public int hero;
		[XmlAttribute("Note")] public string note;
	}
	
	/// <summary>
	/// Expects a Root element holding Stats, Heros, Missions and ShopItems lists of Stat, Hero,
	/// Mission and ShopItem elements, each with the attributes named on the item classes.
	/// </summary>
	[XmlRoot("Root")]
	public class XmlJewContainer
	{
		[XmlArray("Stats"), XmlArrayItem("Stat")] public List<XmlJewStat> stats = new List<XmlJewStat>();
		[XmlArray("Heros"), XmlArrayItem("Hero")] public List<XmlJewHero> heros = new List<XmlJewHero>();
		[XmlArray("Missions"), XmlArrayItem("Mission")] public List<XmlJewMission> missions = new List<XmlJewMission>();
		[XmlArray("ShopItems"), XmlArrayItem("ShopItem")] public List<XmlJewShopItem> shopItems = new List<XmlJewShopItem>();
		
		public void Save(string path)
		{
			var serializer = new XmlSerializer(typeof(XmlJewContainer));
			// FileMode.Create overwrites any file already at path.
			using(var stream = new FileStream(path, FileMode.Create))
			{
				serializer.Serialize(stream, this);
			}
		}
		
		public static XmlJewContainer Load(string path)
		{
			var serializer = new XmlSerializer(typeof(XmlJewContainer));
			// FileMode.Open throws if no file exists at path.
			using(var stream = new FileStream(path, FileMode.Open))
			{
				return serializer.Deserialize(stream) as XmlJewContainer;
			}
		}
		
		//Loads the xml directly from the given string. Useful in combination with www.text.
		public static XmlJewContainer LoadFromText(string text) 
		{
			var serializer = new XmlSerializer(typeof(XmlJewContainer));
			return serializer.Deserialize(new StringReader(text)) as XmlJewContainer;
		}
	}
}
