/*
 * Defines the saved progress record, written as a Root element with a CompletedMission attribute.
 */
using System.Xml.Serialization;
namespace Farmwar
{
    [XmlRoot("Root")]
    public class FWSaveData
    {
        [XmlAttribute("CompletedMission")]
        public int completedMission;
    }
}
