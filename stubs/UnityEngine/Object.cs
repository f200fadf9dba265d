// Stand-in for the engine's object model (UnityEngine): Object, GameObject, Component, Behaviour and MonoBehaviour.
// Objects live in the stand-in's world (see Host/Engine.cs); nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Host;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		static int nextId = 1;
		int instanceId = nextId++;
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }
		public int GetInstanceID() { return instanceId; }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }
		public override bool Equals(object o) { return ReferenceEquals(this, o) || (o == null && destroyed); }
		public override int GetHashCode() { return instanceId; }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }

		public static Object Instantiate(Object original) { return Cloner.Clone(original, null, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Cloner.Clone(original, position, rotation, null); }
		public static Object Instantiate(Object original, Transform parent) { return Cloner.Clone(original, null, null, parent); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Clone(original, null, null, null); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Cloner.Clone(original, position, rotation, null); }
		public static void Destroy(Object o) { Destroy(o, 0f); }
		public static void Destroy(Object o, float t) { if (!IsNull(o)) Engine.ScheduleDestroy(o, t); }
		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o as GameObject ?? (o as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.keepOnLoad = true;
		}
		public static Object FindObjectOfType(Type t) { return FindObjectsOfType(t).FirstOrDefault(); }
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object[] FindObjectsOfType(Type t)
		{
			List<Object> tmpList = new List<Object>();
			foreach (GameObject go in Engine.Objects())
			{
				if (!go.activeInHierarchy) continue;
				if (t.IsInstanceOfType(go)) tmpList.Add(go);
				foreach (Component c in go.components) if (t.IsInstanceOfType(c)) tmpList.Add(c);
			}
			return tmpList.ToArray();
		}
		public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
	}

	public class Component : Object
	{
		internal GameObject owner;
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public bool CompareTag(string t) { return owner.tag == t; }
		public T GetComponent<T>() { return owner.GetComponent<T>(); }
		public Component GetComponent(Type t) { return owner.GetComponent(t); }
		public Component GetComponent(string t) { return owner.GetComponent(t); }
		public T[] GetComponents<T>() { return owner.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return owner.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return owner.GetComponentInParent<T>(); }
		public void SendMessage(string m) { owner.SendMessage(m); }
		public void SendMessage(string m, object v) { owner.SendMessage(m, v); }
		public void SendMessage(string m, object v, SendMessageOptions o) { owner.SendMessage(m, v, o); }
		public void SendMessage(string m, SendMessageOptions o) { owner.SendMessage(m, o); }
		public void BroadcastMessage(string m) { owner.BroadcastMessage(m); }
		public void BroadcastMessage(string m, object v) { owner.BroadcastMessage(m, v); }
		public void BroadcastMessage(string m, object v, SendMessageOptions o) { owner.BroadcastMessage(m, v, o); }
		public void SendMessageUpwards(string m, object v = null, SendMessageOptions o = SendMessageOptions.RequireReceiver) { owner.SendMessageUpwards(m, v, o); }
		public Rigidbody rigidbody { get { return owner.rigidbody; } }
		public Rigidbody2D rigidbody2D { get { return owner.rigidbody2D; } }
		public Renderer renderer { get { return owner.renderer; } }
		public Collider collider { get { return owner.collider; } }
		public Collider2D collider2D { get { return owner.collider2D; } }
		public Camera camera { get { return owner.camera; } }
		public AudioSource audio { get { return owner.audio; } }
		public Animation animation { get { return owner.animation; } }
		public GUITexture guiTexture { get { return owner.guiTexture; } }
		public GUIText guiText { get { return owner.guiText; } }
		public ParticleSystem particleSystem { get { return owner.particleSystem; } }
		public ParticleEmitter particleEmitter { get { return owner.particleEmitter; } }
		public NetworkView networkView { get { return owner.GetComponent<NetworkView>(); } }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (this is MonoBehaviour && ((MonoBehaviour)this).awoken && owner != null && owner.activeInHierarchy && !destroyed)
				{
					Engine.Invoke((MonoBehaviour)this, value ? "OnEnable" : "OnDisable");
				}
			}
		}
		public bool isActiveAndEnabled { get { return isEnabled && owner != null && owner.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo tmpMethod = Engine.FindMethod(GetType(), methodName, value == null ? 0 : 1);
			if (tmpMethod == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			IEnumerator tmpRoutine = (IEnumerator)tmpMethod.Invoke(this, tmpMethod.GetParameters().Length == 0 ? null : new object[] { value });
			return Engine.StartCoroutine(this, tmpRoutine, methodName);
		}
		public void StopCoroutine(string methodName) { Engine.StopCoroutines(this, c => c.methodName == methodName); }
		public void StopCoroutine(IEnumerator routine) { Engine.StopCoroutines(this, c => c.routine == routine); }
		public void StopCoroutine(Coroutine routine) { Engine.StopCoroutines(this, c => c == routine); }
		public void StopAllCoroutines() { Engine.StopCoroutines(this, c => true); }
		public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { Engine.CancelInvoke(this, null); }
		public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }
		public bool IsInvoking(string methodName) { return Engine.IsInvoking(this, methodName); }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfFlag = true;
		internal bool keepOnLoad;
		internal bool isAsset;
		Transform ownTransform;
		/// <summary>
		/// Any string is accepted as a tag here, unlike Unity, where tag is a property and setting
		/// a tag that is not defined in the project throws.
		/// </summary>
		public string tag = "Untagged";
		/// <summary>
		/// Any int is stored as the layer here; Unity rejects a layer outside 0 to 31 with a logged
		/// error.
		/// </summary>
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, new Type[0]) { }
		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			bool tmpRect = types.Contains(typeof(RectTransform));
			ownTransform = tmpRect ? new RectTransform() : new Transform();
			ownTransform.owner = this;
			components.Add(ownTransform);
			Engine.Register(this);
			foreach (Type t in types) if (t != typeof(Transform) && t != typeof(RectTransform)) AddComponent(t);
		}

		public Transform transform { get { return ownTransform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfFlag; } }
		public bool activeInHierarchy { get { return !destroyed && activeSelfFlag && (ownTransform.parent == null || ownTransform.parent.gameObject.activeInHierarchy); } }
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		public void SetActiveRecursively(bool state) { SetActive(state); foreach (Transform t in ownTransform) t.gameObject.SetActiveRecursively(state); }
		public bool CompareTag(string t) { return tag == t; }

		public void SetActive(bool value)
		{
			if (activeSelfFlag == value) return;
			bool tmpWas = activeInHierarchy;
			activeSelfFlag = value;
			bool tmpNow = activeInHierarchy;
			if (tmpWas != tmpNow) Engine.ActiveChanged(this, tmpNow);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type t)
		{
			if (t == typeof(RectTransform))
			{
				if (ownTransform is RectTransform) return ownTransform;
				RectTransform tmpRect = new RectTransform();
				tmpRect.owner = this;
				tmpRect.CopyFrom(ownTransform);
				components[components.IndexOf(ownTransform)] = tmpRect;
				ownTransform = tmpRect;
				return tmpRect;
			}
			foreach (RequireComponent r in t.GetCustomAttributes(typeof(RequireComponent), true))
			{
				foreach (Type rt in new[] { r.m_Type0, r.m_Type1 }) if (rt != null && GetComponent(rt) == null) AddComponent(rt);
			}
			Component c = (Component)Activator.CreateInstance(t, true);
			c.owner = this;
			components.Add(c);
			Engine.ComponentAdded(c);
			return c;
		}

		public T GetComponent<T>() { foreach (Component c in components) if (c is T && !c.destroyed) return (T)(object)c; return default(T); }
		public Component GetComponent(Type t) { foreach (Component c in components) if (t.IsInstanceOfType(c) && !c.destroyed) return c; return null; }
		public Component GetComponent(string t) { foreach (Component c in components) if (c.GetType().Name == t && !c.destroyed) return c; return null; }
		public T[] GetComponents<T>() { return components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray(); }
		public T GetComponentInChildren<T>()
		{
			if (!activeInHierarchy) return default(T);
			T tmp = GetComponent<T>();
			if (tmp != null) return tmp;
			foreach (Transform t in ownTransform) { tmp = t.gameObject.GetComponentInChildren<T>(); if (tmp != null) return tmp; }
			return default(T);
		}
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> tmpList = new List<T>();
			CollectInChildren(tmpList, includeInactive);
			return tmpList.ToArray();
		}
		void CollectInChildren<T>(List<T> list, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) return;
			list.AddRange(GetComponents<T>());
			foreach (Transform t in ownTransform) t.gameObject.CollectInChildren(list, includeInactive);
		}
		public T GetComponentInParent<T>()
		{
			for (Transform t = ownTransform; t != null; t = t.parent) { T tmp = t.gameObject.GetComponent<T>(); if (tmp != null) return tmp; }
			return default(T);
		}

		public void SendMessage(string m) { SendMessage(m, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string m, object v) { SendMessage(m, v, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string m, SendMessageOptions o) { SendMessage(m, null, o); }
		public void SendMessage(string m, object v, SendMessageOptions o)
		{
			if (!Engine.Send(this, m, v) && o == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + m + " has no receiver!");
		}
		public void BroadcastMessage(string m) { BroadcastMessage(m, null, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string m, object v) { BroadcastMessage(m, v, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string m, object v, SendMessageOptions o)
		{
			bool tmpAny = false;
			foreach (GameObject go in new[] { this }.Concat(GetComponentsInChildren<Transform>().Select(t => t.gameObject)).Distinct().ToList()) tmpAny |= Engine.Send(go, m, v);
			if (!tmpAny && o == SendMessageOptions.RequireReceiver) Debug.LogError("BroadcastMessage " + m + " has no receiver!");
		}
		public void SendMessageUpwards(string m, object v = null, SendMessageOptions o = SendMessageOptions.RequireReceiver)
		{
			bool tmpAny = false;
			for (Transform t = ownTransform; t != null; t = t.parent) tmpAny |= Engine.Send(t.gameObject, m, v);
			if (!tmpAny && o == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessageUpwards " + m + " has no receiver!");
		}

		public static GameObject Find(string path) { return Engine.Find(path); }
		public static GameObject FindWithTag(string t) { return FindGameObjectsWithTag(t).FirstOrDefault(); }
		public static GameObject FindGameObjectWithTag(string t) { return FindWithTag(t); }
		/// <summary>
		/// A tag that matches no object gives an empty array here whether or not the tag exists,
		/// unlike Unity, which throws UnityException for a tag that is not defined in the project.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string t) { return Engine.Objects().Where(g => g.tag == t && g.activeInHierarchy).ToArray(); }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type m_Type0, m_Type1;
		public RequireComponent(Type t) { m_Type0 = t; }
		public RequireComponent(Type t, Type t2) { m_Type0 = t; m_Type1 = t2; }
	}
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	/// <summary>
	/// The bounds are dropped here, as are the strings given to TooltipAttribute and
	/// HeaderAttribute below, unlike Unity, where RangeAttribute keeps them in its min and max
	/// fields and the other two keep their text in fields.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	[AttributeUsage(AttributeTargets.Field)] public class TooltipAttribute : Attribute { public TooltipAttribute(string t) { } }
	[AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string t) { } }
	[AttributeUsage(AttributeTargets.Field)] public class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float h) { } }
	[AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public class AddComponentMenu : Attribute { public AddComponentMenu(string m) { } }
	[AttributeUsage(AttributeTargets.Method)] public class RPC : Attribute { }
	[AttributeUsage(AttributeTargets.Method)] public class ContextMenu : Attribute { public ContextMenu(string m) { } }

	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
	public class WaitForEndOfFrame : YieldInstruction { }
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal object waitFor;
		internal float resumeTime;
		internal int resumeFrame;
		internal bool done;
	}

	public struct LayerMask
	{
		// The project's layers: Farmwar's FWLayer names Player1, Player2 and Shoot by their numbers, 15, 16 and 17.
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "", "", "2DGUI", "Grid", "", "", "", "Player1", "Player2", "Shoot" };
		public int value;
		public static implicit operator int(LayerMask m) { return m.value; }
		public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
		public static int NameToLayer(string n) { return n == "" ? -1 : Array.IndexOf(names, n); }
		public static int GetMask(params string[] n) { int m = 0; foreach (string s in n) { int l = NameToLayer(s); if (l >= 0) m |= 1 << l; } return m; }
	}
}
