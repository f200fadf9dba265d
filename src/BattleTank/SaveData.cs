/*
 * XML save record holding the main player and the number of completed levels.
 */
using System.Xml.Serialization;

namespace BattleTank
{
	[XmlRoot("Root")]
	public class SaveData
	{
		[XmlElement("MainPlayer")]
		public AbstractPlayer mainPlayer;
		[XmlAttribute("CompletedLevel")]
		public int completedLevel = 40;
		
		public SaveData (){}
	}
}
