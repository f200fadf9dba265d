// Builders for the UI objects that scenes and menu prefabs are made of (the engine's editor would make these).
using UnityEngine;
using UnityEngine.UI;
using BaseGame;

namespace Player.Scenes
{
	public static class Ui
	{
		public static GameObject Node(Transform parent, string name, Vector3 position = default(Vector3))
		{
			GameObject go = new GameObject(name, typeof(RectTransform));
			if (parent != null) go.transform.SetParent(parent, false);
			go.transform.localPosition = position;
			return go;
		}

		public static GameObject Canvas(string name = "Canvas")
		{
			GameObject go = Node(null, name);
			go.AddComponent<Canvas>();
			return go;
		}

		public static GameObject Button(Transform parent, string name, Vector3 position = default(Vector3))
		{
			GameObject go = Node(parent, name, position);
			go.AddComponent<Button>().targetGraphic = go.AddComponent<Image>();
			return go;
		}

		public static Text Text(Transform parent, string name, string text = "", Vector3 position = default(Vector3))
		{
			Text t = Node(parent, name, position).AddComponent<Text>();
			t.text = text;
			return t;
		}

		public static GameObject[] Buttons(Transform parent, params string[] names)
		{
			GameObject[] tmpButtons = new GameObject[names.Length];
			for (int i = 0; i < names.Length; i++) tmpButtons[i] = Button(parent, names[i], new Vector3(0, -40 * i, 0));
			return tmpButtons;
		}

		// A menu prefab: a BaseMenuGameObject with its buttons by name.
		public static BaseMenuGameObject Menu(string name, params string[] buttons)
		{
			GameObject go = Node(null, name);
			BaseMenuGameObject m = go.AddComponent<BaseMenuGameObject>();
			m.thisGameObject = go;
			m.listButton = Buttons(go.transform, buttons);
			m.listLabel = new Text[0];
			m.listText = new Text[0];
			m.listMenus = new GameObject[0];
			m.listCheckbox = new Toggle[0];
			m.listSlider = new Slider[0];
			m.listDataGrid = new UIDataGrid[0];
			return m;
		}

		// The room chat beside the game's BaseOnlineMainGame: ChatInput or ButChat sends a line, the log shows the last ones.
		public static void Chat(GameObject go)
		{
			BaseOnlineRoomChat c = go.AddComponent<BaseOnlineRoomChat>();
			c.txtChat = Text(go.transform, "TxtChat");
			c.txtLogChat = Text(go.transform, "TxtLogChat");
			c.buttons = Buttons(go.transform, "ButChat");
		}

		// A list whose rows are copies of a row holding the given number of texts.
		public static UIDataGrid Grid(Transform parent, string name, int texts, int buttons = 0)
		{
			GameObject go = Node(parent, name);
			UIDataGrid g = go.AddComponent<UIDataGrid>();
			g.thisTransform = go.transform;
			g.contentGrid = (RectTransform)go.transform;
			GameObject tmpRow = Node(go.transform, "Row");
			UIDataGridItem tmpItem = tmpRow.AddComponent<UIDataGridItem>();
			tmpItem.listStringItem = new Text[texts];
			for (int i = 0; i < texts; i++) tmpItem.listStringItem[i] = Text(tmpRow.transform, "Text" + i);
			tmpItem.listButton = new GameObject[buttons];
			for (int i = 0; i < buttons; i++) tmpItem.listButton[i] = Button(tmpRow.transform, "Button" + i);
			g.button = tmpRow;
			return g;
		}
	}
}
