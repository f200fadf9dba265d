/*
 * Keeps the board as a list of eight-cell rows, top row first. Each egg carries a row id that
 * indexes rowcount, a per-row egg count that keeps its slot after the row leaves the list.
 * StartGame builds the rows and the loose shot. UpdateGame, called each frame, ticks every egg,
 * adds a full row on top once the top row reaches y 0, trims and re-adds the blank bottom row, and
 * moves a fired shot. onMouseDown then onMouseUp fire the shot; a landed shot runs CheckClear,
 * which clears matching groups, drops unattached eggs and reloads the launcher.
 */
using UnityEngine;
using System.Collections.Generic;
using BaseGame;
using Dragonfight;

namespace Dynomite {
	/// <summary>
	/// The egg board. Game units: x 0..400 left to right, y grows downward (0 at the top of the field,
	/// 800 at its bottom line); 50 units are one world unit. The grid of cells descends by eggstep
	/// each frame and gains a full row on top; the player aims with the mouse and fires the next egg
	/// from the launcher, three or more touching eggs of one colour clear and drop the dragon on the
	/// fight.
	/// </summary>
	public class DynomiteGamePlay : MonoBehaviour {
		public GameObject objData;
		public DragonFightDynomiteGamePlay gamePlay;
		public DynomiteDragon dragon = new DynomiteDragon ();

		[HideInInspector] public AbstractGameMode gameMode;
		[HideInInspector] public DelegateString delegateGameOver;
		/// <summary>
		/// Full rows and shots use colour frames 1..MaxColors; frame blankegg (0) is an empty cell.
		/// </summary>
		[HideInInspector] public int MaxColors = 4;
		[HideInInspector] public float bottomline;
		[HideInInspector] public float lowestegg;
		[HideInInspector] public int lowestcell;
		[HideInInspector] public float eggstep;
		[HideInInspector] public int blankegg = 0;
		/// <summary>
		/// Count of board eggs per colour frame, raised in CreateEgg and LandShot; loose eggs (row
		/// -1) are never counted.
		/// </summary>
		[HideInInspector] public int[] colorarray = new int[7];
		[HideInInspector] public int babyshaker;
		[HideInInspector] public int score;

		const int numberCol = 8;
		const float cellSize = 50f;
		const float shotSpeed = 900f;

		/// <summary>
		/// Index 0 is the top row; the (row, col) Vector2 cells used below are positions in this
		/// list, not row ids.
		/// </summary>
		List<DynomiteEggMaster[]> rows = new List<DynomiteEggMaster[]> ();
		/// <summary>
		/// Indexed by an egg's row id; CreateRow only appends, so ids keep growing while rows are
		/// removed from the list.
		/// </summary>
		List<int> rowcount = new List<int> ();
		DynomiteEggMaster shot;
		Vector2 shotVelocity;
		bool isShotFlying;
		bool isAim;
		Vector2 aim;
		bool isGameOver;

		public void StartGame ()
		{
			gameMode = new EndlessMode (this);
			isGameOver = false;
			score = 0;
			// Five full rows above the field drop in fast, with a blank row under them to shoot into.
			for (int i = 0; i < 5; i++) {
				// Each new row goes to the front, so the one made last (i = 4, y -250) ends up
				// first and rows run -250 … -50 top to bottom.
				rows.Insert (0, CreateRow (-cellSize * (i + 1), true));
			}
			rows.Add (CreateRow (0, false));
			// Row -1 keeps the shot out of the colour and row counts and gives it no special.
			shot = CreateEgg (200, 780, -1, RandomShotColor ());
			shot.active = 0;
		}

		public void UpdateGame ()
		{
			if (isGameOver) {
				return;
			}
			eggstep = gameMode.getSpeed ();
			// Reset before the eggs tick; the lose check compares whatever these hold afterwards
			// with bottomline.
			lowestegg = -1000;
			lowestcell = int.MaxValue;
			for (int i = 0; i < rows.Count; i++) {
				for (int j = 0; j < numberCol; j++) {
					rows [i] [j].UpdateGame ();
				}
			}
			// Once the top row has come down to y 0 or below, a full row goes in 50 units above
			// it, e.g. top at 2 gives a new row at -48.
			if (rows [0] [0]._y >= 0) {
				rows.Insert (0, CreateRow (rows [0] [0]._y - cellSize, true));
			}
			// Keeps exactly one blank row under the lowest egg.
			while (rows.Count > 1 && rowcount [rows [rows.Count - 1] [0].row] == 0 && rowcount [rows [rows.Count - 2] [0].row] == 0) {
				for (int j = 0; j < numberCol; j++) {
					GameObject.Destroy (rows [rows.Count - 1] [j].gameObject);
				}
				rows.RemoveAt (rows.Count - 1);
			}
			// A bottom row holding eggs gets a blank row 50 units under it for shots to land in.
			if (rowcount [rows [rows.Count - 1] [0].row] > 0) {
				rows.Add (CreateRow (rows [rows.Count - 1] [0]._y + cellSize, false));
			}
			if (isShotFlying) {
				UpdateShot ();
			}
			if (lowestegg > bottomline) {
				isGameOver = true;
				delegateGameOver ("Lose");
			}
		}

