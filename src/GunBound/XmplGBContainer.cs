/*
 * Defines the XML layout for characters, shots and items, and loads or saves it with
 * XmlSerializer. The root element is Root, holding Characters, Shoots and Items lists. id, name
 * and spriteName come from attributes, while numberItem and price have no attribute and are read
 * as child elements. GBGameData.LoadXml parses text assets through LoadFromText.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;

namespace GunBound
{
	public class XmlGBCharacter
	{
		[XmlAttribute("ID")]
		public int		id;
		[XmlAttribute("Name")]
		public string	name;
		
		public XmlGBCharacter()
		{
		}
	}

	public class XmlGBShoot
	{
		[XmlAttribute("ID")]
		public int		id;
		[XmlAttribute("Name")]
		public string	name;

		public XmlGBShoot()
		{
		}
	}

	public class XmlGBItem
	{
		[XmlAttribute("ID")]
		public int		id;
		[XmlAttribute("Name")]
		public string	name;
		[XmlAttribute("SpriteName")]
		public string	spriteName;
		public int		numberItem;
		public int		price;
		
		public XmlGBItem()
		{
		}
	}

	[XmlRoot("Root")]
	public class XmlGBContainer
	{
		/// <summary>
		/// When the Characters element is absent, this initialized empty list is kept.
		/// </summary>
		[XmlArray("Characters")]
		[XmlArrayItem("Character")]	
		public List<XmlGBCharacter>		characters = new List<XmlGBCharacter>();

		[XmlArray("Shoots")]
		[XmlArrayItem("Shoot")]	
		public List<XmlGBShoot>			shoots = new List<XmlGBShoot>();

		[XmlArray("Items")]
		[XmlArrayItem("Item")]	
		public List<XmlGBItem>			items = new List<XmlGBItem>();


		public void Save(string path)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(XmlGBContainer));
			// FileMode.Create overwrites an existing file.
			using(FileStream stream = new FileStream(path, FileMode.Create)) {
				serializer.Serialize(stream, this);
			}
		}
		
		public static XmlGBContainer Load(string path)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(XmlGBContainer));
			// FileMode.Open throws if the file does not exist.
			using(FileStream stream = new FileStream(path, FileMode.Open)) {
				return serializer.Deserialize(stream) as XmlGBContainer;
			}
		}
		
		//Loads the xml directly from the given string. Useful in combination with www.text.
		public static XmlGBContainer LoadFromText(string text) 
		{
			XmlSerializer serializer = new XmlSerializer(typeof(XmlGBContainer));
			// Reads from an in-memory string, so no file access is involved.
			return serializer.Deserialize(new StringReader(text)) as XmlGBContainer;
		}

	}
}
