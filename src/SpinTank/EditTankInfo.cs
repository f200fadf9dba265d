/*
 * Drives the tank stat editor shown from the pause button. Eight EditTankInfoParameter rows each
 * hold a 0–1 value that the plus, minus or slider buttons change. Every change goes through
 * UsePoint, which sums all eight values against a shared budget of 4.0 and refreshes the
 * remaining-points label. StartGame must run first: it wires the buttons and gives each row its
 * back-reference to this editor. ChooseCharacter loads presets, and closing the menu calls
 * SetupCharacter, which scales the values into stats and pushes them to GameData and the main
 * character.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using BaseGame;

namespace SpinTank
{
		[System.Serializable]
		public class EditTankInfo
		{
				public GamePlay parentGamePlay;

				public GameObject editTankInfoMenu;
				public GameObject[] buttons;

				/// <summary>
				/// These three type strings are copied into GameData.mainCharacterInfo by
				/// SetupCharacter; the button handlers and ChooseCharacter overwrite them.
				/// </summary>
				private string typeTank = "NormalShoot";
				private string typeSpecial = "CannonShoot";
				private string typeTurret = "turret";

				public Text lblTypeTank;
				public Text lblTypeTurret;
				public Text lblChooseTank;
				public Text lblRemainPoint;

				/// <summary>
				/// Budget shared by the eight rows: UsePoint accepts a change only while the eight
				/// values plus that change stay strictly below this.
				/// </summary>
				private float maxPoint = 0.0F + 4.0F;
				/// <summary>
				/// Both are recomputed inside UsePoint; remainPoint changes only when a change is
				/// accepted.
				/// </summary>
				private float totalPoint;
				private float remainPoint;

				/// <summary>
				/// One editable stat row: valueParameter is the stat's fraction, drawn on a slider
				/// and as a whole-number label, and every change is checked against the owning
				/// editor's budget.
				/// </summary>
				[System.Serializable]
				public class EditTankInfoParameter
				{

						[HideInInspector]
						public EditTankInfo parentEditTank;
                        
						[HideInInspector]
						public float valueParameter = 1.0F;
						public GameObject buttonSlideValue;
						public Slider slideValue;
						public GameObject buttonPlus;
						public GameObject buttonMinus;
						public Text lblValue;

						/// <summary>
						/// Must run before any click on this row, since ModifyValueParameter
						/// dereferences parentEditTank. Each listener captures a local copy of its
						/// button's name. ClickButton matches on that name, so a plus or minus
						/// object not named ButPlus or ButMinus does nothing when clicked.
						/// </summary>
						public void StartGame (EditTankInfo getParentEditTank)
						{
								parentEditTank = getParentEditTank;

								//----------------------
								string tmpButtonNamePlus = buttonPlus.name;
								buttonPlus.GetComponent<Button> ().onClick.AddListener (() => {
										ClickButton (tmpButtonNamePlus);
								});
						
								//----------------------
								string tmpButtonNameMinus = buttonMinus.name;
								buttonMinus.GetComponent<Button> ().onClick.AddListener (() => {
										ClickButton (tmpButtonNameMinus);
								});
						
								//----------------------
								string tmpButtonNameSlide = buttonSlideValue.name;
								buttonSlideValue.GetComponent<Button> ().onClick.AddListener (() => {
										SliderPress (tmpButtonNameSlide);
								});
						
						}
						
						/// <summary>
						/// Turns the slider's absolute position into a delta from the stored value
						/// so the budget sees the real change. For example, slider 0.6 with value
						/// 0.4 asks UsePoint for +0.2. If refused, ShowValue puts the slider back
						/// at 0.4.
						/// </summary>
						private void SliderPress (string button)
						{
								ModifyValueParameter (slideValue.value - valueParameter);
								ShowValue ();
						}

						private void ClickButton (string button)
						{
								Debug.Log (button);

								switch (button) {
								case "ButPlus":
										ModifyValueParameter (0.01f);

										// The clamp runs after the budget has already accepted the
										// unclamped +0.01, so a value just under 1.0 may overshoot
										// briefly before being pulled back.
										if (valueParameter > 1.0F) {
												valueParameter = 1.0F;
										}

										ShowValue ();
										break;

								case "ButMinus":
										ModifyValueParameter (-0.01f);

										// A minus step is judged by UsePoint as a negative change;
										// the floor at 0 is applied afterwards.
										if (valueParameter < 0.0F) {
												valueParameter = 0.0F;
										}

										ShowValue ();
										break;
								}
						}

						/// <summary>
						/// The value moves only when UsePoint approves; a refused change leaves it
						/// untouched, and the caller's ShowValue redraws the old value.
						/// </summary>
						public void ModifyValueParameter (float getAddPoint)
						{
								if (parentEditTank.UsePoint (getAddPoint)) {
										valueParameter += getAddPoint;
								}
						}

						public void ShowValue ()
						{
								slideValue.value = valueParameter;
								// The cast truncates, so 0.559 shows as 55.
								lblValue.text = (int)(valueParameter * 100.0F) + string.Empty;
						}
				}//end class

				/// <summary>
				/// The eight rows; their values feed UsePoint's sum and SetupCharacter's scaling.
				/// </summary>
				public EditTankInfoParameter speedParameter = new EditTankInfoParameter ();
				public EditTankInfoParameter rotateParameter = new EditTankInfoParameter ();
				public EditTankInfoParameter lengthParameter = new EditTankInfoParameter ();
				public EditTankInfoParameter damageParameter = new EditTankInfoParameter ();
				public EditTankInfoParameter maxHPParameter = new EditTankInfoParameter ();
				public EditTankInfoParameter maxManaParameter = new EditTankInfoParameter ();
				public EditTankInfoParameter regenManaParameter = new EditTankInfoParameter ();
				public EditTankInfoParameter costManaParameter = new EditTankInfoParameter ();

				public EditTankInfo ()
				{

				}

				/// <summary>
				/// Wires every entry of buttons by its GameObject name, then hands this editor to
				/// each row so their clicks can reach UsePoint.
				/// </summary>
				public void StartGame ()
				{
						for (int i = 0; i < buttons.Length; i++) {
								string tmpButtonName = buttons [i].name;
								buttons [i].GetComponent<Button> ().onClick.AddListener (() => {
										ClickButton (tmpButtonName);
								});
						}

						speedParameter.StartGame (this);
						rotateParameter.StartGame (this);
						lengthParameter.StartGame (this);
						damageParameter.StartGame (this);
						maxHPParameter.StartGame (this);
						maxManaParameter.StartGame (this);
						regenManaParameter.StartGame (this);
						costManaParameter.StartGame (this);
				}

				/// <summary>
				/// Dispatches on the clicked GameObject's name; a name that matches no case is only
				/// logged.
				/// </summary>
				private void ClickButton (string button)
				{
						Debug.Log (button);
				
						switch (button) {
						case "ButClose":
								// Settings are applied before the menu hides, so closing is what
								// commits the edited values to the character.
								SetupCharacter ();
								CloseMenu ();
								break;

						// The special type is stored, written to GameData and set on the
						// character after its SetupCharacter.
						case "ButTypeSpecialTrace":
								typeSpecial = "trace";
								lblTypeTank.text = typeSpecial;
								break;

						case "ButTypeSpecialCannon":
								typeSpecial = "cannon";
								lblTypeTank.text = typeSpecial;
								break;

						case "ButTypeSpecialLaze":
								typeSpecial = "laze";
								lblTypeTank.text = typeSpecial;
								break;

						case "ButTankRanger":
								ChooseCharacter ("ranger");
								break;

						case "ButTankMortal":
								ChooseCharacter ("mortal");
								break;

						case "ButTankLazer":
								ChooseCharacter ("lazer");
								break;

						case "ButTypeTurretTurret":
								typeTurret = "turret";
								lblTypeTurret.text = typeTurret;
								break;

						case "ButTypeTurretBomb":
								typeTurret = "bomb";
								lblTypeTurret.text = typeTurret;
								break;

								//EXIT GAME
						case "ButExit":
								parentGamePlay.ExitGame ();
								break;
						}
				
				}

				public void ShowMenu ()
				{
						editTankInfoMenu.SetActive (true);
				}

				private void CloseMenu ()
				{
						editTankInfoMenu.SetActive (false);
				}

				/// <summary>
				/// Writes a preset straight into the rows without going through UsePoint, so the
				/// remaining-points label keeps its previous text. The preset sums are ranger 2.80,
				/// lazer 2.80, mortal 3.92 and empty name 3.10, all below the 4.0 budget. A name
				/// matching none of the branches changes no value but still sets the label and
				/// redraws every row.
				/// </summary>
				public void ChooseCharacter (string getCharacter)
				{
						// The empty-name spread matches ranger except for rotation, 0.55 against
						// 0.25.
						if (getCharacter == string.Empty) {
								speedParameter.valueParameter = 0.75f;
								rotateParameter.valueParameter = 0.55f;
								lengthParameter.valueParameter = 0.30f;
								damageParameter.valueParameter = 0.10f;
								maxHPParameter.valueParameter = 0.70f;
								maxManaParameter.valueParameter = 0.35f;
								regenManaParameter.valueParameter = 0.30f;
								costManaParameter.valueParameter = 0.05f;
								typeTank = "NormalShoot";
						} else if (getCharacter == "ranger") {
								speedParameter.valueParameter = 0.75f;
								rotateParameter.valueParameter = 0.25f;
								lengthParameter.valueParameter = 0.30f;
								damageParameter.valueParameter = 0.10f;
								maxHPParameter.valueParameter = 0.70f;
								maxManaParameter.valueParameter = 0.35f;
								regenManaParameter.valueParameter = 0.30f;
								costManaParameter.valueParameter = 0.05f;
								typeTank = "NormalShoot";
						} else if (getCharacter == "mortal") {
								speedParameter.valueParameter = 0.30f;
								rotateParameter.valueParameter = 0.12f;
								lengthParameter.valueParameter = 0.60f;
								damageParameter.valueParameter = 0.40f;
								maxHPParameter.valueParameter = 1.00f;
								maxManaParameter.valueParameter = 0.70f;
								regenManaParameter.valueParameter = 0.50f;
								costManaParameter.valueParameter = 0.30f;
								typeTank = "NormalShoot";
						} else if (getCharacter == "lazer") {
								speedParameter.valueParameter = 0.50f;
								rotateParameter.valueParameter = 0.08f;
								lengthParameter.valueParameter = 0.42f;
								damageParameter.valueParameter = 0.20f;
								maxHPParameter.valueParameter = 0.50f;
								maxManaParameter.valueParameter = 0.50f;
								regenManaParameter.valueParameter = 0.40f;
								costManaParameter.valueParameter = 0.20f;
								typeTank = "NormalShoot";
						}

						lblChooseTank.text = getCharacter;

						//----------------------
						speedParameter.ShowValue ();
						rotateParameter.ShowValue ();
						lengthParameter.ShowValue ();
						damageParameter.ShowValue ();
						maxHPParameter.ShowValue ();
						maxManaParameter.ShowValue ();
						regenManaParameter.ShowValue ();
						costManaParameter.ShowValue ();
						// lblTypeTank is also where the special-type buttons write, so after a
						// preset it shows typeTank instead.
						lblTypeTank.text = typeTank;
				}

				/// <summary>
				/// Scales each 0–1 row into a stat. For example, speed 0.75 gives runSpeed 2.4 ×
				/// 0.75 = 1.8, rotate 0.25 gives rotationSpeed 90, and maxHP 0.70 gives 70 for both
				/// maxHP and hp. HP and bullet count start at their maxima, so every call refills
				/// the tank. GameData.gamePlay.mainCharacter must already exist.
				/// </summary>
				public void SetupCharacter ()
				{
						Debug.Log ("SETUP");

						GameData.mainCharacterInfo.runSpeed = 2.4F * speedParameter.valueParameter;
						GameData.mainCharacterInfo.rotationSpeed = 360.0F * rotateParameter.valueParameter;
						GameData.mainCharacterInfo.lengthShoot = 10.0F * lengthParameter.valueParameter;
						GameData.mainCharacterInfo.damage = 100.0F * damageParameter.valueParameter;
						GameData.mainCharacterInfo.maxHP = 100.0f * maxHPParameter.valueParameter;
						GameData.mainCharacterInfo.hp = 100.0F * maxHPParameter.valueParameter;
						GameData.mainCharacterInfo.maxNumberBullet = 100.0F * maxManaParameter.valueParameter;
						GameData.mainCharacterInfo.regenNumberBullet = 10.0F * regenManaParameter.valueParameter;
						GameData.mainCharacterInfo.costNumberBullet = 100.0F * costManaParameter.valueParameter;
						GameData.mainCharacterInfo.numberBullet = GameData.mainCharacterInfo.maxNumberBullet;
						GameData.mainCharacterInfo.typeTank = typeTank;
						GameData.mainCharacterInfo.typeSpecial = typeSpecial;
						GameData.mainCharacterInfo.typeTurret = typeTurret;
       
						GameData.gamePlay.mainCharacter.SetupCharacter (
								GameData.mainCharacterInfo.runSpeed,
								GameData.mainCharacterInfo.rotationSpeed,
								GameData.mainCharacterInfo.lengthShoot,
								GameData.mainCharacterInfo.damage,
								GameData.mainCharacterInfo.maxHP,
								GameData.mainCharacterInfo.hp,
								GameData.mainCharacterInfo.maxNumberBullet,
								GameData.mainCharacterInfo.regenNumberBullet,
								GameData.mainCharacterInfo.costNumberBullet,
								GameData.mainCharacterInfo.numberBullet,
								GameData.mainCharacterInfo.typeTank
						);
						GameData.gamePlay.mainCharacter.model.typeSpecial = typeSpecial;
						GameData.gamePlay.mainCharacter.model.typeTurret = typeTurret;
				}

				/// <summary>
				/// Sums the eight current values, before the change, and accepts only if the new
				/// total stays strictly below maxPoint, so the total never reaches exactly 4.0. For
				/// example, a total of 2.80 plus 0.01 gives 2.81, which is accepted, and the label
				/// shows the remaining 1.19 as whole hundredths. On refusal, the label and
				/// remainPoint keep their old values.
				/// </summary>
				public bool UsePoint (float getUsePoint)
				{
						totalPoint = speedParameter.valueParameter + 
						rotateParameter.valueParameter + 
						lengthParameter.valueParameter + 
						damageParameter.valueParameter + 
						maxHPParameter.valueParameter + 
						maxManaParameter.valueParameter + 
						regenManaParameter.valueParameter + 
						costManaParameter.valueParameter;

						if (totalPoint + getUsePoint < maxPoint) {
								remainPoint = maxPoint - (totalPoint + getUsePoint);
								lblRemainPoint.text = "Remain : " + (int)(remainPoint * 100.0F);
								return true;
						}

						return false;
				}




		}//end class
}//end namespace