		public void onMouseDown ()
		{
			aim = new Vector2 (gamePlay.gui._xmouse, gamePlay.gui._ymouse);
			isAim = true;
		}

		/// <summary>
		/// Fires the waiting egg toward the point aimed at; a point level with or under the launcher
		/// fires nothing.
		/// </summary>
		public void onMouseUp ()
		{
			if (!isAim || isShotFlying || isGameOver) {
				return;
			}
			isAim = false;
			Vector2 tmpDirection = aim - new Vector2 (shot._x, shot._y);
			// y grows downward, so only an aim above the launcher has a negative y.
			if (tmpDirection.y >= 0) {
				return;
			}
			// Constant speed of 900 units per second: aiming from (200, 780) at (200, 380) gives
			// velocity (0, -900).
			shotVelocity = tmpDirection.normalized * shotSpeed;
			isShotFlying = true;
		}

		void UpdateShot ()
		{
			// Three sub-steps per frame, each a third of the move, so a fast shot is tested
			// against walls and eggs at shorter spacing.
			for (int k = 0; k < 3; k++) {
				shot._x += shotVelocity.x * Time.deltaTime / 3;
				shot._y += shotVelocity.y * Time.deltaTime / 3;
				// Walls sit half a cell in from each edge, at 25 and 375; the shot is clamped back
				// and its sideways velocity flipped.
				if (shot._x < cellSize / 2 || shot._x > numberCol * cellSize - cellSize / 2) {
					shot._x = Mathf.Clamp (shot._x, cellSize / 2, numberCol * cellSize - cellSize / 2);
					shotVelocity.x = -shotVelocity.x;
				}
				// Reaching the top row's height lands the shot even when no egg is touched.
				if (shot._y <= rows [0] [0]._y || TouchEgg (shot._x, shot._y)) {
					LandShot ();
					return;
				}
			}
			shot.SetPosition ();
		}

