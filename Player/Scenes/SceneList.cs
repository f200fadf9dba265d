// Every scene the scripts load, by name, in build order.
using System;
using UnityEngine.Host;

namespace Player.Scenes
{
	public static class SceneList
	{
		static void Add(string name, Action builder) { Engine.scenes.Add(new System.Collections.Generic.KeyValuePair<string, Action>(name, builder)); }

		public static void Register()
		{
			Engine.scenes.Clear();
			BaseData.Reset();
			FishJoyScenes.Reset();
			Add("TitleScene", Framework.TitleScene);
			Add("BaseMenuLogin", Framework.BaseMenuLogin);
			Add("ZumaMainGame", ZumaScenes.ZumaMainGame);
			Add("FishJoyMenuStart", FishJoyScenes.FishJoyMenuStart);
			Add("FishJoyMainGame", FishJoyScenes.FishJoyMainGame);
		}
	}
}
