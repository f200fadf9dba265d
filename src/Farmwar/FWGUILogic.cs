/*
 * Turns mouse clicks into board actions: selecting a ranged plant and firing its meteor, removing
 * a plant, collecting suns, and buying and placing a card's character on a grid cell. Each public
 * handler first builds the shared ray field from the camera and mouse position, and only then
 * calls RaycastGrid or RaycastCharacter, which read it. The results are kept in currentGrid or
 * currentTower for the rest of the handler. Occupancy is tracked in gamePlay.arrayPlants as a flat
 * array indexed by grid coordinates, and card choice in FWGameData.gamePlay.selection, where -1
 * means none.
 */
using UnityEngine;
using BaseGame;

namespace Farmwar
{
    public class FWGUILogic : MonoBehaviour
    {
    	public Camera raycastCam;
    	public FWGamePlay gamePlay;
    	public FWGUIImpl guiImpl;
    	
    	// handle raycast var
    	private Ray ray;
    	private RaycastHit gridHit;
    	private RaycastHit towHit;
    	private RaycastHit shootHit;
    	[HideInInspector] public GameObject currentGrid;
    	[HideInInspector] public GameObject currentTower;
    	
    	private void RaycastGrid()
    	{
    		// Casts up to 300 units against the grid layer only. A miss resets currentGrid to
    		// null, so a stale cell from an earlier click is never reused.
    		if (Physics.Raycast(ray,out gridHit,300,FWGameData.gridMask)) 
			{
				currentGrid = gridHit.transform.gameObject;
            }
			else
			{
				currentGrid = null;
			}
    	}
    	
    	private void RaycastCharacter()
    	{
			// Same as RaycastGrid, but against the enemy mask, storing the hit in currentTower.
			if (Physics.Raycast(ray,out towHit,300,FWGameData.enemyMask)) 
			{
				currentTower = towHit.transform.gameObject;
            }
			else
			{
				currentTower = null;
			}
    	}
    	
    	public bool CheckIfGridIsFree(FWGrid getGrid)
    	{
    		// Grid x and z start at 1 and rows are 10 wide, so x=3, z=2 gives 2 + 10 = 12.
    		int getIndex = getGrid.x-1 + (getGrid.z-1)*10;
    		if (gamePlay.arrayPlants[getIndex] != null)
    		{
    			return false;
    		}
    		return true;
    	}
    	
    	public GameObject GetPlantOfGrid(FWGrid getGrid)
    	{
    		int getIndex = getGrid.x-1 + (getGrid.z-1)*10;
    		if (gamePlay.arrayPlants[getIndex] != null)
    		{
    			return gamePlay.arrayPlants[getIndex];
    		}
    		return null;
    	}
    	
    	public void AddPlantToGrid(FWGrid getGrid, GameObject getCharacter)
    	{
    		int getIndex = getGrid.x-1 + (getGrid.z-1)*10;
    		gamePlay.arrayPlants[getIndex] = getCharacter;
    	}
    	
    	/// <summary>
    	/// Only a plant whose classCharacter is 13 and which is not in phoenix sleep becomes
    	/// selectedPlant, which ActivateShootMeteor later consumes.
    	/// </summary>
    	public void SelectCharacter()
    	{
    		ray = raycastCam.ScreenPointToRay (Input.mousePosition);
            RaycastCharacter();
			if (currentTower != null)
			{
				FWPlant getCharac = currentTower.GetComponent<FWPlant>();
				if (getCharac != null)
				{
					if (getCharac.classCharacter == 13)
					{
						FWCharacter characScript = currentTower.GetComponent<FWCharacter>();
						if (!characScript.effectMagicPhoenixSleep)
						{
							characScript.warrior.UpdateEffectAttackParticle(true);
							FWGameData.gamePlay.selectedPlant = getCharac;
						}
					}
				}
			}
    	}
    	
