// The player: dotnet run --project Player -- SCENE [FILE] loads a scene and reads commands from FILE or standard input.
using System;
using System.IO;

namespace Player
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length < 1)
			{
				Console.Error.WriteLine("usage: Player SCENE [FILE]");
				return 2;
			}
			// Without UNITY_HOSTS the data server stand-in runs in this process, on a free port; the card top-up host is
			// pointed at it too, so that no card is ever charged.
			if (Environment.GetEnvironmentVariable("UNITY_HOSTS") == null)
			{
				int tmpPort = DataServer.Server.Start(0).port;
				Environment.SetEnvironmentVariable("UNITY_HOSTS", "203.0.113.10=127.0.0.1:" + tmpPort + ",203.0.113.11=127.0.0.1:" + tmpPort + ",api.appota.com=127.0.0.1:" + tmpPort);
			}
			if (!Runner.Start(args[0])) return 1;
			TextReader tmpInput = args.Length > 1 ? new StreamReader(args[1]) : Console.In;
			string tmpLine;
			while ((tmpLine = tmpInput.ReadLine()) != null)
			{
				if (!Runner.Execute(tmpLine)) break;
			}
			return 0;
		}
	}
}
