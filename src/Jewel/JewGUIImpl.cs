using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

namespace Jewel
{
	/// <summary>
	/// The in-game HUD: presses on the board go to the board (a press selects, a press on a
	/// neighbour swaps), the skill slots fill from matches and place a skill when full, and the
	/// pause and hero switch buttons.
	/// </summary>
	public class JewGUIImpl : MonoBehaviour
	{
		public JewGamePlay gamePlay;
		public GameObject[] buttons;
		public List<JewGUIItem> items = new List<JewGUIItem>();
		public int nameGame = 2;
		int selectedCol;
		int selectedRow;

		public void StartGame()
		{
			for (var i = 0; i < buttons.Length; i++) {
				var tmpButtonName = buttons[i].name;
				buttons[i].GetComponent<Button>().onClick.AddListener (
					() => {
						ClickButton(tmpButtonName);
					}
				);
			}
			setColdDown();
		}

		void Update()
		{
			if (!Input.GetMouseButtonDown(0) || Time.timeScale == 0)
			{
				return;
			}
			JewJewelControlMove tmpBoard = gamePlay.varJewelControl1;
			Vector3 tmpPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition) - tmpBoard.transform.position;
			int tmpCol = (int)Mathf.Floor(tmpPoint.x * 40 / JewGameData.stats["gJewelWidth"]) + 1;
			int tmpRow = (int)Mathf.Floor(-tmpPoint.y * 40 / JewGameData.stats["gJewelHeight"]) + 1;
			if (tmpCol < 1 || tmpRow < 1 || tmpCol > JewGameData.stats["gNumCols"] || tmpRow > JewGameData.stats["gNumRows"])
			{
				return;
			}
			if (selectedCol > 0 && Mathf.Abs(tmpCol - selectedCol) + Mathf.Abs(tmpRow - selectedRow) == 1)
			{
				tmpBoard.clickedBoard(tmpCol, tmpRow, false);
				selectedCol = 0;
			}
			else if (tmpBoard.clickedBoard(tmpCol, tmpRow, true))
			{
				selectedCol = tmpCol;
				selectedRow = tmpRow;
			}
			else
			{
				selectedCol = 0;
			}
		}

		void ClickButton(string button)
		{
			switch (button) {
			case "ButPause":
				GameObject tmpObject = Instantiate(JewGameData.objData.menuPause, Vector3.zero, Quaternion.identity) as GameObject;
				tmpObject.transform.parent = GameObject.Find("Canvas").transform;
				tmpObject.transform.localPosition = Vector3.zero;
				tmpObject.transform.localScale = new Vector3(1, 1, 1);
				break;

			case "ButSwitchHero":
				if (gamePlay.varWarrior1 != null) {
					gamePlay.exchangeHero();
				}
				break;

			case "ButSkill1":
			case "ButSkill2":
			case "ButSkill3":
				int tmpItem = int.Parse(button.Substring(8));
				if (items[tmpItem - 1].value >= 1) {
					items[tmpItem - 1].coldDown(-1);
					gamePlay.useItem(tmpItem, tmpItem);
				}
				break;
			}
		}

		public void setColdDown()
		{
			for (int i = 0; i < items.Count; i++) {
				items[i].coldDown(-items[i].value);
			}
		}
	}

	/// <summary>
	/// A skill slot of the HUD: its charge runs from 0 to 1, drawn as the x scale of its bar.
	/// </summary>
	[Serializable]
	public class JewGUIItem
	{
		public Transform bar;
		public float value;

		public void coldDown(float getValue)
		{
			value = Mathf.Clamp01(value + getValue);
			bar.localScale = new Vector3(value, bar.localScale.y, bar.localScale.z);
		}
	}
}
