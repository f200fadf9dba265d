/*
 * Holds the XML-mapped records for waves, gold levels, shop items and specials, and a Root
 * container that saves and loads all lists through XmlSerializer. FishJoyGamePlay starts every
 * subsystem, then runs each frame. It either releases scripted fish waves or lets
 * FishJoyFishManager spawn them. It also runs a gold-collecting round with a countdown and a
 * target. When a round ends, the game moves up a level or back to level 1, pausing in state 3
 * until StartLevelGold begins the next round.
 */
using System.IO;
using System.Xml.Serialization;
using UnityEngine;
using System.Collections.Generic;
using BaseGame;
namespace FishJoy {
public class XmlFishJoyWave
{
	[XmlAttribute("ID")] public int id;
	[XmlAttribute("Mission")] public int mission;
	[XmlAttribute("PathID")] public int pathID;
	[XmlAttribute("FishID")] public int fishID;
	[XmlAttribute("StartTime")] public float startTime;
}
public class XmlFishJoyGoldWave
{
	[XmlAttribute("Level")] public int level;
	[XmlAttribute("Gold")] public int gold;
	[XmlAttribute("X")] public float x;
	[XmlAttribute("Y")] public float y;
}
public class XmlFishJoyGoldLevel
{
	[XmlAttribute("Level")] public int level;
	[XmlAttribute("Target")] public int target;
	[XmlAttribute("Time")] public int time;
}
public class XmlFishJoyShopItem
{	
	[XmlAttribute("ID")]public int ID;
	[XmlAttribute("Shop")]public string shop;
	[XmlAttribute("Price")]public int price;
	[XmlAttribute("Image")]public string image;
	[XmlAttribute("IsMany")]public bool isMany;
	[XmlAttribute("TypeItem")]public int typeItem;	
	/// <summary>
	/// Without an Xml attribute mapping, XmlSerializer treats this field as a child element rather
	/// than an attribute.
	/// </summary>
	public int numberItem;	
}
public class XmlFishJoySpecial
{
	[XmlAttribute("ID")] public int ID;
	[XmlAttribute("Name")] public string name;
	[XmlAttribute("Shoot")] public int shoot;
	[XmlAttribute("Price")] public float price;
	[XmlAttribute("Damage")] public float damage;
}
[XmlRoot("Root")]
public class XmlFishJoyContainer
{
	[XmlArray("Fishs"), XmlArrayItem("Fish")] public List<XmlFishJoy> fishs = new List<XmlFishJoy>();
	[XmlArray("Cannons"), XmlArrayItem("Cannon")] public List<XmlFishJoyCannon> cannons = new List<XmlFishJoyCannon>();
	[XmlArray("Golds"), XmlArrayItem("Gold")] public List<XmlFishJoyGold> golds = new List<XmlFishJoyGold>();
	[XmlArray("Waves"), XmlArrayItem("Wave")] public List<XmlFishJoyWave> waves = new List<XmlFishJoyWave>();
	[XmlArray("GoldWaves"), XmlArrayItem("GoldWave")] public List<XmlFishJoyGoldWave> goldWaves = new List<XmlFishJoyGoldWave>();
	[XmlArray("GoldLevels"), XmlArrayItem("GoldLevel")] public List<XmlFishJoyGoldLevel> goldLevels = new List<XmlFishJoyGoldLevel>();
	[XmlArray("ShopItems"), XmlArrayItem("ShopItem")] public List<XmlFishJoyShopItem> shopItems = new List<XmlFishJoyShopItem>();
	[XmlArray("Specials"), XmlArrayItem("Special")] public List<XmlFishJoySpecial> specials = new List<XmlFishJoySpecial>();
	public void Save(string path)
	{
		XmlSerializer serializer = new XmlSerializer(typeof(XmlFishJoyContainer));
		using (FileStream stream = new FileStream(path, FileMode.Create))
		{
			serializer.Serialize(stream, this);
		}
	}
	public static XmlFishJoyContainer Load(string path)
	{
		XmlSerializer serializer = new XmlSerializer(typeof(XmlFishJoyContainer));
		using (FileStream stream = new FileStream(path, FileMode.Open))
		{
			return serializer.Deserialize(stream) as XmlFishJoyContainer;
		}
	}
	public static XmlFishJoyContainer LoadFromText(string text)
	{
		XmlSerializer serializer = new XmlSerializer(typeof(XmlFishJoyContainer));
		return serializer.Deserialize(new StringReader(text)) as XmlFishJoyContainer;
	}
}
public class FishJoyGamePlay : MonoBehaviour {
	public GameObject gameObjectData;
	public GameObject gameObjectBaseData;
	public FishJoyInputManager inputManager;	
	public FishJoyFishManager fishManager;	
	public FishJoyPlayer fishPlayer;
	public FishJoyMenuShopGold menuShopGold;
	private float startTime;
	private List<XmlFishJoyWave> waves  = new List<XmlFishJoyWave>();
	private List<GameObject> golds  = new List<GameObject>();
	public bool isWaveDesign;
	[HideInInspector]public int state;
	[HideInInspector]public int levelGold;
	private int goldTarget;
	[HideInInspector]public int goldCollect;
	private float goldTime;
	void Start () {
		// Game data must be loaded before anything reads FishJoyGameData below.
		FishJoyGameData.InitGame(gameObjectBaseData,gameObjectData);
		FishJoyGameData.gamePlay = this;
		FishJoyGameData.mission = 1;
		// The loop starts at index 1, so entry 0 of the wave list is never scheduled.
		for (int i = 1; i < FishJoyGameData.waves.Count; i++){
			if(FishJoyGameData.waves[i].mission == FishJoyGameData.mission){
				waves.Add(FishJoyGameData.waves[i]);
			}
		}

		menuShopGold.StartGame();
		inputManager.StartGame();
		fishManager.StartGame();
		GameObject go = Instantiate(FishJoyGameData.objData.cannonGameObject, new Vector3(-6, -5.2f, 0), Quaternion.identity) as GameObject;
		fishPlayer = go.GetComponent<FishJoyPlayer>();
		// The input manager is given the player's rods before AddGold, which reads minerRod data
		// to set the timer.
		inputManager.fishPlayer = fishPlayer;		
		inputManager.rodGun = fishPlayer.rodGun;
		inputManager.minerRod = fishPlayer.minerRod;
		fishPlayer.SetupGameObject(FishJoyGameData.playerData);
		state = 1;
		levelGold = 1;
		AddGold(levelGold);
		startTime = Time.time;
	}
	void Update () {
		if(isWaveDesign){
			AddFishWave();
		}else{
			fishManager.UpdateGame();
		}
		inputManager.UpdateGame();
		UpdateGold();
	}
	private void AddFishWave()
	{
		for (int i = 0; i < waves.Count; i++) {			
			if(Time.time - startTime > waves[i].startTime){			
				AddFish(waves[i].fishID);
				// Stepping i back re-checks the element that RemoveAt shifted into slot i.
				waves.RemoveAt(i);
				i--;
			}
		}
	}
	private void AddFish(int getType)
	{
		XmlFishJoy fish = FishJoyGameData.fishs[getType];
		float speed = Random.value * (fish.maxSpeed - fish.minSpeed) + fish.minSpeed;
		FishJoyCharacter fishJoyCharacter = GameObjectPoolManager.pool.AddGameObject(FishJoyGameData.objData.fishGameObject, 40 * Vector3.right, Quaternion.identity).GetComponent<FishJoyCharacter>();		
		// A wave fish keeps its heading: no turns or speed changes, and one (unused) delay.
		fishJoyCharacter.numberChange = 0;
		fishJoyCharacter.listTimeChangeRatations = new float[1];
		fishJoyCharacter.indexTimeChangeRatations = 0;
		fishJoyCharacter.SetupFishJoyCharacter(getType);
		fishJoyCharacter.speed = speed * FishJoyGameData.scaleScreen * 30;
		// A heading of 180 sends the fish in the -x direction.
		fishJoyCharacter.changeDirection(180);
	}
	private void UpdateGold()
	{
		// State 1 is an active round. NextLevelGold sets state 3, so the end-of-round branch runs
		// once.
		if(state == 1){
			goldTime -= Time.deltaTime;
			if(golds.Count == 0 || goldTime < 0)
			{
				// The target must be beaten strictly. With target 500, exactly 500 collected sends
				// the player back to level 1.
				if(goldCollect > goldTarget){
					NextLevelGold(levelGold+1);
				}else{
					NextLevelGold(1);
				}
			}
			UpdateGoldText();
		}
	}
	private void AddGold(int getLevel)
	{
		golds = new List<GameObject>();
		for (int i = 0; i < FishJoyGameData.goldWaves.Count; i++) {
			if(FishJoyGameData.goldWaves[i].level == getLevel){
				GameObject go = Instantiate(FishJoyGameData.objData.golds[FishJoyGameData.goldWaves[i].gold],new Vector3(FishJoyGameData.goldWaves[i].x,FishJoyGameData.goldWaves[i].y,0.1f), Quaternion.identity) as GameObject;
				golds.Add(go);
			}
		}
		// Only level 1 clears goldCollect, so the score builds up across consecutive levels.
		if(getLevel == 1){
			goldCollect = 0;
		}
		// goldLevels is indexed directly by level number, so each level needs its entry at that
		// index.
		goldTarget = FishJoyGameData.goldLevels[getLevel].target;
		if(inputManager.minerRod.minerRodData.clock){		
			// The clock item adds 15 seconds. A 60-second level becomes 75.
			goldTime = FishJoyGameData.goldLevels[getLevel].time + 15;
		}else{
			goldTime = FishJoyGameData.goldLevels[getLevel].time;			
		}
		UpdateGoldText();
	}
	private void UpdateGoldText()
	{
		inputManager.txtGoldTarget.text = "L"+levelGold+" : "+goldTarget+"";
		inputManager.txtGoldCollect.text = "" +goldCollect+ "";
		inputManager.txtGoldTime.text = "" +(int)goldTime+ "";
	}
	public void CaptureGold(GameObject getGold,XmlFishJoyGold getTypeGold)
	{
		int goldReceive = 0;
		// Types 13 and 14 pay differently with the matching rod perks. Gold 500 gives 100 with
		// mineral, or 1000 with clover.
		if(getTypeGold.id == 13 && inputManager.minerRod.minerRodData.mineral){
			goldReceive = (int)(getTypeGold.gold * 0.2f);
		}else if(getTypeGold.id == 14 && inputManager.minerRod.minerRodData.clover){
			goldReceive = (getTypeGold.gold * 2);
		}else{
			goldReceive = getTypeGold.gold;
		}		
		goldCollect += goldReceive;
		golds.Remove(getGold);
		Destroy(getGold);
	}
	private void NextLevelGold(int getLevel)
	{
		for (int i = 0; i < golds.Count; i++) {
			Destroy(golds[i]);
		}
		golds = new List<GameObject>();
		// The rod is reset before the menu opens, so nothing stays hooked between rounds.
		inputManager.minerRod.ResetRod();
		levelGold = getLevel;
		state = 3;
		// Falling back to level 1 opens menu 1 with the gold shop. A level-up opens menu 0.
		if(levelGold == 1){
			inputManager.ActiveMenu(1);
			menuShopGold.OnDisplay();
		}else{			
			inputManager.ActiveMenu(0);
		}
	}
	public void StartLevelGold()
	{				
		// Golds and the timer are created before state returns to 1, so UpdateGold never runs on
		// an empty round.
		AddGold(levelGold);
		state = 1;
	}
}
}
