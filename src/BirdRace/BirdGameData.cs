using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

using BaseGame;
using UnityEngine;
namespace BirdRace
{
    /// <summary>
    /// Static store for every parsed table, the save data and the player's plane data; all state
    /// lives for the whole process.
    /// </summary>
    public class BirdGameData 
    {
        public static BirdObjData objData;
        public static List<XmlBirdEquipment> equipments = new List<XmlBirdEquipment>();
        public static List<XmlBirdMission> missions = new List<XmlBirdMission>();
        public static List<XmlBirdPlane> birdPlanes = new List<XmlBirdPlane>();
        public static List<XmlBirdItem> items = new List<XmlBirdItem>();
        public static List<XmlBirdShopItem> shopItems = new List<XmlBirdShopItem>();
        public static List<XmlBirdSpecial> specials = new List<XmlBirdSpecial>();
        public static List<XmlBirdStatus> statuses = new List<XmlBirdStatus>();
        public static List<XmlBirdAbility> abilities = new List<XmlBirdAbility>();
        public static List<XmlBaseLanguage> languages = new List<XmlBaseLanguage>();

        public static float rightPosition = 70;
        public static int numberEndPointRacing = 10;
        public static float endPointRacing = 1650;
        public static float startPoint = -37;
        public static float distanceDisplayCharacter = 10;

        public static BirdSaveGame saveGame = new BirdSaveGame();
        public static BirdGameDesign gameDesign = new BirdGameDesign();
        public static int modeGame = 2; 

        public static int engine = 0;
        public static int tire = 0;
        public static int armor = 0;
        public static int shoot = 0;

        public static BirdPlaneData planeDataPlayer = new BirdPlaneData();
        public static BirdGamePlay gamePlay;

        /// <summary>
        /// objData must be set before this runs, since each table is read from its own TextAsset.
        /// Each call replaces the list in the order shown.
        /// </summary>
        public static void LoadXml()
        {
            equipments = XmlBirdContainer.LoadFromText(BirdGameData.objData.xmlEquipmentTextAsset.text).equipments;
            missions = XmlBirdContainer.LoadFromText(BirdGameData.objData.xmlMissionTextAsset.text).missions;
            birdPlanes = XmlBirdContainer.LoadFromText(BirdGameData.objData.xmlBirdPlaneTextAsset.text).birdPlanes;
            items = XmlBirdContainer.LoadFromText(BirdGameData.objData.xmlItemTextAsset.text).items;
            shopItems = XmlBirdContainer.LoadFromText(BirdGameData.objData.xmlShopTextAsset.text).shopItems;
            specials = XmlBirdContainer.LoadFromText(BirdGameData.objData.xmlSpecialTextAsset.text).specials;
            statuses = XmlBirdContainer.LoadFromText(BirdGameData.objData.xmlStatusTextAsset.text).statuses;
            abilities = XmlBirdContainer.LoadFromText(BirdGameData.objData.xmlAbilityTextAsset.text).abilities;
            languages = XmlBirdContainer.LoadFromText(BirdGameData.objData.xmlLanguageTextAsset.text).languages;
        }

        public static void InitGame(GameObject getBaseGameObjectData, GameObject getGameObjectData)
        {
            // The static flag limits setup to once per process even across scene loads. Because it
            // is set before the work, a failure partway through is never retried.
            if(!BaseGameData.isInitGame)
            {
                BaseGameData.isInitGame = true;
                BaseGameData.InitGame("PriroRenBirdRace", getBaseGameObjectData);
                // The instantiated prefab's BirdObjData becomes objData, which LoadXml needs.
                GameObject obj = GameObject.Instantiate(getGameObjectData, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                BirdGameData.objData = obj.GetComponent<BirdObjData>();

                // Plane data is reset first so that SaveToGameData writes into a fresh object.
                BirdGameData.planeDataPlayer = new BirdPlaneData();         //Base
                BirdGameData.LoadXml();                                     //Load Xml

                BirdGameData.LoadGame();                                  //SaveData
                // This reads shopItems, so it must follow LoadXml.
                BirdGameData.SaveToGameData();                              //PlaneData

                BirdGameData.objData.missionManager.StartGame();            //Mission

                // In the editor only: runs after LoadGame, so the loaded money is replaced with 20000.
#if UNITY_EDITOR
                DebugGame();
#endif
            }
        }

        /// <summary>
        /// Writes starting values: 1500 coins and 0 for everything else. Keys must match their
        /// readers exactly, including spaces and spelling. Save flushes PlayerPrefs to disk.
        /// </summary>
        void CreateGame()                  //Giá Trị Phần Save Game.
        {
            PlayerPrefs.SetInt("Coin ammount", 1500);
            PlayerPrefs.SetInt("Best Distance", 0);
            PlayerPrefs.SetInt("Extra Speed", 0);
            PlayerPrefs.SetInt("Shield", 0);
            PlayerPrefs.SetInt("Sonic Wave", 0);
            PlayerPrefs.SetInt("Revive", 0);
            PlayerPrefs.SetInt("Engine", 0);
            PlayerPrefs.SetInt("Tire", 0);
            PlayerPrefs.SetInt("Armor", 0);
            PlayerPrefs.SetInt("Shoot", 0);
            PlayerPrefs.Save();
        }



        /// <summary>
        /// Copies each shop row's numberItem into planeDataPlayer by exact, case-sensitive name.
        /// Mission rows and unknown names change nothing, and if two rows share a name the last one
        /// wins.
        /// </summary>
        public static void SaveToGameData()        //Giá Trị Tăng Cường
        {
            for (int j = 0; j < BirdGameData.shopItems.Count; j ++)
            {
                XmlBirdShopItem dataPart = BirdGameData.shopItems[j];
                switch(dataPart.shop)
                {
                case "Engine":
                    BirdGameData.planeDataPlayer.engineLevel = dataPart.numberItem;
                    break;
                    
                case "Tire":
                    BirdGameData.planeDataPlayer.tireLevel = dataPart.numberItem;  
                    break;
                    
                case "Armor":
                    BirdGameData.planeDataPlayer.armorLevel = dataPart.numberItem;  
                    break;

                case "Shoot":
                    BirdGameData.planeDataPlayer.shootLevel = dataPart.numberItem;  
                    break;
                  
                // Shop data must use this exact spelling to reach the sheild field.
                case "Sheild":
                    BirdGameData.planeDataPlayer.sheild = dataPart.numberItem;  
                    break;

                case "Revive":
                    BirdGameData.planeDataPlayer.revive = dataPart.numberItem;          
                    break;
                    
                case "Mission 1":
                    break;
                    
                case "Mission 2":
                    break;

                case "Mission 3":
                    break;
                }
            }
        }


        public static void SaveGame()
        {
            // The base save is written first, then the bird-specific data through the same save
            // object.
            BaseGameData.SaveGame();
            BaseGameData.objData.saveGame.SaveData<BirdSaveGame>(BirdGameData.saveGame);
        }

        public static void LoadGame()
        {
            BaseGameData.LoadGame();
            BaseGameData.objData.saveGame.LoadData<BirdSaveGame>(BirdGameData.saveGame);
        }
        public static void DebugGame()
        {
            BaseGameData.money = 20000;
        }
    }

