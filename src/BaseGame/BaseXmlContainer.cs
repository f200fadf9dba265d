/*
 * Converts objects to and from XML with XmlSerializer, using strings or files. The readers
 * prohibit DTDs and use no resolver, so input with a DOCTYPE throws and no external resource is
 * fetched. BaseSaveGame stores SaveToText output in PlayerPrefs and online, then rebuilds it with
 * LoadFromText.
 */
namespace BaseGame
{
    using System.IO;
    using System.Xml;
    using System.Xml.Serialization;

    public class BaseXmlContainer
    {
        public static T LoadFromText<T>(string text)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
            using (XmlReader reader = XmlReader.Create(new StringReader(text), settings))
            {
                return (T) serializer.Deserialize(reader);
            }
        }

        public static T Load<T>(string path)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
            // FileMode.Open throws if the file does not exist.
            using (FileStream stream = new FileStream(path, FileMode.Open))
            using (XmlReader reader = XmlReader.Create(stream, settings))
            {
                return (T) serializer.Deserialize(reader);
            }
        }

        /// <summary>
        /// Serializes this instance, not a parameter, so T must be a type that XmlSerializer
        /// accepts for it. The file is created or truncated.
        /// </summary>
        public void Save<T>(string path)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (FileStream stream = new FileStream(path, FileMode.Create))
            {
                serializer.Serialize(stream, this);
            }
        }

        public static string SaveToText<T>(T getObject)
        {
            // Uses the runtime type rather than T, so a derived object keeps its own fields;
            // getObject must not be null.
            XmlSerializer serializer = new XmlSerializer(getObject.GetType());
            StringWriter textWriter = new StringWriter();
            serializer.Serialize(textWriter, getObject);
            return textWriter.ToString();
        }
    }
}
