/*
 * XML layout for level data, read by GameData.LoadXml: a "Root" element holds a "Levels" list of
 * "Level" elements. Each element carries a level number, a row number and thirteen column values,
 * C01 to C13. Thirteen matches GameDesign's default column count. XmlSerializer leaves an
 * attribute that is missing from the file at 0.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;

namespace BoomOnline {
    [XmlRootAttribute("Root")]
    public class XmlContainer {
        [XmlArray("Levels")]
        [XmlArrayItem("Level")]
        public List<XmlLevel> levels = new List<XmlLevel>();
    }

    /// <summary>
    /// Thirteen separate fields, one per column attribute, rather than an array.
    /// </summary>
    public class XmlLevel {
        [XmlAttribute("Level")]
        public int level;

        [XmlAttribute("Row")]
        public int row;

        [XmlAttribute("C01")]
        public int c01;

        [XmlAttribute("C02")]
        public int c02;

        [XmlAttribute("C03")]
        public int c03;

        [XmlAttribute("C04")]
        public int c04;

        [XmlAttribute("C05")]
        public int c05;

        [XmlAttribute("C06")]
        public int c06;

        [XmlAttribute("C07")]
        public int c07;

        [XmlAttribute("C08")]
        public int c08;

        [XmlAttribute("C09")]
        public int c09;

        [XmlAttribute("C10")]
        public int c10;

        [XmlAttribute("C11")]
        public int c11;

        [XmlAttribute("C12")]
        public int c12;

        [XmlAttribute("C13")]
        public int c13;
    }
}
