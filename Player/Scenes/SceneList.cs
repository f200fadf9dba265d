// Every scene the scripts load, by name, in build order.
using System;
using UnityEngine.Host;

namespace Player.Scenes
{
	public static class SceneList
	{
		/// <summary>
		/// Appends one name and builder pair. Engine.scenes keeps entries in the order of the Add
		/// calls below.
		/// </summary>
		static void Add(string name, Action builder) { Engine.scenes.Add(new System.Collections.Generic.KeyValuePair<string, Action>(name, builder)); }

		public static void Register()
		{
			// Clearing first means a second Register call does not duplicate any entry.
			Engine.scenes.Clear();
			// The Reset calls drop cached ObjData prefabs so the scenes build fresh ones. Each
			// Reset comes before its group's Add calls.
			BaseData.Reset();
			GunBoundScenes.Reset();
			KungfuScenes.Reset();
			FishJoyScenes.Reset();
			Add("TitleScene", Framework.TitleScene);
			Add("BaseMenuLogin", Framework.BaseMenuLogin);
			Add("MegamanMainGame", MegamanScenes.MainGame);
			Add("IQMainGame", IQScenes.MainGame);
			Add("ZumaMainGame", ZumaScenes.ZumaMainGame);
			Add("GBMenuStart", GunBoundScenes.MenuStart);
			Add("GBMainGame", GunBoundScenes.MainGame);
			Add("KungfuMenuStart", KungfuScenes.MenuStart);
			Add("KungfuMainGame", KungfuScenes.MainGame);
			JewelScenes.Reset();
			Add("JewMenuStart", JewelScenes.JewMenuStart);
			Add("JewMainGame", JewelScenes.JewMainGame);
			BirdScenes.Reset();
			Add("BirdMenuStart", BirdScenes.BirdMenuStart);
			Add("BirdMainGame", BirdScenes.BirdMainGame);
			// DragonFight registers four scenes: its start menu plus the Dynomite and FindNumber
			// games.
			DragonFight.Reset();
			Add("DragonFightMenuStart", DragonFight.MenuStartScene);
			Add("DynomiteMainGame", DragonFight.DynomiteMainGame);
			Add("FindNumberMenuStart", DragonFight.FindNumberMenuStart);
			Add("FindNumberMainGame", DragonFight.FindNumberMainGame);
			BattleTankScenes.Reset();
			Add("BattleTankMenuStart", BattleTankScenes.MenuStart);
			Add("BattleTankMainGame", BattleTankScenes.MainGame);
			Add("Line98MainGame", Line98Scenes.MainGame);
			// BaseMenuOnline and TsubasaMenuStart are both built by Framework.
			Add("BaseMenuOnline", Framework.BaseMenuOnline);
			Add("TsubasaMenuStart", Framework.TsubasaMenuStart);
			Add("FishJoyMenuStart", FishJoyScenes.FishJoyMenuStart);
			Add("FishJoyMainGame", FishJoyScenes.FishJoyMainGame);
			// Kingdom registers six scenes, including the FE main game.
			KingdomScenes.Reset();
			Add("KingdomMenuGame", KingdomScenes.MenuGame);
			Add("KingdomMenuCastleGame", KingdomScenes.MenuCastleGame);
			Add("KingdomRushLevel", KingdomScenes.RushLevel);
			Add("KingdomPathfinding", KingdomScenes.Pathfinding);
			Add("KingdomPathfinding2D", KingdomScenes.Pathfinding2D);
			Add("FEMainGame", KingdomScenes.FEMainGame);
			SpinTankScenes.Reset();
			Add("SpinTankMenuStart", SpinTankScenes.MenuStart);
			Add("SpinTankMainGame", SpinTankScenes.MainGame);
			FarmwarScenes.Reset();
			Add("FWMenuStart", FarmwarScenes.MenuStart);
			Add("FWMainGame", FarmwarScenes.MainGame);
			BoomOnlineScenes.Reset();
			Add("BoomOnlineMainGame", BoomOnlineScenes.MainGame);
		}
	}
}
