/*
 * Runs one find-the-numbers round for a dragon-fight character: it lays out shuffled number tiles
 * in a grid, and the GUI passes each left-clicked tile to CheckNumber. Tiles must be taken in
 * ascending order from 0. A correct click marks the tile with the team's material and makes the
 * character attack the tile's position. The expected number lives in currentCheckeNumber, which
 * CreateNumber resets and each tile advances when it is checked.
 */
using System;
using System.Collections.Generic;
using Dragonfight;
using FindNumber;
using UnityEngine;
using BaseGame;
using Random = UnityEngine.Random;

namespace DragonfightFindNumber
{
	[Serializable]
	public class FindNumberDragonFightGamePlayFindNumber : MonoBehaviour
	{
		public GameObject 	objFindNumberData;

		public FindNumberGamePlay	gamePlay;

		public FindNumberDragonFightNumber[]	listNumbers;
		[HideInInspector]
		public int			currentCheckeNumber;
		[HideInInspector]
		public DragonFightCharacter	character;
		[HideInInspector]
		public int 			teamID;

		public FindNumberDragonFightGamePlayGui gui = new FindNumberDragonFightGamePlayGui();

		public void StartGame(int getNumber, int getTeamID)
		{
			teamID = getTeamID;
			CreateNumber (getNumber);
			gui.StartGame ();
		}

		public void UpdateGame()
		{
			gui.UpdateGame ();
		}

		public void CreateNumber(int getNumber)
		{
			listNumbers = new FindNumberDragonFightNumber[getNumber];

			GameObject tmpObj;
			// listData starts as 0..getNumber-1. Each tile draws a random remaining entry and
			// removes it, so every number appears exactly once. A getNumber of 0 leaves an empty
			// board.
			List<int> listData = new List<int>();
			int numberCol = 9;
			Vector3 tmpPosition;
			float tmpTX = 0;
			float tmpTY = 0;
			int tmpIndex;

			for( int i = 0; i < getNumber; i ++) {
				listData.Add(i);
			}
			// create number
			for( int i = 0; i < getNumber; i ++) {
				// Tiles sit nine to a row, 2.5 units apart, and rows stack upward. Tile 10 lands
				// at x = -10 + 1*2.5 = -7.5 and y = 3 + 1*2.5 = 5.5.
				tmpTX = -10 + (i % numberCol) * 2.5f;
				tmpTY = 3 + (i / numberCol) * 2.5f;
				
				tmpPosition = new Vector3(tmpTX, tmpTY, 0);	
				tmpObj = Instantiate(FindNumberDragonFightGameData.objData.objNumber, tmpPosition, Quaternion.identity) as GameObject;
				listNumbers[i] = tmpObj.GetComponent<FindNumberDragonFightNumber>();
				
				// Random.Range with int bounds excludes the maximum, so the index is always valid
				// for the shrinking list.
				tmpIndex = Random.Range(0, listData.Count);
				listNumbers[i].CreateNumber(listData[tmpIndex], Random.value * 360);
				listData.RemoveAt(tmpIndex);
			}
			// Zero is the first number the player must find.
			currentCheckeNumber = 0;
		}

		public void CheckNumber(FindNumberDragonFightNumber getNumber)
		{
			// The click pulse plays on every click, right or wrong.
			getNumber.ClickNumber ();
			// check number here
			if (!getNumber.isCheckedNumber && currentCheckeNumber == getNumber.number) {
				// Checking the tile advances currentCheckeNumber. Attack strength is number % 5 +
				// 1, so 7 gives 3, and every value falls in 1..5.
				getNumber.CheckNumber(teamID);
				character.Attack(getNumber.thisTransform.position, (getNumber.number % 5) + 1);
			}
		}
	}

	[Serializable]
	public class FindNumberDragonFightGamePlayGui : BaseGame.BaseGamePlayGui
	{
		public FindNumberDragonFightGamePlay 	gamePlay;

		public GameObject[] menus;

		public void StartGame()
		{
		}

		public void UpdateGame()
		{
			// Only the frame the left button goes down counts. A raycast hit without a number tile
			// is ignored.
			if(Input.GetKeyDown("mouse 0"))
			{
				GameObject tmpGameObject = RaycastGroundDetectGameObject();
				if (tmpGameObject != null) {
					FindNumberDragonFightNumber number = tmpGameObject.GetComponent<FindNumberDragonFightNumber>();
					if (number != null) {
						gamePlay.gamePlayFindNumber.CheckNumber(number);
					}
				}
			}
		}
	
	}
}
