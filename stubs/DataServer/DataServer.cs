// Stand-in for the web page that the framework posts SQL to (BaseOnlineDatabaseASP: POST /api/commandsql with
// {"isquery":0|1,"command":"<SQL>","hash":"<secret>"}). It runs the command on SQLite, with T-SQL's "SELECT TOP n" read as
// "LIMIT n", and answers rows joined by "%n" and cells by "%t", or OK / NOK for a command that returns none.
// Settings: DATA_SERVER_PORT (5080), DATA_SERVER_SECRET (the client's placeholder "YOUR_SECRET_KEY"), DATA_SERVER_DB
// (dataserver.db in the system temp folder).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.Data.Sqlite;

namespace DataServer
{
	public class Server
	{
		// The game names of BaseGameData.SetupGame: each game keeps its saves in <name>Data and its settings in <name>Config.
		static readonly string[] games = { "PriroRenAFighter", "PriroRenBirdRace", "PriroRenFightRunner", "PriroRenFarmwar", "PriroRenDynomite",
			"PriroRenFindNumber", "PriroRenKungfu", "PriroRenDragonFightFindNumber", "PriroRenGunBound", "PriroRenZuma", "PriroRenFireEmblem",
			"PriroRenFishJoy", "PriroRenSpinTank", "PriroRenBoomOnline", "PriroRenBattleTank", "PriroRenLine98" };
		static readonly Regex top = new Regex(@"^\s*SELECT\s+TOP\s+(\d+)\s+(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);

		readonly HttpListener listener = new HttpListener();
		readonly SqliteConnection connection;
		readonly string secret;
		public int port;

		public static int Main(string[] args)
		{
			Server s = Start(int.Parse(Environment.GetEnvironmentVariable("DATA_SERVER_PORT") ?? "5080"));
			Console.WriteLine("data server on http://127.0.0.1:" + s.port + "/api/commandsql");
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}

		// Port 0 takes a free port.
		public static Server Start(int getPort, string getDatabase = null)
		{
			return new Server(getPort, getDatabase ?? Environment.GetEnvironmentVariable("DATA_SERVER_DB") ?? Path.Combine(Path.GetTempPath(), "dataserver.db"),
				Environment.GetEnvironmentVariable("DATA_SERVER_SECRET") ?? "YOUR_SECRET_KEY");
		}

		Server(int getPort, string getDatabase, string getSecret)
		{
			secret = getSecret;
			connection = new SqliteConnection("Data Source=" + getDatabase);
			connection.Open();
			string tmpTables = "CREATE TABLE IF NOT EXISTS score (id INTEGER PRIMARY KEY, name TEXT, score INTEGER);" +
				"CREATE TABLE IF NOT EXISTS UserName (id INTEGER PRIMARY KEY, name TEXT UNIQUE, nickname TEXT, nicknameFacebook TEXT, facebook TEXT, account TEXT);" +
				"CREATE TABLE IF NOT EXISTS UserFriend (id INTEGER PRIMARY KEY, userName TEXT, friendName TEXT);" +
				"CREATE TABLE IF NOT EXISTS UserFriendRequest (id INTEGER PRIMARY KEY, userName TEXT, requestFriend TEXT);" +
				"CREATE TABLE IF NOT EXISTS crosspromotion (id INTEGER PRIMARY KEY, image TEXT, android TEXT, ios TEXT, androidAppota TEXT, iosAppota TEXT);";
			foreach (string g in games)
			{
				tmpTables += "CREATE TABLE IF NOT EXISTS " + g + "Data (id INTEGER PRIMARY KEY, name TEXT UNIQUE, data TEXT, score INTEGER, rank INTEGER, money INTEGER);" +
					"CREATE TABLE IF NOT EXISTS " + g + "Config (id INTEGER PRIMARY KEY, name TEXT UNIQUE, data TEXT);";
			}
			Execute(0, tmpTables);
			port = getPort != 0 ? getPort : FreePort();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			new Thread(Serve) { IsBackground = true }.Start();
		}

		static int FreePort()
		{
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int p = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return p;
		}

		public void Stop()
		{
			listener.Close();
			lock (connection) connection.Dispose();
		}

		void Serve()
		{
			while (listener.IsListening)
			{
				try { Answer(listener.GetContext()); }
				catch (Exception) { if (!listener.IsListening) return; }
			}
		}

		// 404 for another page, 401 for a wrong hash, 400 for a body that is not the command's JSON.
		void Answer(HttpListenerContext c)
		{
			int tmpStatus = 200;
			string tmpReply = "";
			if (c.Request.HttpMethod != "POST" || !c.Request.Url.AbsolutePath.Equals("/api/commandsql", StringComparison.OrdinalIgnoreCase))
			{
				tmpStatus = 404;
			}
			else
			{
				try
				{
					using (JsonDocument d = JsonDocument.Parse(new StreamReader(c.Request.InputStream, Encoding.UTF8).ReadToEnd()))
					{
						JsonElement r = d.RootElement;
						if (r.GetProperty("hash").GetString() != secret) tmpStatus = 401;
						else tmpReply = Execute(r.GetProperty("isquery").GetInt32(), r.GetProperty("command").GetString());
					}
				}
				catch (Exception e) when (e is JsonException || e is KeyNotFoundException || e is InvalidOperationException)
				{
					tmpStatus = 400;
					tmpReply = "WRONG COMMAND";
				}
			}
			byte[] tmpBytes = Encoding.UTF8.GetBytes(tmpReply);
			c.Response.StatusCode = tmpStatus;
			c.Response.ContentType = "text/plain; charset=utf-8";
			c.Response.OutputStream.Write(tmpBytes, 0, tmpBytes.Length);
			c.Response.Close();
		}

		string Execute(int getIsQuery, string getCommand)
		{
			// Only a command that starts with SELECT TOP is rewritten; a TOP elsewhere, as in a
			// subquery, reaches SQLite unchanged, and since SQLite has no TOP the reply is NOK.
			Match m = top.Match(getCommand);
			if (m.Success) getCommand = "SELECT " + m.Groups[2].Value + " LIMIT " + m.Groups[1].Value;
			lock (connection)
			{
				try
				{
					using (SqliteCommand tmpCommand = new SqliteCommand(getCommand, connection))
					{
						if (getIsQuery == 0)
						{
							tmpCommand.ExecuteNonQuery();
							return "OK";
						}
						StringBuilder tmpRows = new StringBuilder();
						using (SqliteDataReader r = tmpCommand.ExecuteReader())
						{
							while (r.Read())
							{
								for (int i = 0; i < r.FieldCount; i++) tmpRows.Append(i > 0 ? "%t" : "").Append(r.IsDBNull(i) ? "" : r.GetValue(i).ToString());
								tmpRows.Append("%n");
							}
						}
						return tmpRows.ToString();
					}
				}
				catch (SqliteException e)
				{
					Console.WriteLine("data server: " + e.Message);
					return "NOK";
				}
			}
		}
	}
}
