/*
 * Defines the XML data model: small records read from attributes, and a container whose lists map
 * to wrapper elements under a Root element. The container loads from a file or a string and saves
 * to a file. BirdGameDesign turns a finishing rank into a score change and a derived player rank.
 * That rank also sets the engine level given to computer planes.
 */
using System.Collections.Generic;
using UnityEngine;
using BaseGame;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace BirdRace
{
	/// <summary>
	/// Every field maps to an XML attribute of the same-named element, not to a child element.
	/// </summary>
	public class XmlBirdSpecial
	{
		[XmlAttribute("ID")]
		public int ID;
		
		[XmlAttribute("Special")]
		public string special;

		[XmlAttribute("TypeSpecial")]
		public int typeSpecial;
		
		[XmlAttribute("Status")]
		public int status;

		[XmlAttribute("Damage")]
		public float damage;
		
		[XmlAttribute("Function")]
		public int function;

		[XmlAttribute("IDShoot")]
		public int iDShoot;
		
		[XmlAttribute("IDExplosion")]
		public int iDExplosion;
	}

	public class XmlBirdStatus
	{
		[XmlAttribute("ID")]
		public int ID;

		[XmlAttribute("Status")]
		public string status;

		[XmlAttribute("TimeOver")]
		public float timeOver;
	}

	public class XmlBirdAbility
	{
		[XmlAttribute("ID")]
		public int ID;

		[XmlAttribute("Ability")]
		public string ability;
	}

	/// <summary>
	/// Each list is wrapped, e.g. &lt;Specials&gt;&lt;Special .../&gt;&lt;/Specials&gt;. Missing
	/// wrappers leave the initialised empty list.
	/// </summary>
	[XmlRoot("Root")]
	public class XmlBirdContainer
	{
		[XmlArray("SaveGames"), XmlArrayItem("SaveGame")]
		public List<BirdSaveGame> saves = new List<BirdSaveGame> ();

		[XmlArray("Equipments"), XmlArrayItem("Equipment")]
		public List<XmlBirdEquipment> equipments = new List<XmlBirdEquipment> ();

		[XmlArray("Missions"), XmlArrayItem("Mission")]
		public List<XmlBirdMission> missions = new List<XmlBirdMission> ();

		[XmlArray("BirdPlanes"), XmlArrayItem("BirdPlane")]
		public List<XmlBirdPlane> birdPlanes = new List<XmlBirdPlane> ();

		[XmlArray("Items"), XmlArrayItem("Item")]
		public List<XmlBirdItem> items = new List<XmlBirdItem> ();

		[XmlArray("ShopItems"), XmlArrayItem("ShopItem")]
		public List<XmlBirdShopItem> shopItems = new List<XmlBirdShopItem> ();

		[XmlArray("Specials"), XmlArrayItem("Special")]
		public List<XmlBirdSpecial> specials = new List<XmlBirdSpecial> ();
		
		[XmlArray("Statuses"), XmlArrayItem("Status")]
		public List<XmlBirdStatus> statuses = new List<XmlBirdStatus> ();

		[XmlArray("Abilities"), XmlArrayItem("Ability")]
		public List<XmlBirdAbility> abilities = new List<XmlBirdAbility> ();

		[XmlArray("Languages"), XmlArrayItem("Language")]
		public List<XmlBaseLanguage> languages = new List<XmlBaseLanguage> ();

		/// <summary>
		/// FileMode.Create truncates an existing file, so the whole container replaces it.
		/// </summary>
		public void Save(string path)
		{
			var serializer = new XmlSerializer(typeof(XmlBirdContainer));
			using(var stream = new FileStream(path, FileMode.Create))
			{
				serializer.Serialize(stream, this);
			}
		}
		
		/// <summary>
		/// FileMode.Open throws if the file does not exist. Both loaders share the same reader
		/// settings.
		/// </summary>
		public static XmlBirdContainer Load(string path)
		{
			var serializer = new XmlSerializer(typeof(XmlBirdContainer));
			using(var stream = new FileStream(path, FileMode.Open))
			using(var reader = XmlReader.Create(stream, CreateReaderSettings()))
			{
				return serializer.Deserialize(reader) as XmlBirdContainer;
			}
		}
		
		public static XmlBirdContainer LoadFromText(string text) 
		{
			var serializer = new XmlSerializer(typeof(XmlBirdContainer));
			using(var reader = XmlReader.Create(new StringReader(text), CreateReaderSettings()))
			{
				return serializer.Deserialize(reader) as XmlBirdContainer;
			}
		}

		/// <summary>
		/// With no XmlResolver, the reader does not fetch external resources referenced from the
		/// document.
		/// </summary>
		private static XmlReaderSettings CreateReaderSettings()
		{
			var settings = new XmlReaderSettings();
			settings.XmlResolver = null;
			return settings;
		}
	}

	public class BirdGameDesign
	{
		public BirdGameDesign()
		{

		}

		/// <summary>
		/// Rank 1 adds 3, rank 2 adds 1, rank 3 subtracts 1, rank 4 subtracts 3, and any other rank
		/// adds 0. The score is clamped at 0, and rank is score/5 rounded down; for example, score
		/// 12 gives rank 2.
		/// </summary>
		public void Reward(int getRank)
		{
			int tmpValue = 0;
			if(getRank == 1)
				tmpValue = 3;
			else if(getRank == 2)
				tmpValue = 1;
			else if(getRank == 3)
				tmpValue = -1;
			else if(getRank == 4)
				tmpValue = -3;

			BaseGameData.score = BaseGameData.score + tmpValue;
			if(BaseGameData.score < 0)
				BaseGameData.score = 0;
			BaseGameData.rank = Mathf.FloorToInt((float)BaseGameData.score * 0.2f);
		}

		/// <summary>
		/// Computer planes get an engine level equal to the player's current rank; tire and armor
		/// stay at 0.
		/// </summary>
		public int getPCEngineLevel()
		{
			return (BaseGameData.rank * 1);
		}

		public int getPCTireLevel()
		{
			return 0;
		}

		public int getPCArmorLevel()
		{
			return 0;
		}
	}
}
