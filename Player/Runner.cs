// Runs the player's commands against the engine stand-in (see README: wait, tap, key, call, show, load, quit).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Host;
using UnityEngine.UI;

namespace Player
{
	public static class Runner
	{
		// Starts a fresh world and loads the scene; false when no scene has that name.
		public static bool Start(string scene)
		{
			Engine.Reset();
			PhotonNetwork.Reset();
			Engine.resourcesFolder = FindResources();
			Scenes.SceneList.Register();
			return Engine.LoadScene(scene);
		}

		static string FindResources()
		{
			for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
			{
				string p = Path.Combine(d.FullName, "Resources");
				if (Directory.Exists(p) && File.Exists(Path.Combine(p, "BaseLanguage.xml"))) return p;
			}
			return "Resources";
		}

		// Runs one command line; false on quit.
		public static bool Execute(string line)
		{
			int tmpComment = line.IndexOf('#');
			if (tmpComment >= 0) line = line.Substring(0, tmpComment);
			string[] tmpWords = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (tmpWords.Length == 0) return true;
			switch (tmpWords[0])
			{
				case "wait":
					Engine.Run(float.Parse(tmpWords[1], CultureInfo.InvariantCulture));
					break;
				case "tap":
					Tap(tmpWords);
					break;
				case "key":
					Input.QueueKey((KeyCode)Enum.Parse(typeof(KeyCode), tmpWords[1], true));
					while (Input.Busy) Engine.Step();
					break;
				case "call":
					Call(tmpWords[1], tmpWords[2], tmpWords.Length > 3 ? string.Join(" ", tmpWords.Skip(3)) : null);
					break;
				case "show":
					Show(tmpWords.Length > 1 ? tmpWords[1] : null);
					break;
				case "load":
					Engine.LoadScene(tmpWords[1]);
					break;
				case "quit":
					return false;
				default:
					Console.WriteLine("unknown command: " + tmpWords[0]);
					break;
			}
			return true;
		}

		static GameObject Need(string path)
		{
			GameObject go = GameObject.Find(path);
			if (go == null) Console.WriteLine("no active object: " + path);
			return go;
		}

		static void Tap(string[] words)
		{
			if (words.Length > 2)
			{
				Input.QueueTap(new Vector2(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture)));
			}
			else
			{
				GameObject go = Need(words[1]);
				if (go == null) return;
				// Every click handler on the object gets the click, in component order, as the event system does.
				UnityEngine.EventSystems.IPointerClickHandler[] tmpHandlers = go.GetComponents<UnityEngine.EventSystems.IPointerClickHandler>();
				if (tmpHandlers.Length > 0)
				{
					foreach (UnityEngine.EventSystems.IPointerClickHandler h in tmpHandlers) h.OnPointerClick(new UnityEngine.EventSystems.PointerEventData { position = go.transform.position, pointerPress = go });
					Engine.Step();
					return;
				}
				Camera c = Camera.main;
				Input.QueueTap(c != null ? (Vector2)c.WorldToScreenPoint(go.transform.position) : (Vector2)go.transform.position);
			}
			while (Input.Busy) Engine.Step();
		}

		// What a wired UI event does: SendMessage(METHOD, ARG), with ARG converted to the receiver's parameter type.
		static void Call(string path, string method, string arg)
		{
			GameObject go = Need(path);
			if (go == null) return;
			object tmpValue = arg;
			if (arg != null)
			{
				foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
				{
					MethodInfo m = Engine.FindMethod(mb.GetType(), method, 1);
					if (m == null) continue;
					Type t = m.GetParameters()[0].ParameterType;
					tmpValue = t.IsEnum ? Enum.Parse(t, arg) : t == typeof(object) ? arg : Convert.ChangeType(arg, t, CultureInfo.InvariantCulture);
					break;
				}
			}
			go.SendMessage(method, tmpValue);
			Engine.Step();
		}

		static void Show(string path)
		{
			if (path == null)
			{
				foreach (GameObject go in Engine.Objects().Where(g => g.transform.parent == null && g.activeInHierarchy)) Print(go, 0);
				return;
			}
			GameObject tmpRoot = Need(path);
			if (tmpRoot != null) Print(tmpRoot, 0);
		}

		static void Print(GameObject go, int depth)
		{
			if (!go.activeInHierarchy) return;
			Vector3 p = go.transform.position;
			string tmpLine = new string(' ', depth * 2) + go.name + string.Format(CultureInfo.InvariantCulture, " ({0:0.##}, {1:0.##}, {2:0.##}) active", p.x, p.y, p.z);
			Text tmpText = go.GetComponent<Text>();
			if (tmpText != null) tmpLine += " \"" + tmpText.text + "\"";
			TextMesh tmpMesh = go.GetComponent<TextMesh>();
			if (tmpMesh != null) tmpLine += " \"" + tmpMesh.text + "\"";
			Console.WriteLine(tmpLine);
			foreach (Transform t in go.transform) Print(t.gameObject, depth + 1);
		}
	}
}
