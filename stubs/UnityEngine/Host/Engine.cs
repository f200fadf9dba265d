// The engine stand-in's world and frame loop (no engine counterpart): the host (Player/) builds scenes and prefabs through it and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Host
{
	public static class Engine
	{
		public const float FrameTime = 1f / 30f;
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		static readonly List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();
		static int building;
		static string pendingScene;

		// Scene builders by name, in build order (Application.loadedLevel is the index).
		public static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		// Prefabs and other assets that Resources.Load finds, by path under Resources/ without extension.
		public static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		public static string resourcesFolder = "Resources";
		// Every error and exception logged, for the tests.
		public static readonly List<string> errors = new List<string>();

		class InvokeEntry { public MonoBehaviour owner; public string method; public float time, repeat; }

		public static IEnumerable<GameObject> Objects() { return objects.Where(o => !o.destroyed).ToList(); }

		// Clears the world, the statics of the stand-in and the scene table's state; tests call it before each run.
		public static void Reset()
		{
			objects.Clear(); coroutines.Clear(); invokes.Clear(); destroyQueue.Clear(); pendingAwake.Clear(); resources.Clear(); errors.Clear();
			building = 0; pendingScene = null;
			Time.Reset(); Input.Reset(); Application.loadedLevelName = ""; Application.loadedLevel = -1;
			PlayerPrefs.Reload();
			Physics.Reset(); Physics2D.Reset();
			Physics.ignoredLayerPairs.Clear();
		}

		// Builds a scene: objects made in the builder wake together once it returns, as when a scene file loads.
		public static void Build(Action builder)
		{
			building++;
			try { builder(); }
			finally { building--; }
			FlushAwake();
		}

		// Makes a GameObject (and its children) an asset: out of the world, never woken, only cloned.
		public static T Prefab<T>(T go, string resourcePath = null) where T : Object
		{
			GameObject tmpObject = go as GameObject ?? (go as Component).gameObject;
			tmpObject.transform.SetParent(null, false);
			SetAsset(tmpObject, true);
			if (resourcePath != null) resources[resourcePath] = tmpObject;
			return go;
		}

		internal static void SetAsset(GameObject go, bool isAsset)
		{
			go.isAsset = isAsset;
			if (isAsset) objects.Remove(go); else if (!objects.Contains(go)) objects.Add(go);
			foreach (Transform t in go.transform.children) SetAsset(t.gameObject, isAsset);
		}

		internal static void Register(GameObject go) { objects.Add(go); }

		internal static void ComponentAdded(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || c.gameObject.isAsset || !c.gameObject.activeInHierarchy) return;
			if (building > 0) pendingAwake.Add(mb); else Wake(mb);
		}

		static void Wake(MonoBehaviour mb)
		{
			if (mb.awoken || mb.destroyed || mb.gameObject.isAsset || !mb.gameObject.activeInHierarchy) return;
			mb.awoken = true;
			Invoke(mb, "Awake");
			if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Invoke(mb, "OnEnable");
		}

		static void FlushAwake()
		{
			while (building == 0 && pendingAwake.Count > 0)
			{
				List<MonoBehaviour> tmpList = new List<MonoBehaviour>(pendingAwake);
				pendingAwake.Clear();
				foreach (MonoBehaviour mb in tmpList) Wake(mb);
			}
		}

		internal static void ActiveChanged(GameObject go, bool nowActive)
		{
			if (go.isAsset) return;
			List<MonoBehaviour> tmpList = new List<MonoBehaviour>();
			CollectChanged(go, tmpList, true);
			foreach (MonoBehaviour mb in tmpList)
			{
				if (nowActive)
				{
					if (!mb.awoken) { if (building > 0) pendingAwake.Add(mb); else Wake(mb); }
					else if (mb.enabled) Invoke(mb, "OnEnable");
				}
				else
				{
					if (mb.awoken && mb.enabled) Invoke(mb, "OnDisable");
					StopCoroutines(mb, c => true);
				}
			}
		}

		static void CollectChanged(GameObject go, List<MonoBehaviour> list, bool top)
		{
			if (!top && !go.activeSelfFlag) return;
			list.AddRange(go.components.OfType<MonoBehaviour>());
			foreach (Transform t in go.transform.children) CollectChanged(t.gameObject, list, false);
		}

		static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();
		public static MethodInfo FindMethod(Type t, string name, int argCount)
		{
			string tmpKey = t.FullName + "/" + name + "/" + argCount;
			MethodInfo m;
			if (methodCache.TryGetValue(tmpKey, out m)) return m;
			for (Type b = t; b != null && m == null; b = b.BaseType)
			{
				m = b.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == argCount);
			}
			methodCache[tmpKey] = m;
			return m;
		}

		// Calls a message method if the behaviour has one; an IEnumerator result runs as a coroutine. False when there is none.
		public static bool Invoke(MonoBehaviour mb, string name, params object[] args)
		{
			MethodInfo m = FindMethod(mb.GetType(), name, args.Length);
			if (m == null && args.Length == 1) m = FindMethod(mb.GetType(), name, 0);
			if (m == null) return false;
			try
			{
				object r = m.Invoke(mb, m.GetParameters().Length == 0 ? null : args);
				if (r is IEnumerator) StartCoroutine(mb, (IEnumerator)r, name);
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			catch (ArgumentException e) { Debug.LogException(e); }
			return true;
		}

		internal static bool Send(GameObject go, string name, object value)
		{
			bool tmpFound = false;
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
			{
				if (mb.destroyed) continue;
				tmpFound |= value == null ? Invoke(mb, name) || Invoke(mb, name, new object[] { null }) : Invoke(mb, name, value);
			}
			return tmpFound;
		}

		public static GameObject Find(string path)
		{
			bool tmpRoot = path.StartsWith("/");
			string[] tmpParts = path.Trim('/').Split('/');
			foreach (GameObject go in Objects())
			{
				if (go.name != tmpParts[tmpParts.Length - 1] || !go.activeInHierarchy) continue;
				Transform t = go.transform;
				bool tmpMatch = true;
				for (int i = tmpParts.Length - 2; i >= 0 && tmpMatch; i--)
				{
					t = t.parent;
					tmpMatch = t != null && t.name == tmpParts[i];
				}
				if (tmpMatch && (!tmpRoot || t.parent == null)) return go;
			}
			return null;
		}

		// Coroutines
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine, methodName = methodName };
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
		{
			foreach (Coroutine c in coroutines.Where(c => c.owner == (object)owner && which(c)).ToList()) { c.done = true; coroutines.Remove(c); }
		}

		static void Advance(Coroutine c)
		{
			c.resumeTime = -1f;
			bool tmpMore;
			try { tmpMore = c.routine.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); tmpMore = false; }
			if (!tmpMore)
			{
				c.done = true; coroutines.Remove(c);
				// Those that wait on this one resume at once, in the same frame.
				foreach (Coroutine w in coroutines.Where(x => x.waitFor == (object)c).ToList())
				{
					if (!w.done && !w.owner.destroyed && w.owner.gameObject.activeInHierarchy) Advance(w);
				}
				return;
			}
			object y = c.routine.Current;
			c.waitFor = y;
			c.resumeFrame = Time.frameCount + 1;
			if (y is WaitForSeconds) c.resumeTime = Time.time + ((WaitForSeconds)y).seconds;
			else if (y is IEnumerator) c.waitFor = StartCoroutine(c.owner, (IEnumerator)y, null);
		}

		static bool Ready(Coroutine c, bool endOfFrame)
		{
			object w = c.waitFor;
			if (w is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame) return false;
			if (w is WaitForSeconds) return Time.time >= c.resumeTime;
			if (w is Coroutine) return ((Coroutine)w).done;
			// A frame here takes no real time, so a request holds the frame until its reply is in, as if it took one frame.
			if (w is WWW) { ((WWW)w).Wait(); return true; }
			if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
			return Time.frameCount >= c.resumeFrame;
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine c in coroutines.ToList())
			{
				if (c.done) continue;
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; coroutines.Remove(c); continue; }
				if (Ready(c, endOfFrame)) Advance(c);
			}
		}

		// Invoke
		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
		{
			invokes.Add(new InvokeEntry { owner = owner, method = method, time = Time.time + time, repeat = repeat });
		}
		internal static void CancelInvoke(MonoBehaviour owner, string method) { invokes.RemoveAll(i => i.owner == (object)owner && (method == null || i.method == method)); }
		internal static bool IsInvoking(MonoBehaviour owner, string method) { return invokes.Any(i => i.owner == (object)owner && i.method == method); }

		static void RunInvokes()
		{
			foreach (InvokeEntry i in invokes.OrderBy(x => x.time).ToList())
			{
				if (!invokes.Contains(i) || Time.time < i.time) continue;
				if (i.owner.destroyed) { invokes.Remove(i); continue; }
				if (i.repeat > 0) i.time += i.repeat; else invokes.Remove(i);
				if (!Invoke(i.owner, i.method)) Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
			}
		}

		// Destroy
		internal static void ScheduleDestroy(Object o, float t) { destroyQueue.Add(new KeyValuePair<Object, float>(o, Time.time + t)); }

		internal static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			GameObject go = o as GameObject;
			Component c = o as Component;
			if (go != null)
			{
				if (go.isAsset) return;
				foreach (Transform t in go.transform.children.ToList()) DestroyNow(t.gameObject);
				bool tmpActive = go.activeInHierarchy;
				foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList()) EndBehaviour(mb, tmpActive);
				foreach (Component x in go.components) x.destroyed = true;
				go.destroyed = true;
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				objects.Remove(go);
			}
			else if (c != null)
			{
				if (c is Transform || c.gameObject.isAsset) return;
				if (c is MonoBehaviour) EndBehaviour((MonoBehaviour)c, c.gameObject.activeInHierarchy);
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else o.destroyed = true;
		}

		static void EndBehaviour(MonoBehaviour mb, bool active)
		{
			if (mb.awoken && active && mb.enabled) Invoke(mb, "OnDisable");
			if (mb.awoken) Invoke(mb, "OnDestroy");
			mb.destroyed = true;
			StopCoroutines(mb, x => true);
			CancelInvoke(mb, null);
		}

		static void RunDestroys()
		{
			foreach (KeyValuePair<Object, float> d in destroyQueue.ToList())
			{
				if (Time.time + 1e-4f < d.Value) continue;
				destroyQueue.Remove(d);
				DestroyNow(d.Key);
			}
		}

		// Scenes
		internal static void RequestScene(string name) { pendingScene = name; }
		public static int SceneIndex(string name) { return scenes.FindIndex(s => s.Key == name); }

		public static bool LoadScene(string name)
		{
			int tmpIndex = SceneIndex(name);
			if (tmpIndex < 0)
			{
				Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				return false;
			}
			foreach (GameObject go in objects.Where(g => g.transform.parent == null && !g.keepOnLoad).ToList()) DestroyNow(go);
			destroyQueue.RemoveAll(d => d.Key.destroyed);
			Application.loadedLevelName = name;
			Application.loadedLevel = tmpIndex;
			Time.levelLoadTime = Time.time;
			Build(scenes[tmpIndex].Value);
			foreach (GameObject go in Objects().Where(g => g.keepOnLoad && g.activeInHierarchy)) Send(go, "OnLevelWasLoaded", tmpIndex);
			return true;
		}

		// One frame: Start, FixedUpdate and physics, Update, Invoke, coroutines, LateUpdate, end of frame, Destroy, scene loads.
		public static void Step()
		{
			Time.Advance(FrameTime);
			Input.BeginFrame();
			for (int n = 0; n < 10; n++)
			{
				List<MonoBehaviour> tmpStart = Behaviours().Where(b => !b.started).ToList();
				if (tmpStart.Count == 0) break;
				foreach (MonoBehaviour mb in tmpStart) if (!mb.started && Live(mb)) { mb.started = true; Invoke(mb, "Start"); }
			}
			// FixedUpdate and the physics step each run exactly once per frame, using the frame's
			// delta. Unity runs FixedUpdate zero or more times per frame at its fixed time step.
			Call("FixedUpdate");
			Physics.Simulate(Time.deltaTime);
			Physics2D.Simulate(Time.deltaTime);
			Input.SendMouseEvents();
			Call("Update");
			RunInvokes();
			RunCoroutines(false);
			Call("LateUpdate");
			// OnGUI runs once per frame with a single event. Unity calls it several times per
			// frame, once for each GUI event, such as layout and repaint.
			Event.current = Input.GuiEvent();
			Call("OnGUI");
			RunCoroutines(true);
			RunDestroys();
			if (pendingScene != null)
			{
				string tmpScene = pendingScene;
				pendingScene = null;
				LoadScene(tmpScene);
			}
			Input.EndFrame();
		}

		public static void Run(float seconds)
		{
			for (int i = Mathf.Max(1, Mathf.RoundToInt(seconds / FrameTime)); i > 0; i--) Step();
		}

		static bool Live(MonoBehaviour mb) { return !mb.destroyed && mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy; }

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			return objects.ToList().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>().ToList()).Where(Live);
		}

		static void Call(string message)
		{
			foreach (MonoBehaviour mb in Behaviours().ToList())
			{
				if (mb.started && Live(mb)) Invoke(mb, message);
			}
		}
	}
}
