/*
 * Root of every XML data asset; lists start empty, so a missing section gives an empty list rather
 * than null.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BattleTank
{
	[XmlRoot("Root")]
	public class XmlContainer
	{
		[XmlArray("Levels")]
		[XmlArrayItem("Level")]
		public List<XmlLevel> levels = new List<XmlLevel> ();
		[XmlArray("LevelTanks")]
		[XmlArrayItem("LevelTank")]
		public List<XmlLevelTank> levelTanks = new List<XmlLevelTank> ();
		[XmlArray("ShopTanks")]
		[XmlArrayItem("ShopTank")]
		public List<XmlShopTank> shopTanks = new List<XmlShopTank> ();

	}
}
