/*
 * Row types for the fish, gold and cannon tables, which XmlSerializer maps from XML attributes
 * with these names. An attribute missing from a row leaves its field at the default: 0, false or
 * null.
 */
using System.Xml;
using System.Xml.Serialization;

namespace FishJoy
{
	public class XmlFishJoy
	{	
		#region Public Variables
		/// <summary>
		/// Attribute names are matched case-sensitively, so the XML must use these exact spellings.
		/// </summary>
		[XmlAttribute ("ID")]
		public int id;
		[XmlAttribute ("Name")]
		public string name;
		[XmlAttribute ("Speed")]
		public float speed;
		[XmlAttribute ("HP")]
		public float hp;
		[XmlAttribute ("Coin")]
		public int coin;
		[XmlAttribute ("CaptureRate")]
		public float captureRate;
		[XmlAttribute ("MaxNumGroup")]
		public int maxNumGroup;
		[XmlAttribute ("MinSpeed")]
		public float minSpeed;
		[XmlAttribute ("MaxSpeed")]
		public float maxSpeed;
		[XmlAttribute ("RegX")]
		public int regX;
		[XmlAttribute ("RegY")]
		public int regY;
		/// <summary>
		/// The attribute text must be true, false, 1 or 0; any other text makes deserialization
		/// fail.
		/// </summary>
		[XmlAttribute ("UseFrames")]
		public bool useFrames;
		[XmlAttribute ("Interval")]
		public float interval;
		[XmlAttribute ("TypeWidth")]
		public int typeWidth;
		[XmlAttribute ("TypeHeight")]
		public int typeHeight;
		[XmlAttribute ("NumberFrame")]
		public int numberFrame;
		#endregion
		
	}
	
	public class XmlFishJoyGold
	{	
		#region Public Variables
		[XmlAttribute ("ID")]
		public int id;
		[XmlAttribute ("Name")]
		public string name;
		[XmlAttribute ("Gold")]
		public int gold;
		[XmlAttribute ("Weight")]
		public float weight;
		[XmlAttribute ("Skill")]
		public int skill;
		#endregion
		
	}

	public class XmlFishJoyCannon
	{	
		#region Public Variables
		[XmlAttribute ("ID")]
		public int id;
		[XmlAttribute ("Name")]
		public string name;
		[XmlAttribute ("RegX")]
		public int regX;
		[XmlAttribute ("RegY")]
		public int regY;
		[XmlAttribute ("UseFrames")]
		public bool useFrames;
		[XmlAttribute ("Interval")]
		public float interval;
		[XmlAttribute ("Power")]
		public float power;
		#endregion
		
	}
}