    /// <summary>
    /// The attribute strings are the stored keys. Renaming fields keeps old saves readable, but
    /// changing an attribute string (including "CoinAmoint") does not.
    /// </summary>
    [XmlRoot("Root")]
    public class BirdSaveGame 
    {
        [XmlAttribute("CoinAmoint")]
        public int coinAmmount = 1500;

        [XmlAttribute("BestDistance")]
        public int bestDistance;

        [XmlAttribute("CompletedLevel")]
        public int completedLevel;
    }

    /// <summary>
    /// Any missing Level attribute leaves that field at 0.
    /// </summary>
    public class XmlBirdEquipment 
    {
        [XmlAttribute("ID")]
        public int ID;

        [XmlAttribute("Equipment")]
        public string equipment;

        [XmlAttribute("Level1")]
        public int level1;

        [XmlAttribute("Level2")]
        public int level2;

        [XmlAttribute("Level3")]
        public int level3;

        [XmlAttribute("Level4")]
        public int level4;

        [XmlAttribute("Level5")]
        public int level5;
    }

    public class XmlBirdMission 
    {
        [XmlAttribute("ID")]
        public int ID;

        [XmlAttribute("Name")]
        public string name;

        [XmlAttribute("MissionType")]
        public int missionType;

        [XmlAttribute("GoalType")]
        public int goalType;

        [XmlAttribute("ValueA")]
        public int valueA;

        [XmlAttribute("ValueB")]
        public int valueB;

        [XmlAttribute("Description")]
        public string description;

        [XmlAttribute("VnDescription")]
        public string vnDescription;
    }

    public class XmlBirdPlane 
    {
        [XmlAttribute("ID")]
        public int ID;

        [XmlAttribute("BirdPlane")]
        public string birdPlane;

        [XmlAttribute("SpecialAttack")]
        public int specialAttack;

        [XmlAttribute("SpecialMine")]
        public int specialMine;

        [XmlAttribute("Vehicle")]
        public string vehicle;

        [XmlAttribute("MaxSpeed")]
        public float maxSpeed;

        [XmlAttribute("Acceleration")]
        public float acceleration;

        [XmlAttribute("Grip")]
        public float grip;

        [XmlAttribute("Ability")]
        public int ability;
    }

    public class XmlBirdItem
    {
        [XmlAttribute("ID")]
        public int ID;

        [XmlAttribute("Item")]
        public string item;

        [XmlAttribute("SpecialUse")]
        public int specialUse;

        [XmlAttribute("SpecialLevel1")]
        public int specialLevel1;

        [XmlAttribute("SpecialLevel2")]
        public int specialLevel2;

        [XmlAttribute("SpecialLevel3")]
        public int specialLevel3;
    }

    public class XmlBirdShopItem
    {
        [XmlAttribute("ID")]
        public int ID;

        [XmlAttribute("Shop")]
        public string shop;

        [XmlAttribute("Price")]
        public int price;

        [XmlAttribute("Image")]
        public string image;

        /// <summary>
        /// XmlSerializer accepts only "true", "false", "1" or "0" here; "True" fails to parse.
        /// </summary>
        [XmlAttribute("IsMany")]
        public bool isMany;

        [XmlAttribute("BuyedItem")]
        public int buyedItem;

        [XmlAttribute("TypeItem")]
        public int typeItem;

        [XmlAttribute("Power")]
        public int power;

        [XmlAttribute("VNShop")]
        public string vnShop;

        /// <summary>
        /// With no XmlAttribute, XmlSerializer maps these to child elements; if they are absent
        /// they stay 0 and false.
        /// </summary>
        public int numberItem;
        public bool isEquiped;
    }
}
