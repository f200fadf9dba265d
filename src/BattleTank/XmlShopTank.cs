/*
 * Shop entry read from the XML attributes ID, Name and Price.
 */
using System.Xml.Serialization;

namespace BattleTank
{
	[XmlRoot("Root")]
	
	public class XmlShopTank
	{
		[XmlAttribute("ID")]public int id;
		[XmlAttribute("Name")]public string name;
		[XmlAttribute("Price")]public int price;
		
	}
}