    	public void ClearCharacter()
    	{
    		ray = raycastCam.ScreenPointToRay (Input.mousePosition);
            RaycastGrid();
			if (currentGrid != null)
			{
				// A hit on an occupied cell destroys that plant's character entity. An empty cell,
				// or an object without FWPlant, just drops the card selection. In every case where
				// the hit has an FWGrid, the clear tool is removed afterwards.
				FWGrid getGrid = currentGrid.GetComponent<FWGrid>();
				if (getGrid != null)
				{
					GameObject getPlant = GetPlantOfGrid(getGrid);
					if (getPlant != null)
					{
						FWPlant getPlantScript = getPlant.GetComponent<FWPlant>();
						if (getPlantScript != null)
						{
							getPlantScript.characterEntity.Destroy();
						}
						else
						{
							DeselectCard();
						}
					}
					else
					{
						DeselectCard();
					}
	    			guiImpl.RemoveClear();
				}
			}
    	}
    	 	
    	public void SelectSolar()
    	{
    		ray = raycastCam.ScreenPointToRay (Input.mousePosition);
    		if (Physics.Raycast(ray,out shootHit,300,FWGameData.shootMask)) 
			{
				// The shoot mask also matches shots without FWShoot being checked here.
				FWShoot getShootScript = shootHit.transform.gameObject.GetComponent<FWShoot>();
				// Every shot and explosion is on the Shoot layer: only a sun is collected.
				if (getShootScript.classShoot == 1)
				{
					// The energy value returned by DestroySolar is not used here.
					FWGameData.gamePlay.AddSolar();
					getShootScript.DestroySolar();
				}
            }
    	}    	
    	
    	public bool BuyCharacter()
    	{
    		ray = raycastCam.ScreenPointToRay (Input.mousePosition);
            RaycastGrid();
            if (currentGrid == null)
            {
            	return false;
            }
            else
            {
            	FWGrid getGrid = currentGrid.GetComponent<FWGrid>();
            	// The card under the current selection index gives the character's data id. This
            	// expects a card to be selected, not -1.
            	int getIDCharacter = guiImpl.cards[FWGameData.gamePlay.selection].idData;
            	bool isLeftSide = true;
            	// Characters of typeCharacter 1 are refused on column 10. isLeftSide stays true
            	// for every other type and column.
            	if (FWGameData.characters[getIDCharacter].typeCharacter == 1)
            	{
            		if (getGrid.x == 10)
            		{
            			isLeftSide = false;
            		}
            	}
            	bool isCreateCharacter = false;
            	// In playing-card mode no energy is spent. Character 33 needs an occupied cell
            	// holding a plant of typeCharacter 9 to 11. Anything else needs a free cell, and
            	// the upgrade path below is not used.
            	if (gamePlay.isPlayingCard)
            	{
            		if (FWGameData.characters[getIDCharacter].id == 33)
            		{
            			if (isLeftSide)
            			{
            				if (!CheckIfGridIsFree(getGrid))
        					{
        						FWPlant getPlantCheck = GetPlantOfGrid(getGrid).GetComponent<FWPlant>();
								if (getPlantCheck.typeCharacter >= 9 && getPlantCheck.typeCharacter <= 11)
								{
            						isCreateCharacter = true;
            					}
				    		}
				    	}
				    }
				    else
				    {
            			if (isLeftSide && CheckIfGridIsFree(getGrid))
        				{
            				isCreateCharacter = true;
            			}
				    }
            	}
            	else
            	{
            		if (FWGameData.characters[getIDCharacter].id == 33)
            		{
            			// UseSolar is evaluated last, so energy is spent only after the side,
            			// occupancy and type checks pass.
            			if (isLeftSide && !CheckIfGridIsFree(getGrid))
        				{
        					FWPlant getPlantCheck = GetPlantOfGrid(getGrid).GetComponent<FWPlant>();
							if (getPlantCheck.typeCharacter >= 9 && getPlantCheck.typeCharacter <= 11 && gamePlay.UseSolar(guiImpl.cards[FWGameData.gamePlay.selection].idData))
							{
        						isCreateCharacter = true;
        					}
				    	}
            		}
            		else
            		{
            			// An upgrade character replaces an existing plant whose typeCharacter
            			// equals its upgrade value. The old character is destroyed only after
            			// energy is paid.
            			if (FWGameData.characters[getIDCharacter].upgrade > 0)
            			{
				    		if (isLeftSide && !CheckIfGridIsFree(getGrid))
				    		{
							    FWPlant getPlantCheck = GetPlantOfGrid(getGrid).GetComponent<FWPlant>();
							    if (getPlantCheck.typeCharacter == FWGameData.characters[getIDCharacter].upgrade && gamePlay.UseSolar(guiImpl.cards[FWGameData.gamePlay.selection].idData))
							    {
							    	GetPlantOfGrid(getGrid).GetComponent<FWCharacter>().Destroy();
            		    			isCreateCharacter = true;
							    }
				    		}
				    	}
            			else
    					{
            				if (isLeftSide && CheckIfGridIsFree(getGrid) && gamePlay.UseSolar(guiImpl.cards[FWGameData.gamePlay.selection].idData))
        					{
            		    		isCreateCharacter = true;
            				}
        				}
    				}
            	}
            	if (isCreateCharacter)
            	{
					// The character is spawned 0.8 units below the cell centre, on the collider
					// layer derived from the cell's height.
					Vector3 getOffset = new Vector3(0,-0.8f,0);
					int getLayerCollider = FWGameData.GetLayerCollider(currentGrid.transform.position.y);
					int getTeamID = 0;
					// Cells at positive x belong to team 2, and all others to team 1.
					if (currentGrid.transform.position.x > 0)
					{
						getTeamID = 2;
					}
					else
					{
						getTeamID = 1;
					}
					GameObject chacObj = gamePlay.AddCharacter(getTeamID,guiImpl.cards[FWGameData.gamePlay.selection].idData,currentGrid.transform.position + getOffset,getLayerCollider);
					// Only typeCharacter 1 and 3 are recorded in arrayPlants. Other types are
					// spawned without occupying the cell's slot.
					if (FWGameData.characters[getIDCharacter].typeCharacter == 1 || FWGameData.characters[getIDCharacter].typeCharacter == 3)
					{
        		    		AddPlantToGrid(getGrid,chacObj);
					}
					return true;
				}
				return false;
            }
    	}
    	