		bool TouchEgg (float getX, float getY)
		{
			for (int i = 0; i < rows.Count; i++) {
				for (int j = 0; j < numberCol; j++) {
					DynomiteEggMaster tmpEgg = rows [i] [j];
					// Touching means centres closer than 45 units, 0.9 of a cell.
					if (tmpEgg.frame != blankegg && Vector2.Distance (new Vector2 (tmpEgg._x, tmpEgg._y), new Vector2 (getX, getY)) < cellSize * 0.9f) {
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// The egg takes the nearest blank cell, then the cells it joins are checked for a clear.
		/// </summary>
		void LandShot ()
		{
			isShotFlying = false;
			// If no cell is blank these stay 0, so the shot lands on rows[0][0].
			int tmpRow = 0;
			int tmpCol = 0;
			float tmpBest = float.MaxValue;
			for (int i = 0; i < rows.Count; i++) {
				for (int j = 0; j < numberCol; j++) {
					DynomiteEggMaster tmpEgg = rows [i] [j];
					float tmpDistance = Vector2.Distance (new Vector2 (tmpEgg._x, tmpEgg._y), new Vector2 (shot._x, shot._y));
					if (tmpEgg.frame == blankegg && tmpDistance < tmpBest) {
						tmpBest = tmpDistance;
						tmpRow = i;
						tmpCol = j;
					}
				}
			}
			DynomiteEggMaster tmpCell = rows [tmpRow] [tmpCol];
			tmpCell.gotoAndStop (shot.frame);
			tmpCell.dotnt ();
			colorarray [tmpCell.frame]++;
			// The landed egg becomes a board egg, so its colour and row counts rise here as
			// CreateEgg does for new rows.
			updaterow (1, tmpCell.row);
			CheckClear (tmpRow, tmpCol);

			// The launcher is reloaded only after the clear, so the colour pick reads the counts
			// as they stand after it.
			shot._x = 200;
			shot._y = 780;
			shot.gotoAndStop (RandomShotColor ());
			shot.SetPosition ();
		}

		void CheckClear (int getRow, int getCol)
		{
			int tmpColor = rows [getRow] [getCol].frame;
			List<Vector2> tmpGroup = Connected (new List<Vector2> { new Vector2 (getRow, getCol) }, tmpColor);
			// Groups of fewer than three, the landed egg included, leave the board as it is.
			if (tmpGroup.Count < 3) {
				return;
			}
			// A big enough group is a bomb: it also takes every egg touching it.
			if (tmpGroup.Count >= gameMode.numberComboBomb) {
				List<Vector2> tmpAround = new List<Vector2> ();
				foreach (Vector2 p in tmpGroup) {
					foreach (Vector2 n in Neighbours ((int)p.x, (int)p.y)) {
						if (rows [(int)n.x] [(int)n.y].frame != blankegg && !tmpGroup.Contains (n) && !tmpAround.Contains (n)) {
							tmpAround.Add (n);
						}
					}
				}
				tmpGroup.AddRange (tmpAround);
			}
			DynomiteEggMaster tmpCell = rows [getRow] [getCol];
			// Read before ClearEggs turns the cell off, so the dragon drops where the landed egg
			// sat.
			Vector3 tmpPosition = tmpCell.thisTransform.position;
			ClearEggs (tmpGroup, 10);
			dragon.DropDragon (tmpPosition, tmpColor);

			// Eggs no longer joined to the top row fall off.
			List<Vector2> tmpTop = new List<Vector2> ();
			for (int j = 0; j < numberCol; j++) {
				if (rows [0] [j].frame != blankegg) {
					tmpTop.Add (new Vector2 (0, j));
				}
			}
			// Colour -1 follows eggs of any colour; with no egg left in the top row nothing is
			// held and every remaining egg falls.
			List<Vector2> tmpHeld = Connected (tmpTop, -1);
			List<Vector2> tmpFall = new List<Vector2> ();
			for (int i = 0; i < rows.Count; i++) {
				for (int j = 0; j < numberCol; j++) {
					if (rows [i] [j].frame != blankegg && !tmpHeld.Contains (new Vector2 (i, j))) {
						tmpFall.Add (new Vector2 (i, j));
					}
				}
			}
			for (int i = 0; i < tmpFall.Count; i++) {
				DynomiteEggMaster tmpEgg = rows [(int)tmpFall [i].x] [(int)tmpFall [i].y];
				// A row -1 copy, uncounted and plain, gets a Rigidbody so physics carries it off
				// and is destroyed after three seconds while the real cell is cleared below.
				DynomiteEggMaster tmpDrop = CreateEgg (tmpEgg._x, tmpEgg._y, -1, tmpEgg.frame);
				tmpDrop.active = 0;
				tmpDrop.gameObject.AddComponent<Rigidbody> ();
				GameObject.Destroy (tmpDrop.gameObject, 3f);
			}
			// Falling eggs score 20 each against 10 for the matched group, both times the mode's
			// multiplier: a group of 4 at multiplier 2 scores 80.
			ClearEggs (tmpFall, 20);
		}

		void ClearEggs (List<Vector2> getCells, int getPoint)
		{
			for (int i = 0; i < getCells.Count; i++) {
				DynomiteEggMaster tmpEgg = rows [(int)getCells [i].x] [(int)getCells [i].y];
				score += getPoint * gameMode.getMultiScore ();
				// Special eggs are handed to the mode before they are turned off.
				if (tmpEgg.typeSpecial > 0) {
					gameMode.AddSpecialItem (tmpEgg);
				}
				GameObject tmpObj = GameObject.Instantiate (DynomiteGameData.objData.yolk, tmpEgg.thisTransform.position, Quaternion.identity) as GameObject;
				DynomiteAniYolk tmpYolk = tmpObj.GetComponent<DynomiteAniYolk> ();
				tmpYolk._x = tmpEgg._x;
				tmpYolk._y = tmpEgg._y;
				tmpEgg.turnoff ();
			}
		}

		/// <summary>
		/// The cells reached from getStart through touching eggs, of getColor only (-1: any colour).
		/// </summary>
		List<Vector2> Connected (List<Vector2> getStart, int getColor)
		{
			List<Vector2> tmpFound = new List<Vector2> (getStart);
			// tmpFound doubles as the queue: k walks it while new cells are appended, so the
			// search ends when a pass finds nothing new.
			for (int k = 0; k < tmpFound.Count; k++) {
				foreach (Vector2 n in Neighbours ((int)tmpFound [k].x, (int)tmpFound [k].y)) {
					int tmpFrame = rows [(int)n.x] [(int)n.y].frame;
					if (tmpFrame != blankegg && (getColor == -1 || tmpFrame == getColor) && !tmpFound.Contains (n)) {
						tmpFound.Add (n);
					}
				}
			}
			return tmpFound;
		}

		List<Vector2> Neighbours (int getRow, int getCol)
		{
			List<Vector2> tmpList = new List<Vector2> ();
			if (getRow > 0) tmpList.Add (new Vector2 (getRow - 1, getCol));
			if (getRow < rows.Count - 1) tmpList.Add (new Vector2 (getRow + 1, getCol));
			if (getCol > 0) tmpList.Add (new Vector2 (getRow, getCol - 1));
			if (getCol < numberCol - 1) tmpList.Add (new Vector2 (getRow, getCol + 1));
			return tmpList;
		}

		DynomiteEggMaster[] CreateRow (float getY, bool getIsFull)
		{
			DynomiteEggMaster[] tmpRow = new DynomiteEggMaster[numberCol];
			rowcount.Add (0);
			for (int j = 0; j < numberCol; j++) {
				// Cells sit at x 25, 75 … 375; the row id is the rowcount slot just added.
				tmpRow [j] = CreateEgg (cellSize / 2 + j * cellSize, getY, rowcount.Count - 1, getIsFull ? getrandom (MaxColors) + 1 : blankegg);
			}
			return tmpRow;
		}

		DynomiteEggMaster CreateEgg (float getX, float getY, int getRow, int getFrame)
		{
			GameObject tmpObj = GameObject.Instantiate (DynomiteGameData.objData.egg, Vector3.zero, Quaternion.identity) as GameObject;
			DynomiteEggMaster tmpEgg = tmpObj.GetComponent<DynomiteEggMaster> ();
			tmpEgg._x = getX;
			tmpEgg._y = getY;
			tmpEgg.active = 1;
			tmpEgg.row = getRow;
			tmpEgg.cellcount = getRow;
			tmpEgg.gotoAndStop (getFrame);
			// Only board eggs (row 0 or more) ask the mode for a special.
			tmpEgg.SetSpecialEgg (getRow >= 0 ? gameMode.GetNextSpecialEgg (getFrame) : 0);
			if (getRow >= 0 && getFrame != blankegg) {
				colorarray [getFrame]++;
				updaterow (1, getRow);
			}
			tmpEgg.SetPosition ();
			return tmpEgg;
		}

		/// <summary>
		/// The next egg to fire has a colour still on the board.
		/// </summary>
		int RandomShotColor ()
		{
			List<int> tmpColors = new List<int> ();
			for (int i = 1; i <= MaxColors; i++) {
				if (colorarray [i] > 0) {
					tmpColors.Add (i);
				}
			}
			// With no colour left on the board it falls back to any colour 1..MaxColors; getrandom
			// is 0-based, hence the + 1.
			return tmpColors.Count > 0 ? tmpColors [getrandom (tmpColors.Count)] : getrandom (MaxColors) + 1;
		}

		public void updaterow (int getDelta, int getRow)
		{
			// Negative ids, the loose eggs, are ignored.
			if (getRow >= 0) {
				rowcount [getRow] += getDelta;
			}
		}

		public void removefrombabyshakers ()
		{
			babyshaker = 0;
		}

		public int getrandom (int getNumber)
		{
			// The upper bound is exclusive: getrandom(4) gives 0 to 3.
			return Random.Range (0, getNumber);
		}

		public float getRealX (float getX)
		{
			// Game units to world: x 0 gives -4 and 400 gives 4; in getRealY, y 0 gives 16 and 800
			// gives 0. getNormalX and getNormalY invert these.
			return getX / cellSize - 4f;
		}

		public float getRealY (float getY)
		{
			return 16f - getY / cellSize;
		}

		public float getNormalX (float getX)
		{
			return (getX + 4f) * cellSize;
		}

		public float getNormalY (float getY)
		{
			return (16f - getY) * cellSize;
		}
	}
}
