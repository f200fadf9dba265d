/*
 * Maps the game's XML data tables onto plain classes through XmlSerializer attributes, so the
 * attributes of each element become fields. XmlFWContainer is the root type: a Root element that
 * holds eight wrapped lists, one per table. LoadFromText parses a string, Load reads a file and
 * Save writes one, all with the same serializer, so a container saved here reads back with the
 * same shape. Both readers set XmlResolver to null, so external resources named in the document
 * are not fetched.
 */
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System;
using System.IO;

namespace Farmwar
{
    //<ShopItem ID="4" Shop="Squash" Price="200" Image="icon_shop_squash1" IsMany="False" BuyedItem="1" TypeItem="0" Power="0" VNShop="Squash"/>
    public class XmlFWShopItem
    {
        /// <summary>
        /// A missing attribute leaves its field at the default, 0 for numbers, false for bools and
        /// null for strings, in every class here.
        /// </summary>
        [XmlAttribute("ID")]
        public int ID;

        [XmlAttribute("Shop")]
        public string shop;

        [XmlAttribute("Price")]
        public int price;

        [XmlAttribute("Image")]
        public string image;

        /// <summary>
        /// Read through IsManyText, which accepts "true", "false", "1" or "0" in any letter case,
        /// so values such as "False" parse.
        /// </summary>
        [XmlIgnore]
        public bool isMany;

        /// <summary>
        /// Stands in for isMany during serialization: the getter writes "true" or "false", and the
        /// setter throws FormatException for other text such as "yes", which makes Deserialize
        /// fail. If the attribute is absent, the setter is never called and isMany stays false.
        /// </summary>
        [XmlAttribute("IsMany")]
        public string IsManyText
        {
            get { return XmlConvert.ToString(isMany); }
            set { isMany = XmlConvert.ToBoolean(value.ToLowerInvariant()); }
        }

        [XmlAttribute("BuyedItem")]
        public int buyedItem;

        [XmlAttribute("TypeItem")]
        public int typeItem;

        [XmlAttribute("Power")]
        public int power;

        [XmlAttribute("VNShop")]
        public string vnShop;

        /// <summary>
        /// These public fields carry no Xml attribute, so XmlSerializer treats them as child
        /// elements. The sample ShopItem has none, so they load as 0 and false, while Save writes
        /// them out as elements.
        /// </summary>
        public int numberItem;
        public bool isEquiped;
    }

    /// <summary>
    /// One row of character stats. Numbers are read in XML number format, so "1.5" parses under any
    /// system culture but "1,5" makes Deserialize fail.
    /// </summary>
    public class XmlFWCharacter
    {
        [XmlAttribute("ID")]
        public int id;

        [XmlAttribute("Name")]
        public string name;

        [XmlAttribute("SpriteCard")]
        public string spriteCard;

        [XmlAttribute("ClassCharacter")]
        public int classCharacter;

        [XmlAttribute("SizeCollider")]
        public float sizeCollider;

        [XmlAttribute("TypePrefab")]
        public float typePrefab;

        [XmlAttribute("ColdDown")]
        public float coldDown;

        [XmlAttribute("Cost")]
        public int cost;

        [XmlAttribute("Type")]
        public int typeCharacter;

        [XmlAttribute("Upgrade")]
        public int upgrade;

        /// <summary>
        /// The Online fields sit beside their offline counterparts for the same character; nothing
        /// in this class chooses between them.
        /// </summary>
        [XmlAttribute("OnlineStartTime")]
        public float onlineStartTime;

        [XmlAttribute("OnlineTypeColdDown")]
        public int onlineTypeColdDown;

        [XmlAttribute("OnlineColdDown")]
        public float onlineColdDown;

        [XmlAttribute("OnlineCost")]
        public int onlineCost;

        [XmlAttribute("OnlineUpgrade")]
        public int onlineUpgrade;

        [XmlAttribute("HP")]
        public float hp;

        [XmlAttribute("Speed")]
        public float speed;

        [XmlAttribute("DisapearTime")]
        public float disapearTime;

        [XmlAttribute("Shoot")]
        public int typeShoot;

        [XmlAttribute("OnlineEnable")]
        public int onlineEnable;
    }
    /// <summary>
    /// English and Vietnamese text for one entry, keyed by ID.
    /// </summary>
    public class XmlFWCharacterDescription
    {
        [XmlAttribute("ID")]
        public int id;

        [XmlAttribute("English")]
        public string english;

        [XmlAttribute("Vietnamese")]
        public string vietnamese;
    }
    /// <summary>
    /// GetGuide in FWGameData picks a guide by its position in the list, not by this id, so the
    /// order of Guide elements decides which text is shown.
    /// </summary>
    public class XmlFWGuide
    {
        [XmlAttribute("ID")]
        public int id;

        [XmlAttribute("English")]
        public string english;

        [XmlAttribute("Vietnamese")]
        public string vietnamese;
    }
    /// <summary>
    /// The fields typed bool here (Particle, IsPassThrough, IsDeathByBomb) accept only true, false,
    /// 1 or 0 in that exact case; unlike IsManyText, a value such as "False" makes Deserialize
    /// throw InvalidOperationException.
    /// </summary>
    public class XmlFWShoot
    {
        [XmlAttribute("ID")]
        public int id;

        [XmlAttribute("Name")]
        public string name;

        [XmlAttribute("ClassShoot")]
        public int classShoot;

        [XmlAttribute("TypePrefab")]
        public int typePrefab;

        [XmlAttribute("Particle")]
        public bool particle;

        [XmlAttribute("Shoot")]
        public int shoot;

        [XmlAttribute("Explosion")]
        public int explosion;

        [XmlAttribute("EffectExplosion")]
        public int effectExplosion;