    	/// <summary>
    	/// Expects SelectCharacter to have set selectedPlant, and a grid to be under the cursor.
    	/// The meteor is aimed at that cell's position, then the selection is cleared, so each
    	/// selection fires once.
    	/// </summary>
    	public void ActivateShootMeteor()
    	{
    		ray = raycastCam.ScreenPointToRay (Input.mousePosition);
            RaycastGrid();
    		Vector3 getGridPosition = currentGrid.transform.position;
    		FWGameData.gamePlay.selectedPlant.warriorEntity.ShootMeteor(getGridPosition);
    		FWGameData.gamePlay.selectedPlant = null;
    	}
    	
    	public void SelectCard(int index)
    	{
    		FWGameData.gamePlay.selection = index;
    		// The selection frame is moved onto the second image of the chosen card button.
    		UIDataGridItem p = guiImpl.gridButtonCard.listButtons[index].GetComponent<UIDataGridItem>();
    		guiImpl.cardFrame.position = p.listImg[1].transform.position;
    	}
    	
    	public void DeselectCard()
    	{
    		FWGameData.gamePlay.selection = -1;
    		// The frame is parked at x=2000, well away from the cards, to hide it.
    		guiImpl.cardFrame.position = new Vector3(2000,0,0);
    	}
    	
    	/// <summary>
    	/// Like DeselectCard, but also forgets the last raycast hits.
    	/// </summary>
    	public void CancelSelection()
    	{
    		currentGrid = null;
    		currentTower = null;
    		FWGameData.gamePlay.selection = -1;
    		guiImpl.cardFrame.position = new Vector3(2000,0,0);
    	}
    }
}
