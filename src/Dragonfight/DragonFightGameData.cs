/*
 * Holds the fight's shared static state: the instantiated object data, the current gameplay, the
 * monster list read from XML and the default save data. InitGame runs its body once per process
 * because of isInitGame. It starts the base game, instantiates the data prefab and reads its
 * DragonFightObjData, then loads monsters and builds the save data, in that order because LoadXml
 * reads objData. The XML classes map a Root element holding a Monsters list of Monster elements
 * with ID, Monster and Type attributes.
 */
using UnityEngine;
using BaseGame;
using Dynomite;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

using System.Collections.Generic;
namespace Dragonfight
{
    public class DragonFightGameData
    {
        public static DragonFightObjData objData;
        public static DragonFightGamePlay gamePlay;

        /// <summary>
        /// Static, so it survives scene loads. Any later InitGame call is ignored, even with
        /// different prefabs.
        /// </summary>
        public static bool isInitGame;

        public static List<XmlDragonFightMonster> monsters = new List<XmlDragonFightMonster>();
        public static DragonFightGameDesign gameDesign = new DragonFightGameDesign();
        /// <summary>
        /// DragonFightCharacter.SetupGameObject reads each fighter's stats from here.
        /// </summary>
        public static SaveData saveData = new SaveData();

        public static void InitGame(string getNameGame, GameObject getGameObjectBaseData, GameObject getGameObjectData)
        {
            if (!isInitGame)
            {
                isInitGame = true;

                BaseGameData.InitGame(getNameGame, getGameObjectBaseData);

                GameObject tmpObjGameData = Object.Instantiate(getGameObjectData, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                objData = tmpObjGameData.GetComponent<DragonFightObjData>();

                LoadXml();
                InitSaveData();
            }
        }

        public static void LoadXml()
        {
            Debug.Log("LOAD XML");
            monsters = XmlDragonFightContainer.LoadFromText(objData.xmlMonsterTextAsset.text).monsters;
        }

        /// <summary>
        /// Rebuilds everything from scratch: six store entries, a team holding all six in store
        /// order, and a free list of the fourth and fifth store entries. Calling it again replaces
        /// the lists and the team.
        /// </summary>
        public static void InitSaveData()
        {
            saveData.listCharacterStores = new List<CharacterData>();
            saveData.listCharacterStores.Add(new CharacterData(1, 1));
            saveData.listCharacterStores.Add(new CharacterData(4, 2));
            saveData.listCharacterStores.Add(new CharacterData(7, 3));
            saveData.listCharacterStores.Add(new CharacterData(10, 4));
            saveData.listCharacterStores.Add(new CharacterData(13, 5));
            saveData.listCharacterStores.Add(new CharacterData(16, 6));

            saveData.teamData = new TeamData();

            saveData.teamData.listCharacterDatas = new List<CharacterData>();
            // The team list holds the same store entries, at the same indices.
            saveData.teamData.listCharacterDatas.Add(saveData.listCharacterStores[0]);
            saveData.teamData.listCharacterDatas.Add(saveData.listCharacterStores[1]);
            saveData.teamData.listCharacterDatas.Add(saveData.listCharacterStores[2]);
            saveData.teamData.listCharacterDatas.Add(saveData.listCharacterStores[3]);
            saveData.teamData.listCharacterDatas.Add(saveData.listCharacterStores[4]);
            saveData.teamData.listCharacterDatas.Add(saveData.listCharacterStores[5]);

            saveData.listCharacterFrees = new List<CharacterData>();
            saveData.listCharacterFrees.Add(saveData.listCharacterStores[3]);
            saveData.listCharacterFrees.Add(saveData.listCharacterStores[4]);
        }
    }

    /// <summary>
    /// These are defaults. FindNumberDragonFightGamePlay sets length to 5.5 after starting the
    /// fight.
    /// </summary>
    public class DragonFightGameDesign
    {
        public float length = 3.5f;
        public float floorY = 40f;
    }

    public class XmlDragonFightMonster
    {
        [XmlAttribute("ID")]
        public int ID;

        [XmlAttribute("Monster")]
        public string monster;

        [XmlAttribute("Type")]
        public string type;
    }

    [XmlRoot("Root")]
    public class XmlDragonFightContainer
    {
        [XmlArray("Monsters"), XmlArrayItem("Monster")]
        public List<XmlDragonFightMonster> monsters = new List<XmlDragonFightMonster>();

        /// <summary>
        /// Save this class's data to an xml file.
        /// </summary>
        /// <param name="path">file path of the new xml file.</param>
        public void Save(string path)
        {
            // FileMode.Create replaces any existing file at path.
            var serializer = new XmlSerializer(typeof(XmlDragonFightContainer));
            using (var stream = new FileStream(path, FileMode.Create))
            {
                serializer.Serialize(stream, this);
            }
        }

        /// <summary>
        /// Load an instance of this class from a file.
        /// </summary>
        /// <param name="path">file path that stored xml file.</param>
        /// <returns>An instance of the XmlDragonFightContainer component.</returns>
        public static XmlDragonFightContainer Load(string path)
        {
            var serializer = new XmlSerializer(typeof(XmlDragonFightContainer));
            var settings = new XmlReaderSettings();
            // With no resolver, external DTDs and entities are not fetched while reading.
            settings.XmlResolver = null;
            // FileMode.Open throws if no file exists at path.
            using (var stream = new FileStream(path, FileMode.Open))
            using (var reader = XmlReader.Create(stream, settings))
            {
                return serializer.Deserialize(reader) as XmlDragonFightContainer;
            }
        }

        /// <summary>
        /// Load an instance of this class from an xml text.
        /// </summary>
        /// <param name="text">a string xml text.</param>
        /// <returns>An instance of the XmlDragonFightContainer component.</returns>
        public static XmlDragonFightContainer LoadFromText(string text)
        {
            var serializer = new XmlSerializer(typeof(XmlDragonFightContainer));
            var settings = new XmlReaderSettings();
            settings.XmlResolver = null;
            // Reads from the in-memory string, which is how LoadXml uses a TextAsset's text with
            // no file path.
            using (var reader = XmlReader.Create(new StringReader(text), settings))
            {
                return serializer.Deserialize(reader) as XmlDragonFightContainer;
            }
        }
    }

    public class jewLayer
    {
        public static int player1 = 15;
        public static int player2 = 16;
        public static int zezo = 100;
    }

    public class SaveData
    {
        public TeamData teamData = new TeamData();

        public List<CharacterData> listCharacterStores = new List<CharacterData>();
        public List<CharacterData> listCharacterFrees = new List<CharacterData>();
    }
}
