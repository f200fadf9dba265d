/*
 * Holds the game's shared static state: tables read from XML, tuning constants, save data and
 * references to the running play scene. InitGame does its work only while BaseGameData.isInitGame
 * is false. It sets up the base layer, instantiates the data prefab to get FWObjData, then calls
 * LoadXml, which reads the text assets on that object, and LoadGame, which fills saveData.
 * GetLayerCollider and GetFloorY convert between a Y coordinate and a band index, using
 * callAnimalStart and callAnimalStep.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Farmwar
{
    public class FWGameData : MonoBehaviour
    {
        /// <summary>
        /// Set by InitGame from the instantiated data prefab and null until then; LoadXml
        /// dereferences it.
        /// </summary>
        public static FWObjData objData;
        /// <summary>
        /// Created up front so LoadGame and SaveGame always have an instance to pass; LoadGame does
        /// not reassign it.
        /// </summary>
        public static FWSaveData saveData = new FWSaveData();
        /// <summary>
        /// The tables start as empty lists, so code that reads them before LoadXml sees zero
        /// entries rather than null.
        /// </summary>
        public static List<XmlFWCharacter> characters = new List<XmlFWCharacter>();
        public static List<XmlFWCharacterDescription> characterDescriptions = new List<XmlFWCharacterDescription>();
        public static List<XmlFWShoot> shoots = new List<XmlFWShoot>();
        public static List<XmlFWGuideLevel> guideLevels = new List<XmlFWGuideLevel>();
        public static List<XmlFWWave> waves = new List<XmlFWWave>();
        public static List<XmlFWLevelWave> levelWaves = new List<XmlFWLevelWave>();
        public static List<XmlFWGuide> guides = new List<XmlFWGuide>();
        public static List<XmlFWShopItem> shopItems = new List<XmlFWShopItem>();

        /// <summary>
        /// Null until LoadXml allocates it with 41 entries, indexes 0 to 40.
        /// </summary>
        public static int[] slotLevelCard;
        public static float posCamera = 17.97f;
        public static int numberCard = 100;
        /// <summary>
        /// The three masks are not assigned in this class, so they hold 0 until other code sets
        /// them.
        /// </summary>
        public static int gridMask;
        public static int enemyMask;
        public static int shootMask;
        public static float width = 17.0f;
        public static float heigth = 8.5f;
        /// <summary>
        /// callAnimalStart is the bottom edge of band 1 and callAnimalStep is the height of each
        /// band; changing either value moves every boundary used by GetLayerCollider and GetFloorY.
        /// </summary>
        public static float callAnimalStart = 1.0f;
        public static float callAnimalStep = 3.531f;
        public static float lawStepHeight = 3.0f;
        public static int maxSolarEnergy = 99999;
        /// <summary>
        /// Twenty slots, all null at start; this class only allocates the array.
        /// </summary>
        public static GameObject[] soundShoot = new GameObject[20];

        public static int currentMission = 1;
        public static int levelEasyNormalHard = 1;
        /// <summary>
        /// Not set in this class; DebugGamePlay dereferences it, so it must be assigned before that
        /// call.
        /// </summary>
        public static FWGamePlay gamePlay;
        public static bool isPlayingOnline;

        //load du lieu tu file xml
        public static void LoadXml()
        {
            // Each asset is parsed into a whole container and only its own list is kept, so these
            // statics are replaced, not merged; objData must already be set.
            characters              = XmlFWContainer.LoadFromText(objData.xmlCharacterTextAsset.text).characters;
            characterDescriptions   = XmlFWContainer.LoadFromText(objData.xmlCharacterDescriptionTextAsset.text).characterDescriptions;
            shoots                  = XmlFWContainer.LoadFromText(objData.xmlShootTextAsset.text).shoots;
            guideLevels             = XmlFWContainer.LoadFromText(objData.xmlGuideLevelTextAsset.text).guideLevels;
            waves                   = XmlFWContainer.LoadFromText(objData.xmlWaveTextAsset.text).waves;
            levelWaves              = XmlFWContainer.LoadFromText(objData.xmlLevelWaveTextAsset.text).levelWaves;
            guides                  = XmlFWContainer.LoadFromText(objData.xmlGuideTextAsset.text).guides; //load van ban huong dan
            shopItems               = XmlFWContainer.LoadFromText(objData.xmlShopTextAsset.text).shopItems;

            // Every index from 0 to 40 is written below, so no slot is left at its default by
            // accident.
            slotLevelCard = new int[41];     //so thu tu cac card theo tung level
            slotLevelCard[0] = 5;
            slotLevelCard[1] = 1;
            slotLevelCard[2] = 32;
            slotLevelCard[3] = 3;
            slotLevelCard[4] = 27;
            slotLevelCard[5] = 0;
            slotLevelCard[6] = 20;
            slotLevelCard[7] = 28;
            slotLevelCard[8] = 0;
            slotLevelCard[9] = 0;
            slotLevelCard[10] = 9;
            slotLevelCard[11] = 8;
            slotLevelCard[12] = 29;
            slotLevelCard[13] = 10;
            slotLevelCard[14] = 33;
            slotLevelCard[15] = 0;
            slotLevelCard[16] = 6;
            slotLevelCard[17] = 31;
            slotLevelCard[18] = 0;
            slotLevelCard[19] = 21;
            slotLevelCard[20] = 17;
            slotLevelCard[21] = 7;
            slotLevelCard[22] = 19;
            slotLevelCard[23] = 13;
            slotLevelCard[24] = 18;
            slotLevelCard[25] = 30;
            slotLevelCard[26] = 34;
            slotLevelCard[27] = 0;
            slotLevelCard[28] = 4;
            slotLevelCard[29] = 40;
            slotLevelCard[30] = 14;
            slotLevelCard[31] = 2;
            slotLevelCard[32] = 0;
            slotLevelCard[33] = 16;
            slotLevelCard[34] = 12;
            slotLevelCard[35] = 22;
            slotLevelCard[36] = 15;
            slotLevelCard[37] = 38;
            slotLevelCard[38] = 23;
            slotLevelCard[39] = 36;
            slotLevelCard[40] = 26;
        }

        //tra ve cot (-1, 0, 1) dua vao toa do y
        public static int GetLayerCollider(float getPositionY)
        {
            // Worked example: y = 1.0 gives floor(0 / 3.531) + 1 = 1; y = 4.6 gives floor(1.0195)
            // + 1 = 2; y = 0 gives floor(-0.283) + 1 = 0. FloorToInt rounds down, so a negative
            // offset falls into a lower band instead of rounding toward zero.
            return Mathf.FloorToInt((getPositionY - callAnimalStart) / callAnimalStep) + 1;
        }

        //tra ve toa do Y dua vao cot (-1, 0, 1)
        public static float GetFloorY(int getLayerCollider)
        {
            // Returns the bottom edge of a band: band 1 gives 1.0, band 2 gives 4.531 and band 0
            // gives -2.531, which GetLayerCollider maps back to the same band.
            return callAnimalStart + callAnimalStep * (getLayerCollider - 1);
        }

        //khoi tao cac du lieu ve Game - load xml va du lieu da luu
        public static void InitGame(GameObject getGameObjectBaseData, GameObject getGameObjectData)
        {
            // The flag is set before any setup work, so every later call returns without doing
            // anything.
            if (!BaseGameData.isInitGame)
            {
                BaseGameData.isInitGame = true;

                BaseGameData.InitGame("PriroRenFarmwar", getGameObjectBaseData);

                // The copy is placed at the origin; its FWObjData component has to be in objData
                // before LoadXml, which reads the XML text assets from it.
                GameObject objScript = Instantiate(getGameObjectData, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                FWObjData data = objScript.GetComponent<FWObjData>();
                objData = data;

                LoadXml();
                // LoadGame uses BaseGameData.objData.saveGame, so it runs after
                // BaseGameData.InitGame.
                LoadGame();
            }
        }

        //ham luu du lieu game
        public static void SaveGame()
        {
            // The game-specific record is written before the base data is saved.
            BaseGameData.objData.saveGame.SaveData<FWSaveData>(saveData);
            BaseGameData.SaveGame();
        }

        //ham load du lieu game
        public static void LoadGame()
        {
            BaseGameData.objData.saveGame.LoadData<FWSaveData>(saveData);
            BaseGameData.LoadGame();
        }

        //lay van ban huong dan theo ngon ngu
        public static string GetGuide(int getIndex)
        {
            // Only language value 2 selects Vietnamese, and any other value falls back to English.
            // getIndex is a list position, not the ID attribute, and an index out of range throws
            // ArgumentOutOfRangeException.
            if (BaseGameData.language == 2)
                return guides[getIndex].vietnamese;
            
            return guides[getIndex].english;
        }

        //muon hack gi thi bat len
        public static void DebugGame()
        {
            // Sets progress to mission 40 and money to 100000 in memory only; nothing here calls
            // SaveGame.
            saveData.completedMission = 40;
            BaseGameData.money = 100000;
        }

        public static void DebugGamePlay()
        {
            // Requires gamePlay to be set first.
            gamePlay.solarEnergy = 10000;
            gamePlay.fwMenuChooseCard.StartGame(true, 0);   //bat dau choi game ma khong can chon card
        }
    }
}