        [XmlAttribute("HeightCollider")]
        public float heightCollider;

        [XmlAttribute("SizeCollider")]
        public float sizeCollider;

        [XmlAttribute("Damage")]
        public float damage;

        [XmlAttribute("EffectMagic")]
        public int effectMagic;

        [XmlAttribute("IntervalShoot")]
        public float intervalShoot;

        [XmlAttribute("Length")]
        public float length;

        [XmlAttribute("IsPassThrough")]
        public bool isPassThrough;

        [XmlAttribute("DisapearTime")]
        public float disapearTime;

        [XmlAttribute("Sound")]
        public int sound;

        [XmlAttribute("IsDeathByBomb")]
        public bool isDeathByBomb;
    }


    /// <summary>
    /// Up to eight card numbers per level, each in its own attribute; an absent CardN reads as 0.
    /// </summary>
    public class XmlFWGuideLevel
    {
        [XmlAttribute("Level")]
        public int level;

        [XmlAttribute("Card1")]
        public int card1;

        [XmlAttribute("Card2")]
        public int card2;

        [XmlAttribute("Card3")]
        public int card3;

        [XmlAttribute("Card4")]
        public int card4;

        [XmlAttribute("Card5")]
        public int card5;

        [XmlAttribute("Card6")]
        public int card6;

        [XmlAttribute("Card7")]
        public int card7;

        [XmlAttribute("Card8")]
        public int card8;
    }

    /// <summary>
    /// Level is read as text, not a number, so any value in that attribute loads; Action is also
    /// kept as raw text.
    /// </summary>
    public class XmlFWWave
    {
        [XmlAttribute("Level")]
        public string level;

        [XmlAttribute("Type")]
        public int type;

        [XmlAttribute("X")]
        public float x;

        [XmlAttribute("FromZ")]
        public int fromZ;

        [XmlAttribute("ToZ")]
        public int toZ;

        [XmlAttribute("Interval")]
        public float interval;

        [XmlAttribute("Action")]
        public string action;
    }

    public class XmlFWLevelWave
    {
        [XmlAttribute("Level")]
        public int level;

        [XmlAttribute("Difficult")]
        public int difficult;

        /// <summary>
        /// These four are kept as raw strings; nothing in this file splits or parses them.
        /// </summary>
        [XmlAttribute("LevelCallEnemyNormal")]
        public string levelCallEnemyNormal;

        [XmlAttribute("LevelCallEnemySheep")]
        public string levelCallEnemySheep;

        [XmlAttribute("LevelCallEnemyBird")]
        public string levelCallEnemyBird;

        [XmlAttribute("LevelCallEnemySpecial")]
        public string levelCallEnemySpecial;
    }

    /// <summary>
    /// The field initializers matter. When a wrapper element such as Waves is absent, XmlSerializer
    /// leaves the list as created, so each asset can hold only its own section and the other lists
    /// come back empty rather than null.
    /// </summary>
    [XmlRoot("Root")]
    public class XmlFWContainer
    {
        [XmlArray("Characters")]
        [XmlArrayItem("Character")]
        public List<XmlFWCharacter> characters = new List<XmlFWCharacter>();

        [XmlArray("Descriptions")]
        [XmlArrayItem("Description")]
        public List<XmlFWCharacterDescription> characterDescriptions = new List<XmlFWCharacterDescription>();  //mo ta nhan vat

        [XmlArray("Shoots")]
        [XmlArrayItem("Shoot")]
        public List<XmlFWShoot> shoots = new List<XmlFWShoot>();   //viec ban

        [XmlArray("GuideLevels")]
        [XmlArrayItem("GuideLevel")]
        public List<XmlFWGuideLevel> guideLevels = new List<XmlFWGuideLevel>(); //huong dan cap do

        [XmlArray("Waves")]
        [XmlArrayItem("Wave")]
        public List<XmlFWWave> waves = new List<XmlFWWave>();

        [XmlArray("LevelWaves")]
        [XmlArrayItem("LevelWave")]
        public List<XmlFWLevelWave> levelWaves = new List<XmlFWLevelWave>();

        [XmlArray("Guides")]
        [XmlArrayItem("Guide")]
        public List<XmlFWGuide> guides = new List<XmlFWGuide>();

        [XmlArray("ShopItems")]
        [XmlArrayItem("ShopItem")]
        public List<XmlFWShopItem> shopItems = new List<XmlFWShopItem>();

        //Ghi noi dung ra File
        public void Save(string path)
        {
            // FileMode.Create overwrites an existing file, so its previous contents are replaced
            // in full.
            var serializer = new XmlSerializer(typeof(XmlFWContainer));
            using (var stream = new FileStream(path, FileMode.Create))
            {
                serializer.Serialize(stream, this);
            }
        }

        //Ham load noi dung File xuong
        public static XmlFWContainer Load(string path)
        {
            var serializer = new XmlSerializer(typeof(XmlFWContainer));
            // FileMode.Open throws FileNotFoundException when the path does not exist; the using
            // block closes the stream on return or on an exception.
            using (var stream = new FileStream(path, FileMode.Open)) 
            {
                var reader = new XmlTextReader(stream);
                reader.XmlResolver = null;
                return serializer.Deserialize(reader) as XmlFWContainer;
            }
        }

        //Ham load noi dung File Text xuong
        public static XmlFWContainer LoadFromText(String text)
        {
            var serializer = new XmlSerializer(typeof(XmlFWContainer));
            // Malformed XML, or a value that fails to parse, makes Deserialize throw
            // InvalidOperationException instead of returning a partial container.
            var reader = new XmlTextReader(new StringReader(text));
            reader.XmlResolver = null;
            return serializer.Deserialize(reader) as XmlFWContainer;
        }
    }
}
