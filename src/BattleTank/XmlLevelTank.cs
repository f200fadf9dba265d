/*
 * Level entry with a LevelTank number and four Tank integers; missing attributes read as 0.
 */
using System.Xml.Serialization;

namespace BattleTank
{
	[XmlRoot("Root")]
	
	public class XmlLevelTank
	{
		[XmlAttribute("LevelTank")]public int levelTank;
		[XmlAttribute("Tank1")]public int tank1;
		[XmlAttribute("Tank2")]public int tank2;
		[XmlAttribute("Tank3")]public int tank3;
		[XmlAttribute("Tank4")]public int tank4;
	}
}
