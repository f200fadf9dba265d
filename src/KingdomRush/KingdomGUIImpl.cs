/*
 * Connects the two button panels to the game play's guiLogic and turns each left-mouse release
 * into an action. StartGame must run first: it gives every button, inactive ones included, a
 * listener that passes the button's name to ClickButton, which decodes that name into a call on
 * guiLogic. UpdateGame runs each frame and keeps the waiting tower on the grid cell under the
 * cursor. On release it places that tower, fires the chosen power-up or opens the tower panel.
 * selectedTower carries the clicked tower from UpdateGame to the upgrade and sell buttons.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace KingdomRush
{
	/// <summary>
	/// The panels: the main one (tower build buttons ButTower0.., power-ups ButPowerUp0..,
	/// ButSummon, ButCancel) and the tower one (ButUpgrade, ButSell, ButClose). A click in the
	/// world places the waiting tower, fires the chosen power-up or opens the tower panel.
	/// </summary>
	[Serializable]
	public class KingdomGUIImpl
	{
		[Serializable]
		public class Buttons
		{
			public GameObject mainButton;
			public GameObject towerButton;
		}

		public KingdomGamePlay parentGamePlay;
		public Buttons buttons;
		public Slider volumeSlider;
		public Text lblPrice;
		private GameObject selectedTower;

		public void StartGame()
		{
			foreach (Button tmpButton in this.buttons.mainButton.GetComponentsInChildren<Button>(true))
			{
				// The name is copied into a local on each pass, so each lambda captures its own
				// button's name.
				string tmpButtonName = tmpButton.name;
				tmpButton.onClick.AddListener(() => { ClickButton(tmpButtonName); });
			}
			foreach (Button tmpButton in this.buttons.towerButton.GetComponentsInChildren<Button>(true))
			{
				string tmpButtonName = tmpButton.name;
				tmpButton.onClick.AddListener(() => { ClickButton(tmpButtonName); });
			}
			this.volumeSlider.onValueChanged.AddListener(this.parentGamePlay.guiLogic.OnVolumeChange);
		}

		public void ShowButtons(string getName)
		{
			this.buttons.mainButton.SetActive(this.buttons.mainButton.name == getName);
			this.buttons.towerButton.SetActive(this.buttons.towerButton.name == getName);
		}

		private void ClickButton(string getButton)
		{
			KingdomGUILogic tmpLogic = this.parentGamePlay.guiLogic;
			if (getButton.StartsWith("ButTower"))
			{
				// The digits after the eight-character prefix are the tower index, e.g. ButTower2
				// gives 2; a suffix that is not a number makes int.Parse throw.
				tmpLogic.InstantiateTower(int.Parse(getButton.Substring(8)));
			}
			else if (getButton.StartsWith("ButPowerUp"))
			{
				tmpLogic.SelectPowerUp(int.Parse(getButton.Substring(10)));
			}
			// Tower and power-up names match no case here, so for them the switch does nothing.
			switch (getButton)
			{
			case "ButSummon":
				this.parentGamePlay.SummonWarrior();
				break;
			case "ButCancel":
				tmpLogic.CancelSelection(true);
				tmpLogic.DeselectPowerUp();
				break;
			case "ButUpgrade":
				if (tmpLogic.AvailableUpgrade() && tmpLogic.AffordableUpgrade(1))
				{
					tmpLogic.UpgradeTower(1);
					this.ShowPrice();
				}
				else
				{
					this.parentGamePlay.StartCoroutine(tmpLogic.DisplayError("This tower can't be upgraded!"));
				}
				break;
			case "ButSell":
				tmpLogic.SellTower(this.selectedTower);
				// This destroys the tower's parent object, which removes the whole placed tower
				// and not just this child.
				GameObject.Destroy(this.selectedTower.transform.parent.gameObject);
				this.ShowButtons(this.buttons.mainButton.name);
				break;
			case "ButClose":
				this.ShowButtons(this.buttons.mainButton.name);
				break;
			}
		}

		public void UpdateGame()
		{
			KingdomGUILogic tmpLogic = this.parentGamePlay.guiLogic;
			if (KingdomSV.selection && tmpLogic.currentGrid != null)
			{
				KingdomSV.selection.transform.position = tmpLogic.currentGrid.transform.position;
			}
			// Past this point a left-button release is required; without one, only the cursor
			// tracking above runs.
			if (!Input.GetMouseButtonUp(0))
			{
				return;
			}
			// Order sets priority: a waiting tower wins over a selected power-up, and both win
			// over selecting a tower.
			if (KingdomSV.selection)
			{
				if (tmpLogic.CheckIfGridIsFree())
				{
					tmpLogic.BuyTower();
					tmpLogic.CancelSelection(false);
				}
				else
				{
					this.parentGamePlay.StartCoroutine(tmpLogic.DisplayError("This grid is taken!"));
				}
			}
			else if (tmpLogic.IsPowerUpSelected())
			{
				tmpLogic.ActivatePowerUp();
			}
			else if (tmpLogic.currentTower != null)
			{
				this.selectedTower = tmpLogic.currentTower;
				tmpLogic.SetTowerComponents(this.selectedTower);
				this.ShowButtons(this.buttons.towerButton.name);
				this.ShowPrice();
			}
		}

		private void ShowPrice()
		{
			// Only the first entry of each price array is shown, e.g. prices 120 and 60 give
			// "Upgrade 120 / Sell 60".
			this.lblPrice.text = "Upgrade " + this.parentGamePlay.guiLogic.GetUpgradePrice()[0] + " / Sell " + this.parentGamePlay.guiLogic.GetSellPrice()[0];
		}
	}
}
