// Loads a scene through Player/Scenes in a fresh world and drives it with the player's commands.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Host;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	public static class World
	{
		// Resets the statics a game's start reads, then loads the scene; the output of the commands is returned by Run.
		// Unless a test points the hosts elsewhere, the scripts' hosts reach one data server in this process.
		public static void Start(string scene)
		{
			if (Environment.GetEnvironmentVariable("UNITY_HOSTS") == null) NewDataServer();
			Environment.SetEnvironmentVariable("UNITY_PREFS", Path.Combine(Path.GetTempPath(), "unity-prefs-test-" + Guid.NewGuid() + ".json"));
			BaseGameData.userName = BaseGameData.userNameAccount = BaseGameData.userNameNickName = string.Empty;
			BaseGameData.userNameFacebook = BaseGameData.userNameNickNameFacebook = BaseGameData.userStringTexture = string.Empty;
			BaseGameData.userTexture = null;
			BaseGameData.completedMission = BaseGameData.money = BaseGameData.score = BaseGameData.rank = 0;
			BaseGameData.isRemoveAds = BaseGameData.isPlayingOnline = BaseGameData.isServer = false;
			UnityEngine.Random.seed = 1;
			Restart(scene);
		}

		// A new start of the game on the same device: the framework statics reset, the PlayerPrefs kept.
		public static void Restart(string scene)
		{
			BaseGameData.objData = null;
			BaseGameData.isInitGame = false;
			Assert.True(Player.Runner.Start(scene));
		}

		// Points the scripts' hosts at a data server of its own, with an empty database.
		public static void NewDataServer()
		{
			int tmpPort = DataServer.Server.Start(0, Path.Combine(Path.GetTempPath(), "dataserver-tests-" + Guid.NewGuid() + ".db")).port;
			Environment.SetEnvironmentVariable("UNITY_HOSTS", "203.0.113.10=127.0.0.1:" + tmpPort + ",203.0.113.11=127.0.0.1:" + tmpPort + ",api.appota.com=127.0.0.1:" + tmpPort);
		}

		public static string Run(params string[] commands)
		{
			StringWriter tmpOut = new StringWriter();
			TextWriter tmpOld = Console.Out;
			Console.SetOut(tmpOut);
			try
			{
				foreach (string c in commands) Player.Runner.Execute(c);
			}
			finally { Console.SetOut(tmpOld); }
			return tmpOut.ToString();
		}

		public static T Find<T>(string path) where T : Component
		{
			GameObject go = GameObject.Find(path);
			Assert.NotNull(go);
			return go.GetComponent<T>();
		}
	}
}
