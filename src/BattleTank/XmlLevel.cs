/*
 * One row of a level map read from XML attributes: Level and Row identify it, and thirteen C and
 * thirteen D integers follow. Inside XmlContainer, the element name comes from XmlArrayItem, not
 * this XmlRoot.
 */
using System.Xml.Serialization;

namespace BattleTank
{
	[XmlRoot("Root")]
	public class XmlLevel
	{
		[XmlAttribute("Level")]public int level;
		[XmlAttribute("Row")]public int row;
		/// <summary>
		/// An attribute that is missing leaves 0; a value that is not a number makes the whole
		/// parse fail.
		/// </summary>
		[XmlAttribute("C01")]public int c01;
		[XmlAttribute("C02")]public int c02;
		[XmlAttribute("C03")]public int c03;
		[XmlAttribute("C04")]public int c04;
		[XmlAttribute("C05")]public int c05;
		[XmlAttribute("C06")]public int c06;
		[XmlAttribute("C07")]public int c07;
		[XmlAttribute("C08")]public int c08;
		[XmlAttribute("C09")]public int c09;
		[XmlAttribute("C10")]public int c10;
		[XmlAttribute("C11")]public int c11;
		[XmlAttribute("C12")]public int c12;
		[XmlAttribute("C13")]public int c13;
		
		[XmlAttribute("D01")]public int d01;
		[XmlAttribute("D02")]public int d02;
		[XmlAttribute("D03")]public int d03;
		[XmlAttribute("D04")]public int d04;
		[XmlAttribute("D05")]public int d05;
		[XmlAttribute("D06")]public int d06;
		[XmlAttribute("D07")]public int d07;
		[XmlAttribute("D08")]public int d08;
		[XmlAttribute("D09")]public int d09;
		[XmlAttribute("D10")]public int d10;
		[XmlAttribute("D11")]public int d11;
		[XmlAttribute("D12")]public int d12;
		[XmlAttribute("D13")]public int d13;
		
	}
}
