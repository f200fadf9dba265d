/*
 * Describes an XML document whose Root element holds six lists (Characters, LevelWaves, Waves,
 * Items, Shoots, Stories) of repeated child elements for XmlSerializer. LoadFromText parses a
 * whole XML string into one container. Lists missing from the text stay as their empty initial
 * lists. Malformed text makes Deserialize throw.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace KingdomRush{
    [XmlRoot("Root")]
    public class XmlFEContainer {
        [XmlArray("Characters")]
        [XmlArrayItem("Character")]
        public List<XmlFECharacter> characters = new List<XmlFECharacter>();

        [XmlArray("LevelWaves")]
        [XmlArrayItem("LevelWave")]
        public List<XmlFELevelWave> levelWaves = new List<XmlFELevelWave>();

        [XmlArray("Waves")]
        [XmlArrayItem("Wave")]
        public List<XmlFEWave> waves = new List<XmlFEWave>();

        [XmlArray("Items")]
        [XmlArrayItem("Item")]
        public List<XmlFEItem> items = new List<XmlFEItem>();

        [XmlArray("Shoots")]
        [XmlArrayItem("Shoot")]
        public List<XmlFEShoot> shoots = new List<XmlFEShoot>();

        [XmlArray("Stories")]
        [XmlArrayItem("Story")]
        public List<XmlFEStory> stories = new List<XmlFEStory>();

        public static XmlFEContainer LoadFromText(string text){
            XmlSerializer serializer = new XmlSerializer(typeof(XmlFEContainer));
            return serializer.Deserialize(new StringReader(text)) as XmlFEContainer;
        }
    }
}
