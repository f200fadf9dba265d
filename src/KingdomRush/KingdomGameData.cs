/*
 * Loads the game's definitions from XML text assets into static lists that the rest of the game
 * shares. KingdomGameData.LoadXml reads seven text assets through objData. It parses each asset as
 * a whole XmlShipContainer and keeps only the list that matches that asset, so objData must be
 * assigned before the call. Each Xml* class maps the attributes of one XML element onto fields.
 * XmlShipContainer maps a "Root" element whose named wrapper arrays hold those elements, and it
 * can also write itself to a file or read itself back.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using UnityEngine;
namespace KingdomRush
{
    
    public class KingdomGameData
    {
        /// <summary>
        /// Read by LoadXml for every text asset, so it must be set before LoadXml runs;
        /// KingdomGamePlay.Start assigns it first.
        /// </summary>
        public static KingdomObjData objData;

        public static KingdomGamePlay gamePlay;

		public static float width = 17;
		
		public static float heigth = 8.5f;
		
		/// <summary>
		/// Each of these lists starts empty and is replaced as a whole, not appended to, when
		/// LoadXml runs.
		/// </summary>
		public static List<XmlWarrior> warriors = new List<XmlWarrior>();
		
		public static List<XmlTower> towers = new List<XmlTower>();
		
		public static List<XmlHero> heros = new List<XmlHero>();
		
		public static List<XmlProjectile> projectiles = new List<XmlProjectile>();
		
		public static List<XmlWave> waves = new List<XmlWave>();
		
		public static List<XmlMission> missions = new List<XmlMission>();
		
		public static List<XmlTalk> talks = new List<XmlTalk>();
		
		public static void LoadXml()
		{
			// Every asset is deserialized into a full container, but only the list named for that
			// asset is kept and the container's other lists are dropped.
			warriors = XmlShipContainer.LoadFromText(objData.xmlWarriorTextAsset.text).warriors;
			towers = XmlShipContainer.LoadFromText(objData.xmlTowerTextAsset.text).towers;
			heros = XmlShipContainer.LoadFromText(objData.xmlHeroTextAsset.text).heros;
			projectiles = XmlShipContainer.LoadFromText(objData.xmlProjectileTextAsset.text).projectiles;
			waves = XmlShipContainer.LoadFromText(objData.xmlWaveTextAsset.text).waves;
			missions = XmlShipContainer.LoadFromText(objData.xmlMissionTextAsset.text).missions;
			talks = XmlShipContainer.LoadFromText(objData.xmlTalkTextAsset.text).talks;
			
			Debug.Log("number warriors : " + warriors.Count);
		}
    }

    /// <summary>
    /// Fields are filled from the attribute named in each XmlAttribute, not from the field name; an
    /// attribute missing from the element leaves the field at its default (0, null or false).
    /// </summary>
    public class XmlWarrior
	{
		[XmlAttribute("ID")]
		public int ID;
		
		[XmlAttribute("Name")]
		public string name;
		
		[XmlAttribute("Image")]
		public int image;
		
		[XmlAttribute("ImageScale")]
		public int imageScale;
		
		[XmlAttribute("HP")]
		public float hp;
		
		[XmlAttribute("Damage")]
		public float damage;
		
		[XmlAttribute("ArmorRating")]
		public float armorRating;
		
		[XmlAttribute("MagicResistance")]
		public float magicResistance;
		
		[XmlAttribute("Speed")]
		public float speed;
		
		[XmlAttribute("LivesTaken")]
		public int livesTaken;
		
		[XmlAttribute("Bounty")]
		public int bounty;
		
		[XmlAttribute("Abilities")]
		public int abilities;
	}

    public class XmlTower
	{
		[XmlAttribute("ID")]
		public int ID;
		
		[XmlAttribute("Name")]
		public string name;
		
		[XmlAttribute("Image")]
		public int image;
		
		[XmlAttribute("UpgradeTower")]
		public int upgradeTower;
		
		[XmlAttribute("UpgradeTower2")]
		public int upgradeTower2;
		
		[XmlAttribute("BuildCost")]
		public int buildCost;
		
		[XmlAttribute("Sell")]
		public int sell;
		
		[XmlAttribute("Damage")]
		public float damage;
		
		[XmlAttribute("FireRate")]
		public float fireRate;
		
		[XmlAttribute("Range")]
		public float range;
		
		[XmlAttribute("Special")]
		public int special;
		
		[XmlAttribute("Projectile")]
		public int projectile;
		
		[XmlAttribute("TargetCount")]
		public int targetCount;
	}

    public class XmlHero
	{
		[XmlAttribute("ID")]
		public int ID;
		
		[XmlAttribute("Name")]
		public string name;
		
		[XmlAttribute("Image")]
		public int image;
		
		[XmlAttribute("HP")]
		public float hp;
		
		[XmlAttribute("Damage")]
		public float damage;
		
		[XmlAttribute("ArmorRating")]
		public float armorRating;
		
		[XmlAttribute("MagicResistance")]
		public float magicResistance;
		
		[XmlAttribute("Speed")]
		public float speed;
		
		[XmlAttribute("LivesTaken")]
		public int livesTaken;
		
		[XmlAttribute("Bounty")]
		public int bounty;
		
		[XmlAttribute("Abilities")]
		public int abilities;
	}

    public class XmlMission
	{
		[XmlAttribute("ID")]
		public int ID;
		
		[XmlAttribute("Mission")]
		public string mission;
		
		[XmlAttribute("StartGold")]
		public int startGold;
	}

	public class XmlTalk
	{
		[XmlAttribute("ID")]
		public int ID;
		
		[XmlAttribute("Talk")]
		public string talk;
	}

	public class XmlProjectile
	{
		[XmlAttribute("ID")]
		public int ID;
		
		[XmlAttribute("Name")]
		public string name;
		
		[XmlAttribute("Image")]
		public int image;
	}

	/// <summary>
	/// The serializer matches attribute names exactly as written, so the XML must use these
	/// spellings, including "OverwriteSheild".
	/// </summary>
	public class XmlWave
	{
		[XmlAttribute("ID")]
		public int ID;
		
		[XmlAttribute("Mission")]
		public int mission;
		
		[XmlAttribute("ClassWarrior")]
		public int classWarrior;
		
		[XmlAttribute("TypeWarrior")]
		public int typeWarrior;
		
		[XmlAttribute("OverwriteHealth")]
		public float overwriteHealth;
		
		[XmlAttribute("OverwriteSheild")]
		public float overwriteSheild;
		
		[XmlAttribute("Count")]
		public int count;
		
		[XmlAttribute("SpawnDelayFrom")]
		public float spawnDelayFrom;
		
		[XmlAttribute("SpawnDelayTo")]
		public float spawnDelayTo;
		
		[XmlAttribute("DelayBetweenFrom")]
		public float delayBetweenFrom;
		
		[XmlAttribute("DelayBetweenTo")]
		public float delayBetweenTo;
		
		[XmlAttribute("Path")]
		public int path;
		
		[XmlAttribute("IsRevertPath")]
		public bool isRevertPath;
	}

    /// <summary>
    /// The document's root element must be named "Root". Each list is read from a wrapper element
    /// such as "Warriors" that holds repeated child items such as "Warrior".
    /// </summary>
    [XmlRoot("Root")]
	public class XmlShipContainer
	{
		[XmlArray("Warriors")]
		[XmlArrayItem("Warrior")]
		public List<XmlWarrior> warriors = new List<XmlWarrior>();
		
		[XmlArray("Towers")]
		[XmlArrayItem("Tower")]
		public List<XmlTower> towers = new List<XmlTower>();
		
		[XmlArray("Heros")]
		[XmlArrayItem("Hero")]
		public List<XmlHero> heros = new List<XmlHero>();
		
		[XmlArray("Projectiles")]
		[XmlArrayItem("Projectile")]
		public List<XmlProjectile> projectiles = new List<XmlProjectile>();
		
		[XmlArray("Waves")]
		[XmlArrayItem("Wave")]
		public List<XmlWave> waves = new List<XmlWave>();
		
		[XmlArray("Missions")]
		[XmlArrayItem("Mission")]
		public List<XmlMission> missions = new List<XmlMission>();
		
		[XmlArray("Talks")]
		[XmlArrayItem("Talk")]
		public List<XmlTalk> talks = new List<XmlTalk>();
		
		public void Save(string path)
		{
			var serializer = new XmlSerializer(typeof(XmlShipContainer));
			// FileMode.Create overwrites a file that already exists, and the using block closes
			// the stream even if serialization throws.
			using(var stream = new FileStream(path, FileMode.Create))
			{
				serializer.Serialize(stream, this);
			}
		}
		
		public static XmlShipContainer Load(string path)
		{
			var serializer = new XmlSerializer(typeof(XmlShipContainer));
			// FileMode.Open throws if no file exists at the path.
			using(var stream = new FileStream(path,FileMode.Open))
			{
				return serializer.Deserialize(stream) as XmlShipContainer;
			}
		}

		public static XmlShipContainer LoadFromText(string text)
		{
			var serializer = new XmlSerializer(typeof(XmlShipContainer));
			// Malformed XML makes Deserialize throw an InvalidOperationException, which reaches
			// LoadXml uncaught.
			return serializer.Deserialize(new StringReader(text)) as XmlShipContainer;
		}
	}
}
