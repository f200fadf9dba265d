// Stand-in for the engine's UI, events, event system, scene manager and social platform (UnityEngine.UI, .Events, .EventSystems,
// .SceneManagement, .SocialPlatforms). Widgets keep their state and run their listeners; nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine.Host;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	[Serializable]
	public class UnityEvent
	{
		[NonSerialized] List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction a) { (listeners = listeners ?? new List<UnityAction>()).Add(a); }
		public void RemoveListener(UnityAction a) { listeners?.Remove(a); }
		public void RemoveAllListeners() { listeners?.Clear(); }
		public void Invoke() { if (listeners != null) foreach (UnityAction a in listeners.ToArray()) a(); }
	}

	[Serializable]
	public class UnityEvent<T0>
	{
		[NonSerialized] List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> a) { (listeners = listeners ?? new List<UnityAction<T0>>()).Add(a); }
		public void RemoveListener(UnityAction<T0> a) { listeners?.Remove(a); }
		public void RemoveAllListeners() { listeners?.Clear(); }
		public void Invoke(T0 v) { if (listeners != null) foreach (UnityAction<T0> a in listeners.ToArray()) a(v); }
	}
}

namespace UnityEngine.EventSystems
{
	public class BaseEventData { }
	public class PointerEventData : BaseEventData
	{
		public Vector2 position, delta;
		public GameObject pointerPress;
	}
	public interface IEventSystemHandler { }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData e); }
	public class UIBehaviour : MonoBehaviour { }
	public class EventSystem : UIBehaviour
	{
		public static EventSystem current;
		void Awake() { current = this; }
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;
	using UnityEngine.EventSystems;

	public class Graphic : UIBehaviour
	{
		public Color color = Color.white;
		public Material material;
	}
	public class MaskableGraphic : Graphic { }

	public class Text : MaskableGraphic
	{
		public string text = "";
		public int fontSize = 14;
		public Font font;
		public TextAnchor alignment;
	}

	public class Image : MaskableGraphic
	{
		public enum Type { Simple, Sliced, Tiled, Filled }
		public Sprite sprite;
		public Type type;
		public float fillAmount = 1f;
	}

	public class RawImage : MaskableGraphic
	{
		public Texture texture;
		public Texture mainTexture { get { return texture; } }
	}

	public class Selectable : UIBehaviour
	{
		public bool interactable = true;
		public Graphic targetGraphic;
		public Image image { get { return targetGraphic as Image; } set { targetGraphic = value; } }
	}

	public class Button : Selectable, IPointerClickHandler
	{
		[Serializable] public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
		public void OnPointerClick(PointerEventData e) { if (interactable && isActiveAndEnabled) onClick.Invoke(); }
	}

	public class ToggleGroup : UIBehaviour { public bool allowSwitchOff; }
	public class Toggle : Selectable, IPointerClickHandler
	{
		[Serializable] public class ToggleEvent : UnityEvent<bool> { }
		bool state = true;
		public ToggleEvent onValueChanged = new ToggleEvent();
		public ToggleGroup group;
		public Graphic graphic;
		/// <summary>
		/// Setting isOn ignores group, so turning one toggle on leaves the others in its
		/// ToggleGroup as they are. Unity switches the rest of the group off instead. The graphic
		/// is shown or hidden by enabling it, where Unity fades its alpha.
		/// </summary>
		public bool isOn
		{
			get { return state; }
			set
			{
				if (state == value) return;
				state = value;
				if (graphic != null) graphic.enabled = value;
				onValueChanged.Invoke(value);
			}
		}
		public void OnPointerClick(PointerEventData e) { if (interactable && isActiveAndEnabled) isOn = !isOn; }
	}

	public class Slider : Selectable
	{
		[Serializable] public class SliderEvent : UnityEvent<float> { }
		float current;
		public float minValue, maxValue = 1f;
		public bool wholeNumbers;
		public SliderEvent onValueChanged = new SliderEvent();
		public float value
		{
			get { return current; }
			set
			{
				float v = Mathf.Clamp(value, minValue, maxValue);
				if (wholeNumbers) v = Mathf.Round(v);
				if (v == current) return;
				current = v;
				onValueChanged.Invoke(v);
			}
		}
	}

	public class Scrollbar : Selectable
	{
		[Serializable] public class ScrollEvent : UnityEvent<float> { }
		float current;
		public float size = 0.2f;
		public ScrollEvent onValueChanged = new ScrollEvent();
		public float value { get { return current; } set { float v = Mathf.Clamp01(value); if (v == current) return; current = v; onValueChanged.Invoke(v); } }
	}

	public class InputField : Selectable
	{
		[Serializable] public class SubmitEvent : UnityEvent<string> { }
		[Serializable] public class OnChangeEvent : UnityEvent<string> { }
		string current = "";
		public Text textComponent;
		public Graphic placeholder;
		public OnChangeEvent onValueChange = new OnChangeEvent();
		public string text
		{
			get { return current; }
			// Setting text here always fires onValueChange, even for an unchanged value, and never
			// touches placeholder. Unity's InputField returns early on an equal value and hides
			// the placeholder whenever the text is not empty.
			set { current = value ?? ""; if (textComponent != null) textComponent.text = current; onValueChange.Invoke(current); }
		}
	}


}

namespace UnityEngine
{
	public class Canvas : Behaviour
	{
		public int sortingOrder;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
		public int buildIndex;
	}
	public static class SceneManager
	{
		public static void LoadScene(string name) { Application.LoadLevel(name); }
		public static void LoadScene(int index) { Application.LoadLevel(index); }
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		string id { get; }
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}
	public interface IScore
	{
		string userID { get; }
		long value { get; }
		string formattedValue { get; }
		DateTime date { get; }
	}
	public interface IAchievement { string id { get; } double percentCompleted { get; } }
	public interface ILeaderboard
	{
		string id { get; set; }
		IScore[] scores { get; }
		void LoadScores(Action<bool> callback);
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	public class GameCenterPlatform { }
}

namespace UnityEngine
{
	using UnityEngine.SocialPlatforms;

	// No platform service here: nobody signs in, and every request answers that it failed.
	public static class Social
	{
		class LocalUser : ILocalUser
		{
			public string id { get { return "0"; } }
			public bool authenticated { get { return false; } }
			public void Authenticate(Action<bool> callback) { callback(false); }
		}
		class Leaderboard : ILeaderboard
		{
			public string id { get; set; }
			public IScore[] scores { get { return new IScore[0]; } }
			public void LoadScores(Action<bool> callback) { callback(false); }
		}
		static readonly ILocalUser user = new LocalUser();
		public static ILocalUser localUser { get { return user; } }
		public static ILeaderboard CreateLeaderboard() { return new Leaderboard(); }
		public static void ShowLeaderboardUI() { Debug.Log("Social.ShowLeaderboardUI: not signed in"); }
		public static void LoadAchievements(Action<IAchievement[]> callback) { callback(new IAchievement[0]); }
		public static void ReportProgress(string id, double progress, Action<bool> callback) { callback(false); }
		public static void ReportScore(long score, string board, Action<bool> callback) { callback(false); }
	}
}
