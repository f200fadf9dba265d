/*
 * XML-serializable language table: a Root element holds Languages, and each Language entry carries
 * ID, English and Vietnamese attributes. XmlBaseContainer saves to a file path, loads from one or
 * parses a string; BaseGameData.InitGame uses LoadFromText on the language asset.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;

public class XmlBaseLanguage
{
	[XmlAttribute("ID")]
	public int ID;
	[XmlAttribute("English")]
	public string english;
	[XmlAttribute("Vietnamese")]
	public string vietnamese;
}

[XmlRoot("Root")]
public class XmlBaseContainer
{
	[XmlArray("Languages"),XmlArrayItem("Language")]
	public List<XmlBaseLanguage> languages = new List<XmlBaseLanguage>();
	
	public void Save(string path)
	{
		var serializer = new XmlSerializer(typeof(XmlBaseContainer));
		// FileMode.Create replaces any existing file at path.
		using(var stream = new FileStream(path, FileMode.Create))
		{
			serializer.Serialize(stream, this);
		}
	}
	
	public static XmlBaseContainer Load(string path)
	{
		var serializer = new XmlSerializer(typeof(XmlBaseContainer));
		using(var stream = new FileStream(path, FileMode.Open))
		{
			return serializer.Deserialize(stream) as XmlBaseContainer;
		}
	}
	
	public static XmlBaseContainer LoadFromText(string text)
	{
		var serializer = new XmlSerializer(typeof(XmlBaseContainer));
		return serializer.Deserialize(new StringReader(text)) as XmlBaseContainer;
	}
}
