using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace KingdomRush
{
	[System.Serializable]
	public class KingdomGUILogic
	{
		public KingdomGamePlay parentGamePlay;
		public GridManager gridScript;
		public Camera raycastCam;

		private Ray ray;
		private RaycastHit gridHit;
		private RaycastHit towHit;

		private Transform towerContainer;

		[HideInInspector]
		public KingdomTowerBase towerBase;
		[HideInInspector]
		public KingdomTowerBase upgrade;
		[HideInInspector]
		public GameObject currentGrid;
		[HideInInspector]
		public GameObject currentTower;	//The tower gameObject that the player is hovering over with the mouse cursor

		private int index;
		private int typeTower;

		public GameObject[] invisibleWidgets;
		public UnityEngine.UI.Text errorText;

		public bool mobile;

		public KingdomGUILogic() {}

		public void StartGame(){
			if(this.parentGamePlay.towerScript == null){
				Debug.LogWarning("GUI TowerManager not set");
			}

			if(this.gridScript == null){
				Debug.LogWarning("GUI GridManager not set");
			}
			
			if(this.parentGamePlay.powerUpScript == null){
				Debug.LogWarning("GUI PowerUpManager not set");
			}

			//Cache the player's platform for conditional code 
			if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
				this.mobile = true;
			}

			// An object named "Tower Manager" must exist, because new towers are parented under
			// its transform.
			this.towerContainer = GameObject.Find("Tower Manager").transform;

			// Every widget in the list starts hidden.
			foreach(GameObject item in this.invisibleWidgets){
				this.StoreInvisibleWidgets(item);
				item.SetActive(false);
			}
		}

		public void StoreInvisibleWidgets(GameObject gObj){
			//Storing invisible widgets placeholder
		}

		//Check for mouse inputs and set the raycast position
		public void UpdateGame(){
			//Camera Ray
			this.ray = this.raycastCam.ScreenPointToRay(Input.mousePosition);

			//Raycast Grid
			if(KingdomSV.selection){
				this.RaycastGrid();
			}
			//Raycast Tower
			else{
				this.RaycastTower();
			}
		}

		//Grid Ray
		private void RaycastGrid(){
			// Grid hits are limited to 300 units along the camera ray and to the grid layer.
			if(Physics.Raycast(this.ray, out gridHit, 300, KingdomSV.gridMask)){
				//Debugging
				Debug.DrawLine(ray.origin, gridHit.point, Color.yellow);
				
				this.currentGrid = gridHit.transform.gameObject;
			}
			else{
				this.currentGrid = null;
			}
		}

		//Tower Ray
		private void RaycastTower(){
			if(Physics.Raycast(this.ray, out towHit, 300, KingdomSV.towerMask)){
				//Debugging
				Debug.DrawLine(ray.origin, towHit.point, Color.red);
				
				this.currentTower = towHit.transform.gameObject;
			}
			else{
				this.currentTower = null;
			}
		}

		//When the user hasn't placed the new tower yet, it should be destroyed
		public void CancelSelection(bool destroySelection){
			if(destroySelection){
				// Unity's bool test skips objects that are already destroyed.
				if(KingdomSV.selection){
					GameObject.Destroy(KingdomSV.selection);
				}
			}

			//Clear Select
			this.currentGrid = null;
			this.currentTower = null;
			// Clearing the static selection switches UpdateGame back to raycasting towers instead
			// of grids.
			KingdomSV.selection = null;

			//Grid Status
			this.gridScript.ToggleVisibility(false);
		}

		//Check if there is already a tower on the chosen grid
		public bool CheckIfGridIsFree(){
			bool freeGrid = true;

			//Return false if no grid is selected or the grid is already taken
			if(this.currentGrid == null){
				// With no grid under the pointer, there is no place to build, so the slot counts
				// as not free.
				freeGrid = false;
			}
			else{
				string currentGridName = this.currentGrid.name;
				// Grids are identified by name, so every grid under the grid manager needs a
				// unique name. Otherwise one occupied entry would block all grids that share that
				// name.
				if(this.gridScript.GridList.Contains(currentGridName)){
					freeGrid = false;
				}
			}

			//Return the result (true or false)
			return freeGrid;
		}

		public void SetTowerComponents(GameObject tower){
			//Upgrade script
			this.upgrade = tower.GetComponent<KingdomTowerBase>();

			//Tower script
			this.towerBase = tower.GetComponent<KingdomTowerBase>();
		}

		//Check if the tower has a next upgrade level
		public bool AvailableUpgrade(){
			// Without a tower's upgrade script, the upgrade is reported as unavailable rather than
			// throwing.
			if(this.upgrade == null){
				Debug.Log("Can't check for available upgrades, upgrade script isn't set.");
				return false;
			}

			int curLevel = this.upgrade.curLvl;

			// Levels index into options, so the last index is the top level. With 3 options,
			// levels run 0..2 and a tower at level 2 has no upgrade.
			if(curLevel >= this.upgrade.options.Count - 1){
				return false;
			}

			return true;
		}

		//Check if there are enough resources to upgrade the tower
		public bool AffordableUpgrade(int getUpgradeAdd){
			if(this.upgrade == null){
				Debug.Log("Can't check for affordable upgrade, upgrade script isn't set.");
				return false;
			}

			// An option whose typeTower is 0 is treated as not purchasable, before any cost is
			// compared.
			if(this.upgrade.options[this.upgrade.curLvl + getUpgradeAdd].typeTower == 0){
				return false;
			}

			bool isAffordable = true;

			int curLevel = this.upgrade.curLvl;

			if(this.AvailableUpgrade()){
				for(int i = 0; i < KingdomGameHandler.resources.Length; i++){
					// resources and cost are indexed in parallel, so cost must have at least
					// resources.Length entries. A single short resource makes the whole upgrade
					// unaffordable.
					if(KingdomGameHandler.resources[i] < this.upgrade.options[curLevel + getUpgradeAdd].cost[i]){
						isAffordable = false;
						break;
					}
				}
			}
			else{
				isAffordable = false;
			}

			return isAffordable;
		}

		//This is for UI purposes only, returns the price for the next upgrade
		public float[] GetUpgradePrice(){
			// If no upgrade is available, the array stays all zeros, one entry per resource.
			float[] requirement = new float[KingdomGameHandler.resources.Length];
			int curLevel = this.upgrade.curLvl;

			if(this.AvailableUpgrade()){
				for(int i = 0; i < requirement.Length; i++){
					requirement[i] = this.upgrade.options[curLevel + 1].cost[i];
				}
			}
			
			return requirement;
		}

		//Upgrade a tower - Clicking on the already existing tower
		public void UpgradeTower(int getUpgrade){
			//LVL up
			this.upgrade.LVLchange(getUpgrade);

			//Set resources
			for(int i = 0; i < KingdomGameHandler.resources.Length; i++){
				// This runs after LVLchange, so the charge is the cost of the level just reached,
				// not the level left behind.
				KingdomGameHandler.resources[i] -= this.upgrade.options[this.upgrade.curLvl].cost[i];
			}
		}

		//This is for UI purposes only, returns the price when selling a tower
		public float[] GetSellPrice(){
			float[] sellPrice = new float[KingdomGameHandler.resources.Length];
			int curLevel = this.upgrade.curLvl;

			//The sell value is taken from the options element of the tower's current level
			for(int i = 0; i < sellPrice.Length; i++){
				sellPrice[i] = this.upgrade.options[curLevel].sell[i];
			}
			
			return sellPrice;
		}

		//Create an instance of a new tower
		public void InstantiateTower(int clickedButton){
			this.index = 0;
			this.typeTower = clickedButton;

			//Cancel previous selection if player changes his mind
			//And selects another structure before confirming with his selection
			if(KingdomSV.selection){	//confirming selection using boolean return object test
				this.currentGrid = null;
				this.currentTower = null;

				// The unplaced preview is discarded before a new one is made, so only one
				// selection exists at a time.
				GameObject.Destroy(KingdomSV.selection);
			}

			//Error handling for when all grids are full but request to instantiate a tower is made
			if(this.gridScript.GridList.Count == this.gridScript.transform.GetChildCount()){
				this.parentGamePlay.StartCoroutine(this.DisplayError("No free grids left for placing a new tower!"));
				Debug.Log("No free grids left for placing a new tower!");
				return;
			}

			//Check if player has enough resources, else no instantiation of new object will be done
			float[] requirement = new float[KingdomGameHandler.resources.Length];

			//Get the price
			UpgOptions options = this.parentGamePlay.towerScript.towerUpgrade[this.index].options[0];
			for(int i = 0; i < requirement.Length; i++){
				requirement[i] = options.cost[i];
			}

			//Check for sufficient resources to buy the tower
			for(int i = 0; i < requirement.Length; i++){
				// The first resource that falls short cancels the purchase and also removes any
				// current selection.
				if(KingdomGameHandler.resources[i] < requirement[i]){
					this.parentGamePlay.StartCoroutine(this.DisplayError("Not enough resources for buying this tower!"));
					Debug.Log("Not enough resources for buying this tower!");

					//Cancel and remove any current selection
					this.CancelSelection(true);

					return;
				}
			}

			//Instantiate tower on an invisible Y location, but only temporarily while it waits for player's grid selection
			KingdomSV.selection = (GameObject)MonoBehaviour.Instantiate(
				this.parentGamePlay.towerScript.towerPrefabs[this.index],
				new Vector3(0, -200, 0),
				Quaternion.identity);

			//TowerBase
			this.towerBase = KingdomSV.selection.GetComponentInChildren<KingdomTowerBase>();
			// The tower object takes its display name from towerNames at the same index as the
			// prefab.
			this.towerBase.gameObject.name = this.parentGamePlay.towerScript.towerNames[this.index];
			KingdomSV.selection.transform.parent = this.towerContainer;
			
			//Upgrade
			this.upgrade = KingdomSV.selection.GetComponentInChildren<KingdomTowerBase>();
			
			//Prevent attack
			this.towerBase.enabled = false;

			//Display the grids here when making new tower selection
			this.gridScript.ToggleVisibility(true);
			
			//Setup Tower
			this.towerBase.SetupTower(this.typeTower);
		}

		//Confirming the instantiation
		public void BuyTower(){
			//Set resources, substract 
			for(int i = 0; i < KingdomGameHandler.resources.Length; i++){
				// A new tower is charged the level 0 cost, the same price checked in
				// InstantiateTower. currentGrid must be set here, since its name is recorded
				// below.
				KingdomGameHandler.resources[i] -= this.upgrade.options[0].cost[i];
			}

			//Grid List, add the new grid position in the list of unavailable grids
			this.gridScript.GridList.Add(this.currentGrid.name);

			//Change the unavailable grid's visual appearance to indicate unavailability
			this.currentGrid.transform.renderer.material = this.gridScript.gridFullMat;
			
			//Activate Tower
			this.towerBase.enabled = true;
			// The range indicator is hidden once the tower is placed.
			this.towerBase.rangeInd.renderer.enabled = false;

			//Rotation
			if(this.towerBase.turret){
				// Turret rotation starts only after purchase, and only for towers that have a
				// turret.
				this.towerBase.turret.gameObject.GetComponent<TowerRotation>().enabled = true;
			}
		}

		public void SellTower(GameObject tower){
			//Set resources
			//Get the sell value of this tower
			float[] requirement = this.GetSellPrice();

			for(int i = 0; i < requirement.Length; i++){
				KingdomGameHandler.resources[i] += requirement[i];
			}

			//Grid List
			Ray ray = new Ray(tower.transform.position + new Vector3(0, 0.5f, 0), -this.parentGamePlay.thisTransform.up);
			RaycastHit hit;
			
			if(Physics.Raycast(ray, out hit, 20f, KingdomSV.gridMask)){
				Transform gridHit = hit.transform;
				
				//Grid List
				this.gridScript.GridList.Remove(gridHit.name);
				
				//Grid Material
				gridHit.renderer.material = this.gridScript.gridFreeMat;
			}
		}

		#region Power Ups
		public void SelectPowerUp(int index){
			this.parentGamePlay.powerUpScript.SelectPowerUp(index);
		}
		
		public bool IsPowerUpSelected(){
			if(this.parentGamePlay.powerUpScript != null){
				return this.parentGamePlay.powerUpScript.HasSelection();
			}
			
			return false;
		}

		public KingdomBattlePowerUp GetPowerUp(){
			return this.parentGamePlay.powerUpScript.GetSelection();
		}

		public void ActivatePowerUp(){
			RaycastHit hit;
			int layer;

			//Offensive powerups look for enemies when raycasting
			if(this.parentGamePlay.powerUpScript.GetSelection() is KingdomOffensivePowerUp){
				layer = KingdomSV.enemyMask;
			}
			//Other powerups look for towers when raycasting
			else{
				layer = KingdomSV.towerMask;
			}

			if(Physics.Raycast(this.ray, out hit, 300, layer)){	//Includes powerups that target an enemy or a structure
				Transform objHit = hit.transform;
				this.parentGamePlay.powerUpScript.GetSelection().target = hit.transform;
				
				//Look for the point on ground below
				//Why? because the position should be onGround, but not necessarily AT ground, when tower or enemy is targeted for some powerups
				if(Physics.Raycast(objHit.position, Vector3.down, out hit, 100, KingdomSV.worldMask)){	//Raycast to Ground
					if(hit.transform.CompareTag("Ground")){
						this.parentGamePlay.powerUpScript.GetSelection().position = hit.point;	//Gets the particular ground point in the world space
					}
					//In case raycast down does not find ground beneath
					else{
						this.parentGamePlay.powerUpScript.GetSelection().position = objHit.position;
					}
				}
			}
			//If at all there is no object targeted for the powerup, assume a ground position has been requested
			else if(Physics.Raycast(this.ray, out hit, 300, KingdomSV.worldMask)){	//this means ray hits the world but does not hit any game object or enemy
				//The powerup spawns only on the ground, nothing else!
				if(!hit.transform.CompareTag("Ground")){
					return;
				}
				this.parentGamePlay.powerUpScript.GetSelection().position = hit.point;
			}

			// This is also reached when neither ray hits anything. The selection then keeps
			// whatever target and position it already had.
			this.parentGamePlay.powerUpScript.Activate();
		}

		//Use this method if the user has changed his mind
		//and just wants to deselect the power up from being activated
		public void DeselectPowerUp(){
			this.parentGamePlay.powerUpScript.Deselect();
		}
		#endregion

		//Volume Control
		public void OnVolumeChange(float value){
			AudioListener.volume = value;
		}

		//Display Error Messages
		public IEnumerator DisplayError(string text){
			// If the same message is already showing, the timer is not restarted, so repeated
			// clicks do not stack coroutines for one message.
			if(text == this.errorText.text){
				yield break;
			}
			else{
				this.errorText.text = text;				
			}

			this.parentGamePlay.StartCoroutine(this.FadeIn(this.errorText.gameObject));

			yield return new WaitForSeconds(2.0f);

			// Another DisplayError may have replaced the text during the wait. If so, this run
			// stops so that it neither fades nor clears the newer message.
			if(text != this.errorText.text){ yield break; }

			this.parentGamePlay.StartCoroutine(this.FadeOut(this.errorText.gameObject));

			yield return new WaitForSeconds(0.2f);
			// Clearing the text lets the same message show again later, because the check at the
			// top compares against the current text.
			errorText.text = string.Empty;
		}
		
		//Optional fading effects
		public IEnumerator FadeIn(GameObject gObj){
			yield break;
		}

		public IEnumerator FadeOut(GameObject gObj){
			yield break;
		}
	}
}
