/*
 * Static game-wide state: scene objects, the player's army, the XML tables and grid constants that
 * other classes read directly. InitGame runs once per session, guarded by BaseGameData.isInitGame;
 * it instantiates the data prefab, stores its FEObjData, and only then calls LoadXml, which reads
 * text assets from that object. LoadGame then restores saved progress. The Xml classes below
 * describe the attributes parsed into each table.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using BaseGame;

namespace KingdomRush{
    public class FEGameData {
        public static FEObjData objData;
        public static FEGamePlay gamePlay;
        public static SCGamePlay gamePlaySC;

        public static FEArmy armyPlayer;
        public static List<XmlFECharacter> characters = new List<XmlFECharacter>();
        public static List<XmlFELevelWave> levelWaves = new List<XmlFELevelWave>();
        public static List<XmlFEWave> waves = new List<XmlFEWave>();
        public static List<XmlFEItem> items = new List<XmlFEItem>();
        public static List<XmlFEShoot> shoots = new List<XmlFEShoot>();
        public static List<XmlFEStory> stories = new List<XmlFEStory>();

        /// <summary>
        /// Grid spacing and size; width and height also set the bounds FEShoot uses to discard
        /// bullets, and the callAnimal values set lane heights in FECharacter.
        /// </summary>
        public static float stepX = 1.7f;
        public static float stepY = 1.4f;
        public static float callAnimalStart = 1; 
        public static float callAnimalStep = 3.531f; 
        public static int width = 8;
        public static int height = 6;

        /// <summary>
        /// Saved and restored through PlayerPrefs by SaveGame and LoadGame.
        /// </summary>
        public static int completedMission;

        /// <summary>
        /// Requires objData to be set first. Each line parses a separate text asset into a whole
        /// container and keeps only one of its lists.
        /// </summary>
        public static void LoadXml(){
            characters = XmlFEContainer.LoadFromText(objData.xmlCharacterTextAsset.text).characters;
            levelWaves = XmlFEContainer.LoadFromText(objData.xmlLevelWaveTextAsset.text).levelWaves;
            waves = XmlFEContainer.LoadFromText(objData.xmlWaveTextAsset.text).waves;
            items = XmlFEContainer.LoadFromText(objData.xmlItemTextAsset.text).items;
            shoots = XmlFEContainer.LoadFromText(objData.xmlShootTextAsset.text).shoots;
            stories = XmlFEContainer.LoadFromText(objData.xmlStoryTextAsset.text).stories;
        }

        public static int GetLayerCollider(float getPositionY){
            // The cast truncates toward zero, so 2.7 gives lane 2 and -0.5 gives 0.
            return (int)getPositionY;
        }

        public static void InitGame(GameObject getBaseGameObjectData, GameObject getGameObjectData){
            // The flag is set before any loading, so a second call does nothing even if the first
            // one failed partway.
            if(!BaseGameData.isInitGame){
                BaseGameData.isInitGame = true;
                BaseGameData.InitGame("PriroRenFireEmblem",getBaseGameObjectData);

                //load game data
                //instantiate game data
                GameObject gameData = GameObject.Instantiate(getGameObjectData, new Vector3(0,0,0), Quaternion.identity) as GameObject;
                FEObjData entityObjData = gameData.GetComponent<FEObjData>();
                FEGameData.objData = entityObjData;
                LoadXml();
                LoadGame();
            }
        }

        public static void SaveGame(){
            // flagSave marks that saved data exists; LoadGame checks it before reading anything.
            PlayerPrefs.SetInt("flagSave", 1);
            PlayerPrefs.SetInt("completedMission", completedMission);
            BaseGameData.SaveGame();
        }

        public static void LoadGame(){
            int getSaveData = PlayerPrefs.GetInt("flagSave");
            // PlayerPrefs.GetInt returns 0 for a missing key, so on a first run nothing is loaded
            // and completedMission keeps its default of 0.
            if(getSaveData!=1){
                return;
            }
            completedMission = PlayerPrefs.GetInt("completedMission");
            BaseGameData.LoadGame();
        }
    }

    /// <summary>
    /// FEWarrior looks rows up by list position, not by ID, so the file's row order decides which
    /// entry a type number selects.
    /// </summary>
    public class XmlFECharacter{
        [XmlAttribute("ID")]
        public int id;
        [XmlAttribute("Name")]
        public string name;
        [XmlAttribute("TypeCharacter")]
        public int typeCharater;
        /// <summary>
        /// Read by FEWarrior into classCharacter, which chooses the tanker or centaur update in
        /// FETanker.
        /// </summary>
        [XmlAttribute("ClassCharacter")]
        public int classCharacter;
        /// <summary>
        /// Read by FEWarrior as the shoot pattern number that picks a case in Shoot.
        /// </summary>
        [XmlAttribute("Shoot")]
        public int shoot;
    }

    public class XmlFELevelWave{
        [XmlAttribute("Level")]
        public int level;
        [XmlAttribute("Difficult")]
        public int difficult;
        [XmlAttribute("LevelCallEnemyNormal")]
        public string levelCallEnemyNormal;
        [XmlAttribute("LevelCallEnemySpecial")]
        public string levelCallEnemySpecial;
    }

    public class XmlFEWave{
        [XmlAttribute("Level")]
        public string level;
        [XmlAttribute("Type")]
        public int type;
        [XmlAttribute("X")]
        public float x;
        [XmlAttribute("Y")]
        public int y;
        [XmlAttribute("Interval")]
        public float interval;
    }

    public class XmlFEItem{
        [XmlAttribute("ID")]
        public int id;
        [XmlAttribute("Name")]
        public string name;
        [XmlAttribute("TypeItem")]
        public int typeItem;
        [XmlAttribute("SpriteName")]
        public string spriteName;
        [XmlAttribute("Price")]
        public int price;
        [XmlAttribute("IsMany")]
        public bool isMany;
        [XmlAttribute("ValueItem")]
        public int valueItem;

        /// <summary>
        /// Carries no XmlAttribute mark, so it is not filled from an attribute of the item row.
        /// </summary>
        public int numberItem;
    }

    public class XmlFEShoot{
        [XmlAttribute("ID")]
        public int id;
        [XmlAttribute("Name")]
        public string name;
    }

    public class XmlFEStory{
        [XmlAttribute("ID")]
        public int id;
        [XmlAttribute("Story")]
        public string story;
        [XmlAttribute("Level")]
        public int level;
        [XmlAttribute("Secession")]
        public int secssion;
        [XmlAttribute("Character")]
        public string character;
    }
}
