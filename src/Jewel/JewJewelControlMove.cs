/*
 * Runs one match-three board. gJewel[row][col] holds an id into rootjewel_MCA, and gRock and
 * gJelly are overlay grids of JewRock cells at the same 1-based positions. StartGame sizes the
 * grids, lays out the mission, deals the jewels and enters SETUP. Update then calls gameLoop each
 * frame, which branches on gMode. A click leads through swap and SWAPPING to evaluateSwap or
 * evaluateSpecialMatch, which fill gMatch. SHRINKING scales those jewels away, SLIDING drops
 * survivors and recycled jewels, and CHECKMORE repeats the cycle until no run remains. Scores and
 * effects leave through JewGameData and varWarrior.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Jewel {
public class JewJewelControlMove : MonoBehaviour {
	/// <summary>
	/// Mode values that gMode is compared against. They are plain fields that get their values in
	/// init, so all of them are 0 until StartGame has run init.
	/// </summary>
	private int NORMAL;
	private int SHRINKING;
	private int SLIDING;
	private int SWAPPING;
	private int UNSWAPPING;
	private int HINT;
	private int CHECKMORE;
	private int GAMEOVER;
	private int SETUP;

	/// <summary>
	/// Mode for the black-hole animation. It is entered only through startBlackHole, after which
	/// gameLoop pulls every jewel toward targetBlackHole.
	/// </summary>
	private int BLACKHOLE;

	/// <summary>
	/// Board size. init reads it from JewGameData.stats, but setUpRock sets both values to 9 before
	/// setUp allocates the jewel grid, so every grid is built 9 by 9.
	/// </summary>
	private int gNumRows;
	private int gNumCols;
	/// <summary>
	/// Cell size in board units. A cell's centre is at ((col - 0.5) * width, (row - 0.5) * height),
	/// so with height 40 row 1 sits at y 20 and row 3 at y 100; y grows with the row number.
	/// </summary>
	private int gJewelWidth;
	private int gJewelHeight;
	/// <summary>
	/// Number of ordinary jewel types. Random types are drawn as Ceil(Random.value * gNumTypes),
	/// which gives 1 to gNumTypes. setUpRock sets it to 5 or 6 in most mission branches.
	/// </summary>
	private int gNumTypes;
	
	/// <summary>
	/// In milliseconds, like every value from getTimer. The hint marker stays up this long in HINT
	/// mode.
	/// </summary>
	private float gHintTime;
	private float gHintTimer;
	
	/// <summary>
	/// Types offered when setUp must replace a jewel that would complete a run. Each mission branch
	/// in setUpRock that sets gNumTypes replaces this list with the same range.
	/// </summary>
	private int[] gTypesArray;

	/// <summary>
	/// Chooses between fight mode, where results are shot through varWarrior, and move mode, where
	/// scores go to the gameplay menu and each successful swap uses one move.
	/// </summary>
	public bool isFighting;
	/// <summary>
	/// Set by setUpRock for the egg missions. It turns on egg placement in setUp, setUpJewel,
	/// startSlidingNew and checkMoreMatches.
	/// </summary>
	private bool isDevilEgg;
	public int gMode;
	/// <summary>
	/// Set to true while checkMoreMatches is clearing blank cells, and back to false once the board
	/// has settled.
	/// </summary>
	public bool gRemoveBlank;
	/// <summary>
	/// Every jewel component on the board, indexed by id from 1 to rows*cols; slot 0 is unused.
	/// Jewels are never destroyed: matched ones are retyped and dropped back in from above.
	/// </summary>
	private JewJewel[] rootjewel_MCA;
	/// <summary>
	/// gJewel[row][col] is the id of the jewel now in that cell. swap and doneSliding keep it in
	/// step with each jewel's pRow and pCol. Row 0 is left null, and column 0 of each row holds 0.
	/// </summary>
	private int[][] gJewel;
	private float currTime;
	private float startGameTime;
	private float gGameBeginTime;
	private float gEndGameTime;
	private float gGameTimer;
	private float gLastTickTime;
	/// <summary>
	/// Total distance of the current swap animation in board units, and the distance covered so
	/// far.
	/// </summary>
	private float gSwapSteps;
	private float gSwapStep;
	/// <summary>
	/// The first jewel the player picked and the one it is swapped with. Both are set back to null
	/// once a swap resolves.
	/// </summary>
	private JewJewel gSelected;
	private JewJewel gSwapped;
	/// <summary>
	/// Time of the last match. In NORMAL mode a hint is shown once 5000 ms pass without one.
	/// </summary>
	private float gLastMatchTime;
	private bool gCanCheckMoreMatches;
	/// <summary>
	/// Scale percentage used by SHRINKING. The value -1000 marks that the matched jewels were
	/// already hidden at once: startShrinking turns any negative value into 0, so shrinking ends on
	/// the next frame.
	/// </summary>
	private int gSize;
	/// <summary>
	/// How many jewels have finished sliding, and how many must finish before CHECKMORE starts.
	/// </summary>
	private int gNumDoneSliding;
	private int gNumSliding;
	/// <summary>
	/// Fall speed factor. SLIDING adds 2 to it every frame, so falls speed up.
	/// </summary>
	private int gSlideSpeed;
	/// <summary>
	/// Counters for the opening drop in SETUP. SETUP ends when gNumLanded reaches rows*cols.
	/// </summary>
	private int gNumLanded;
	private int gPlayLandSound;
	private int gNumLandSoundsPlayed;
	/// <summary>
	/// For each column, the deepest cleared row minus one. The value -1 means nothing was cleared
	/// in that column.
	/// </summary>
	private int[] gBlockBottom;
	/// <summary>
	/// For each column, the highest row that has landed in SETUP so far. The value gNumRows + 1
	/// means nothing has landed yet.
	/// </summary>
	private int[] gLanded;
	/// <summary>
	/// For each column, the matched jewels being recycled there. A jewel's position in its list is
	/// stored as pTempRow and fixes where it waits above the board.
	/// </summary>
	private List<JewJewel>[] gNewJewel;
	/// <summary>
	/// The pair of jewels returned by checkHasSwaps for the current hint.
	/// </summary>
	private JewJewel[] gHint;
	private int nextBonus;
	
	/// <summary>
	/// Types still to be dropped in as eggs; setUpRock fills it with values from 11 up. Types of 10
	/// or more never match, because hasType rejects them.
	/// </summary>
	private List<int> eggArray = new List<int>();

	/// <summary>
	/// Jewel used only to show the pending devil effect; putDevilFruit writes its special.
	/// </summary>
	public JewJewel varDevilFruit;

	public GameObject objJewel;
	public GameObject objPoint;
	public Transform transHintJewel;
	public Transform thisTransform;
	
	public JewCharacter varWarrior;

	/// <summary>
	/// Speed multiplier applied to the swap, shrink and slide animations.
	/// </summary>
	private float ratioSpeed = 1.2f;

	public AudioClip soundMatch;
	public AudioClip soundNoMatch;
	public AudioClip soundTick;
	public AudioClip soundStartTick;
	public AudioClip soundClick;
	public AudioClip soundHint;
	public AudioClip soundGameOver;
	public AudioClip soundBeginSound;
	/// <summary>
	/// Score from the runs after the first one of a swap. startCombo reports it when the board
	/// settles.
	/// </summary>
	private int gScoreThisSwap;
	/// <summary>
	/// Number of runs scored since the current swap began, counted across cascades. It also raises
	/// the points of each later run.
	/// </summary>
	private int gBonus;
	private int bonusAmount;
	private int score;
	private int rootgame_stats_score;
	/// <summary>
	/// Best-of statistics that updateGameStats copies to JewGameData.
	/// </summary>
	private int gHighestScoringSwap;
	private int gMostMatchesPerSwap;
	private int gLongestChain;
	private bool gDebug;
	private bool gDebug1;
	/// <summary>
	/// Jewels to be cleared in the current step. evaluateSwap, evaluateSpecialMatch,
	/// checkMoreMatches and checkBlankJewel each start it afresh, and pushSpecialJewel and
	/// smashRock add to it. The slide code then reuses its jewels as the new ones.
	/// </summary>
	private List<JewJewel> gMatch = new List<JewJewel>();
	/// <summary>
	/// Surviving jewels that must fall to fill cleared cells below them.
	/// </summary>
	private List<JewJewel> gBlock = new List<JewJewel>();
	/// <summary>
	/// Pause set from outside through setGamePause. While it holds, Update does not run gameLoop.
	/// </summary>
	private bool isPause;
	private float intervalTime;
	private float startTimePause;
	/// <summary>
	/// Set when a player swap produced a match, so that checkMoreMatches runs checkFlyJewel once
	/// when the cascade ends.
	/// </summary>
	private bool isSwap;
	/// <summary>
	/// Type that began the previous swap's first run. When two swaps in a row begin with the same
	/// type, that type becomes typeDevilJewel, which insertDevilJewel later turns into an effect.
	/// </summary>
	private int lastSwapedJewel;
	
	private int typeDevilJewel;
	
	/// <summary>
	/// Special waiting to be given to the next recycled jewel. setJewelSpecialThisSwap sets it, and
	/// setJewelSpecial uses it and clears it.
	/// </summary>
	private int hasSpecialThisSwap;
	
	public bool isControlByGamePad;

	/// <summary>
	/// Overlay layers with the same id layout as the jewel grid, one JewRock per cell in each
	/// layer, looked up through rockAt and jellyAt. Unlike jewels, these cells never move.
	/// </summary>
	private JewRock[] rootRock_MCA;
	private int[][] gRock;
	private JewRock[] rootJelly_MCA;
	private int[][] gJelly;
	/// <summary>
	/// Set in StartGame from the board's x position. When it is false, the rock and jelly objects
	/// are hidden and the rock, smash, evolution and fly steps return at once.
	/// </summary>
	private bool isRock = true;
	
	/// <summary>
	/// Set by setupSpecial. The first flag lets recycled jewels gain special 8 at random; the
	/// second keeps adding special 9 jewels on the bottom row.
	/// </summary>
	private bool isInsertSpecialJewelDevil;
	private bool isInsertSpecialJewelFly;
	
	/// <summary>
	/// Egg jewels now on the board, in the order they were placed.
	/// </summary>
	private List<JewJewel> remainEggArray = new List<JewJewel>();
	
	/// <summary>
	/// Type of the jewel behind the latest points popup; startCombo passes it on.
	/// </summary>
	private int lastTypeJewel;
	
	/// <summary>
	/// World position that jewels spiral toward in BLACKHOLE mode.
	/// </summary>
	private Vector3 targetBlackHole;
	
	/// <summary>
	/// The order of calls matters. init reads the stats and setupVars resets scores and timers.
	/// isRock is decided before setUpRock so that setUpRock can hide the overlay objects. setUpRock
	/// runs before setUp because it fixes the 9-by-9 size, the type list and the egg flag that
	/// setUp uses. setupSpecial then marks jewels, and checkRock copies the overlay state onto
	/// them.
	/// </summary>
	public void StartGame () {
		thisTransform = transform;

		init();
		setupVars();
		// Only the board placed at positive x gets the rock and jelly overlays and the mission
		// specials.
		if(thisTransform.position.x>0){
			isRock=true;
		}
		else{
			isRock=false;
		}

		setUpRock();
		
		setUp();
		if(isRock){
			setupSpecial();
		}
		
		checkRock();
	}
	
	/// <summary>
	/// Sets the mode values and reads the board size, cell size and type count from
	/// JewGameData.stats.
	/// </summary>
	void init(){
		NORMAL = 1;
		SHRINKING = 2;
		SLIDING = 3;
		SWAPPING = 4;
		UNSWAPPING = 5;
		HINT = 6;
		CHECKMORE = 7;
		GAMEOVER = 8;
		SETUP = 9;
		
		BLACKHOLE = 10;
		
		gDebug = false;
		gDebug1 = false;
		
		gNumRows = (int)JewGameData.stats["gNumRows"];
		gNumCols = (int)JewGameData.stats["gNumCols"];
		gJewelWidth = (int)JewGameData.stats["gJewelWidth"];
		gJewelHeight = (int)JewGameData.stats["gJewelHeight"];
		gNumTypes = (int)JewGameData.stats["gNumTypes"];
		
		gHintTime = 4000;
		
		gTypesArray = new int[]{1, 2, 3, 4, 5, 6, 7};
	}
	
	/// <summary>
	/// Scores and timers, all in milliseconds from getTimer. gEndGameTime is 300000 ms (five
	/// minutes) after this call, and checkGameOver compares against it.
	/// </summary>
	void setupVars () {
		score = 0;
		rootgame_stats_score = 0;
		gMostMatchesPerSwap = 0;
		gHighestScoringSwap = 0;
		gLongestChain = 0;
		nextBonus = 1000;
		gGameBeginTime = getTimer();
		gEndGameTime = getTimer() + 300000;
		gGameTimer = getTimer();
		gLastMatchTime = getTimer();
		
		gMode = NORMAL;
	}
	
	/// <summary>
	/// Creates one jewel object per cell and deals a board with no ready-made run of three. The
	/// whole deal is repeated until checkHasSwaps finds at least one move. Every jewel is then
	/// lifted above the board and gMode becomes SETUP, so gameLoop drops them in.
	/// </summary>
	void setUp () {
		rootjewel_MCA = new JewJewel[gNumRows * gNumCols + 1];
		
		gJewel = new int[gNumRows + 1][];
		
		int i;
		int j;
		int k;
		int[] tempArray;
		JewJewel jewel;
		int tItem;
		JewJewel tempJewel_MC;
		
		bool isGoing1 = true;
		
		while (isGoing1) {
			
			// Ids restart at 1 on each deal and run in row order, so the cell at row r and column
			// c gets id (r - 1) * gNumCols + c. With 9 columns, row 2 column 3 gets id 12.
			tItem = 1;
			i = 1;
			while (i <= gNumRows) {
				gJewel[i] = new int[gNumCols + 1];
				j = 1;
				while (j <= gNumCols) {
					int n = tItem;
					
					GameObject jewel_mC = Instantiate(objJewel, Vector3.zero, thisTransform.rotation) as GameObject;
					JewJewel rootJewel = jewel_mC.GetComponent<JewJewel>();
					
					rootjewel_MCA[n] = rootJewel;
					tempArray = gJewel[i];
					tempArray[j] = tItem;
					
					rootJewel.pRow = i;
					rootJewel.pCol = j;
					rootJewel.pID = tItem;
					rootJewel.orginPosition = thisTransform.position;
					// Each jewel first gets its final position; the loop near the end of this
					// method moves it above the board.
					rootJewel.setX((j - 0.5f) * gJewelWidth);
					rootJewel.setY((i - 0.5f) * gJewelHeight);
					rootJewel.pFrameTimer = -1;
					
					int t;
					int s;
					
					int type = 0;
					// init sets both debug flags to false, so the random draw in the last branch
					// is what runs. The other two branches lay fixed patterns of types 1 to 3.
					if(gDebug){
						t = (int)Mathf.Ceil(j/2);
						s = (int)Mathf.Ceil(i/2);
						if(odd(t + s)){
							type = 1;
                        }
                        else{
							type = 2;
						}
					}
					else if(gDebug1){
						t = (int)Mathf.Ceil(j/2);
						s = (int)Mathf.Ceil(i/2);
						
						float mod = (t + s)/3 - Mathf.Floor((t + s) / 3);
						float wow = mod * 3;
						
						if(wow == 0){
							type = 1;
                        }
                        else if(wow == 1){
							type = 2;
                        }
                        else if(wow == 2){
							type = 3;
						}
					}
					else{
						// Gives a type from 1 to gNumTypes.
						type = (int)Mathf.Ceil(Random.value * gNumTypes);
					}
					
					rootJewel.setTypeJewel(type);
					rootJewel.setSpecialJewel(0);
					
					// Looks at the two cells to the left. isGoing stays true only if both exist
					// and have this type, which means this jewel would complete a horizontal run
					// of three.
					bool isGoing = true;
					k = 1;
					int l = 0;
					int m = 0;
					while (k <= 2) {
						l = i;
						m = j - k;
						if(m < 1){
							isGoing = false;
							break;
						}
						else{
							tempArray = gJewel[l];
							n = tempArray[m];
							tempJewel_MC = rootjewel_MCA[n];
							if(tempJewel_MC.typeJewel != type){
								isGoing = false;
								break;
							}
						}
						
						k++;
					}
					
					// With no horizontal run, the same test runs on the two cells above to catch a
					// vertical run.
					if(isGoing == false){
						isGoing = true;
						k = 1;
						while (k <= 2) {
							l = i - k;
							m = j;
							if(l < 1){
								isGoing = false;
								break;
							}
							else{
								tempArray = gJewel[l];
								n = tempArray[m];
								tempJewel_MC = rootjewel_MCA[n];
								if(tempJewel_MC.typeJewel != type){
									isGoing = false;
									break;
								}
							}
							
							k++;
						}
					}
					
					// A run would form, so a new type is drawn from gTypesArray minus the left
					// neighbour's type and the upper neighbour's type. With types 1 to 6, a left
					// neighbour of 3 and an upper one of 5, the draw is from {1, 2, 4, 6}, so no
					// run of three can pass through this cell.
					if(isGoing == true){
						int index = 0;
						int[] previewTypesArray = Slice(gTypesArray, 0);
						
						l = i;
						m = j - 1;
						if(m > 0){
							tempArray = gJewel[l];
							n = tempArray[m];
							tempJewel_MC = rootjewel_MCA[n];
							type = tempJewel_MC.typeJewel;
							index = getOne(previewTypesArray, type);
							
							previewTypesArray = Splice(previewTypesArray, index, 1);
						}
						
						l = i - 1;
						m = j;
						if(l > 0){
							tempArray = gJewel[l];
							n = tempArray[m];
							
							tempJewel_MC = rootjewel_MCA[n];
							type = tempJewel_MC.typeJewel;
							index = getOne(previewTypesArray, type);
							// The upper neighbour may have the same type as the left one, which
							// was already removed, so a missing index is allowed here.
							if(index != -1){
								previewTypesArray = Splice(previewTypesArray, index, 1);
							}
						}
						
						if(gDebug || gDebug1){
							index = 1;
						}
						else{
							// Random index into the remaining candidates.
							index = (int)Mathf.Floor(Random.value * previewTypesArray.Length);
						}
						
						n = tItem;
						jewel = rootjewel_MCA[n];
						jewel.setTypeJewel(previewTypesArray[index]);
						jewel.setSpecialJewel(0);
					}
					
					tItem++;
					j++;
				}
				
				i++;
			}
			
			// A deal that leaves no legal move is thrown away and dealt again.
			JewJewel[] testArray = checkHasSwaps();
			if (testArray.Length > 0) {
				isGoing1 = false;
			}
		}
		
		// Eggs that were on the board before a re-deal are placed again on random cells.
		if(isDevilEgg){
			refreshEggMoveDown();
		}
		
		// Lifts each column above the board. Row gNumRows starts half a cell above the top edge
		// (negative y), and each lower-numbered row starts one cell plus 2 to 52 units of random
		// spacing above the row below it. In SETUP the columns therefore fall in with uneven gaps.
		i = gNumRows;
		while (i >= 1) {
			j = 1;
			while (j <= gNumCols) {
				JewJewel jewelTarget = jewelAt(i, j);
				if(i == gNumRows){
					jewelTarget.setY(-0.5f * gJewelHeight - Random.value * 50 - 2);
				}
				else{
					JewJewel jewelTop = jewelAt(i + 1, j);
					jewelTarget.setY(jewelTop.getY() - gJewelHeight - Random.value * 50 - 2);
				}
				
				j++;
			}
			
			i--;
        }

        gPlayLandSound = 0;
		gNumLandSoundsPlayed = 0;
		gNumLanded = 0;
		// gLanded starts at gNumRows + 1 in every column, meaning nothing has landed, so SETUP
		// begins moving from the bottom row.
		gLanded = new int[gNumCols + 1];
		j = 1;
		while (gNumCols >= j) {
			gLanded[j] = gNumRows + 1;
			j++;
		}
		gSelected = null;
		// Taps are refused until SETUP has landed every jewel and switched to NORMAL.
		gMode = SETUP;
		startGameTime = 0;
		updateGameStats();
		
		PlayAudioClip(soundBeginSound, Vector3.zero, 1);
	}
	
	/// <summary>
	/// Re-deals the board using the jewel objects already in rootjewel_MCA instead of creating new
	/// ones, and keeps each jewel's special. The other steps match setUp. refreshJewel calls it
	/// when no legal move is left, and it ends in SETUP so the new board drops in.
	/// </summary>
	void setUpJewel () {
		
		gJewel = new int[gNumRows + 1][];
		
		int i;
		int j;
		int k;
		int[] tempArray;
		JewJewel jewel;
		int tItem;
		JewJewel tempJewel_MC;
		
		bool isGoing1 = true;
		
		while (isGoing1) {
			
			tItem = 1;
			i = 1;
			while (i <= gNumRows) {
				gJewel[i] = new int[gNumCols + 1];
				j = 1;
				while (j <= gNumCols) {
					int n;
					int key;
					
					// Same id scheme as setUp, so the existing object for each id is reused in its
					// own row-major cell.
					key = tItem;
					JewJewel rootJewel = rootjewel_MCA[key];
					
					tempArray = gJewel[i];
					tempArray[j] = tItem;
					
					rootJewel.pRow = i;
					rootJewel.pCol = j;
					rootJewel.pID = tItem;
					rootJewel.orginPosition = thisTransform.position;
					rootJewel.setX((j - 0.5f) * gJewelWidth);
					rootJewel.setY((i - 0.5f) * gJewelHeight);
					rootJewel.pFrameTimer = -1;
					
					int t;
					int s;
					
					int type = 0;
					if(gDebug){
						t = (int)Mathf.Ceil(j/2);
						s = (int)Mathf.Ceil(i/2);
						if(odd(t + s)){
							type = 1;
						}
						else{
							type = 2;
						}
					}
					else if(gDebug1){
						t = (int)Mathf.Ceil(j/2);
						s = (int)Mathf.Ceil(i/2);
						float mod = (t + s)/3 - Mathf.Floor((t + s) / 3);
						float wow = mod * 3;
						
						if(wow == 0){
							type = 1;
						}
						else if(wow == 1){
							type = 2;
						}
						else if(wow == 2){
							type = 3;
						}
					}
					else{
						type = (int)Mathf.Ceil(Random.value * gNumTypes);
					}
					
					rootJewel.setTypeJewel(type);
					// Re-applies the jewel's current special after its type has changed.
					rootJewel.setSpecialJewel(rootJewel.specialJewel);
					
					bool isGoing = true;
					k = 1;
					int l = 0;
					int m = 0;
					while (k <= 2) {
						l = i;
						m = j - k;
						if(m < 1){
							isGoing = false;
							break;
						}
						else{
							tempArray = gJewel[l];
							n = tempArray[m];
							tempJewel_MC = rootjewel_MCA[n];
							if(tempJewel_MC.typeJewel != type){
								isGoing = false;
								break;
							}
						}
						
						k++;
					}
					
					if(isGoing == false){
						isGoing = true;
						k = 1;
						while (k <= 2) {
							l = i - k;
							m = j;
							if(l < 1){
								isGoing = false;
								break;
							}
							else{
								tempArray = gJewel[l];
								n = tempArray[m];
								tempJewel_MC = rootjewel_MCA[n];
								if(tempJewel_MC.typeJewel != type){
									isGoing = false;
									break;
								}
							}
							
							k++;
						}
					}
					
					if(isGoing == true){
						int index = 0;
						int[] previewTypesArray = Slice(gTypesArray, 0);
						
						l = i;
						m = j - 1;
						if(m > 0){
							tempArray = gJewel[l];
							n = tempArray[m];
							tempJewel_MC = rootjewel_MCA[n];
							type = tempJewel_MC.typeJewel;
							index = getOne(previewTypesArray, type);
							
							previewTypesArray = Splice(previewTypesArray, index, 1);
						}
						
						l = i - 1;
						m = j;
						if(l > 0){
							tempArray = gJewel[l];
							n = tempArray[m];
							tempJewel_MC = rootjewel_MCA[n];
							type = tempJewel_MC.typeJewel;
							index = getOne(previewTypesArray, type);
							if(index != -1){
								previewTypesArray = Splice(previewTypesArray, index, 1);
							}
						}
						
						if(gDebug || gDebug1){
							index = 1;
						}
						else{
							index = (int)Mathf.Floor(Random.value * previewTypesArray.Length);
						}
						
						key = tItem;
						jewel = rootjewel_MCA[key];
						jewel.setTypeJewel(previewTypesArray[index]);
						jewel.setSpecialJewel(jewel.specialJewel);
					}
					
					tItem++;
					j++;
				}
				
				i++;
			}
			
			JewJewel[] testArray = checkHasSwaps();
			if (testArray.Length > 0) {
				isGoing1 = false;
			}
		}
		
		if(isDevilEgg){
			refreshEggMoveDown();
		}
		
		i = gNumRows;
		while (i >= 1) {
			j = 1;
			while (j <= gNumCols) {
				JewJewel jewelTarget = jewelAt(i, j);
				if(i == gNumRows){
					jewelTarget.setY(-0.5f * gJewelHeight - Random.value * 50 - 2);
				}
				else{
					JewJewel jewelTop = jewelAt(i + 1, j);
					jewelTarget.setY(jewelTop.getY() - gJewelHeight - Random.value * 50 - 2);
				}
				
				j++;
			}
			
			i--;
        }


        gPlayLandSound = 0;
		gNumLandSoundsPlayed = 0;
		gNumLanded = 0;
		gLanded = new int[gNumCols + 1];
		j = 1;
		while (gNumCols >= j) {
			gLanded[j] = gNumRows + 1;
			j++;
		}
		gSelected = null;
		gMode = SETUP;
		startGameTime = 0;
		updateGameStats();
		
		PlayAudioClip(soundBeginSound, Vector3.zero, 1);
	}
	
	/// <summary>
	/// Stops gameLoop for getIntervalTime seconds, measured with Time.time from this call. Update
	/// clears the pause once that time has passed.
	/// </summary>
	public void setGamePause(bool getIsPause, float getIntervalTime) {
		isPause = getIsPause;
		intervalTime = getIntervalTime;
		startTimePause = Time.time;
	}
	
	/// <summary>
	/// While paused, only the pause timer is checked; otherwise one step of gameLoop runs.
	/// </summary>
	void Update () {
		if(isPause){
			if((Time.time - startTimePause) > intervalTime){
				isPause = false;
			}
		}
		else{
			gameLoop();
		}
	}
	
	/// <summary>
	/// Runs one frame of the current mode. Only one branch runs per frame, and most branches end by
	/// changing gMode, which moves the board through its cycle.
	/// </summary>
	void gameLoop () {
		if (gMode == NORMAL) {
			float currTime_temp = getTimer();
			// Every 5000 ms spent in NORMAL mode costs one point; updateScore keeps the score at 0
			// or above.
			if ((gGameTimer + 5000) < currTime_temp) {
				updateScore(-1);
				gGameTimer = currTime_temp;
			}
			// After 5000 ms with no match a hint is shown. showHint resets gLastMatchTime, so the
			// next hint comes 5000 ms later.
			if ((gLastMatchTime + 5000) < currTime_temp) {
				showHint();
			}
		} else if (gMode == CHECKMORE) {
			checkMoreMatches();
		} else if (gMode == SWAPPING || gMode == UNSWAPPING) {
			// Moves both jewels toward each other's cell. Each frame covers pSwapStep * deltaTime
			// * 6 (5 times ratioSpeed 1.2), so a swap takes about 1/6 s. With 40-unit cells at 60
			// frames per second, a frame moves 4 units and about ten frames cover the 40. The step
			// that would reach gSwapSteps snaps both jewels to targetSwap instead.
			if (gSwapSteps > gSwapStep) {
				float xdiff = gSelected.pSwapStep.x * Time.deltaTime * 5 * ratioSpeed;
				float ydiff = gSelected.pSwapStep.y * Time.deltaTime * 5 * ratioSpeed;
				gSwapStep += Mathf.Abs(xdiff) + Mathf.Abs(ydiff);
				if (gSwapSteps > gSwapStep) {
					gSelected.setX(gSelected.getX() + xdiff);
					gSelected.setY(gSelected.getY() + ydiff);
					gSwapped.setX(gSwapped.getX() - xdiff);
					gSwapped.setY(gSwapped.getY() - ydiff);
				} else {
					gSelected.setX(gSelected.targetSwap.x);
					gSelected.setY(gSelected.targetSwap.y);
					gSwapped.setX(gSwapped.targetSwap.x);
					gSwapped.setY(gSwapped.targetSwap.y);
				}
			} else if (gMode == SWAPPING) {
				
				if(gSelected.specialJewel == JewGameData.enumSpecialJewelChaos && gSwapped.specialJewel == JewGameData.enumSpecialJewelChaos){
					evaluateSpecialMatch(JewGameData.enumSpecialJewelBigBang, gSwapped);
				}
				else if(gSelected.specialJewel == JewGameData.enumSpecialJewelChaos){
					evaluateSpecialMatch(JewGameData.enumSpecialJewelChaos, gSwapped);
				}
				else if(gSelected.specialJewel == JewGameData.enumSpecialJewelBomb && gSwapped.specialJewel == JewGameData.enumSpecialJewelBomb){
					evaluateSpecialMatch(JewGameData.enumSpecialJewelBlackHole, gSelected);
				}
				else if(gSelected.specialJewel == JewGameData.enumSpecialJewelBomb && (
					gSwapped.specialJewel == JewGameData.enumSpecialJewelThunderH
					|| gSwapped.specialJewel == JewGameData.enumSpecialJewelThunderV
				)){
					evaluateSpecialMatch(JewGameData.enumSpecialJewelBlackHoleThunder, gSelected);
				}
				else if((gSelected.specialJewel == JewGameData.enumSpecialJewelThunderH
					|| gSelected.specialJewel == JewGameData.enumSpecialJewelThunderV
				) && (
					gSwapped.specialJewel == JewGameData.enumSpecialJewelThunderH
					|| gSwapped.specialJewel == JewGameData.enumSpecialJewelThunderV
				)){
					evaluateSpecialMatch(JewGameData.enumSpecialJewelThunder, gSelected);
				}
				else{
					// In fight mode, while the warrior's effectMagicAngry is set, any other swap
					// is treated as a bomb on the selected jewel instead of a match check.
					if(isFighting && varWarrior.effectMagicAngry){
						evaluateSpecialMatch(JewGameData.enumSpecialJewelBomb, gSelected);
					}
					else{
						evaluateSwap();	
					}
				}
			} else {
				gMode = NORMAL;
				gSwapped = null;
				gSelected = null;
			}
		} else if (gMode == SHRINKING) {
			gSize = (int)(gSize - Time.deltaTime * 400 * ratioSpeed);
			if (gSize > 0) {
				int j = 0;
				while (j < gMatch.Count) {
					JewJewel jewel = gMatch[j];
					jewel.setScaleX(gSize);
					jewel.setScaleY(gSize);
					j++;
				}
			} else {
				gSize = 0;
				startSlidingNew();
			}
		} else if (gMode == SLIDING) {
			int i = 0;
			while (i < gBlock.Count) {
				slide(gBlock[i]);
				i++;
			}
			i = 0;
			while (i < gMatch.Count) {
				slide(gMatch[i]);
				i++;
			}
			gSlideSpeed = gSlideSpeed + 2;
		} else if (gMode == HINT) {
			float currTime = getTimer();
			if (currTime > gHintTimer + gHintTime) {
				if (transHintJewel != null)
					transHintJewel.position = new Vector3(0, -8, 0);
				gMode = NORMAL;
			}
        } else if (gMode == SETUP) {
			float currTime = getTimer();
			if (gPlayLandSound == 0) {
				PlayAudioClip(soundStartTick, Vector3.zero, 1);
				gPlayLandSound = 1;
			}

			int j = 1;
			while (gNumCols >= j) {
				int land = gLanded[j];
				int bottom = land - 1;
				int i = bottom;
				while (i >= 1) {
					JewJewel jewel = jewelAt(i, j);
					float jY = jewel.getY();
					if (jewel.pFrameTimer == -1) {
						jewel.pFrameTimer = currTime;
					} else {
						jY = jY + (currTime - jewel.pFrameTimer) * 20 / 33;
						jewel.pFrameTimer = currTime;
						float sY = (jewel.pRow - 0.5f) * gJewelHeight;
						if (jY >= sY) {
							jewel.setY(sY);
							// The landed row becomes the column's mark, so later frames skip this
							// jewel and every row below it.
							gLanded[j] = i;
							gNumLanded++;
							
							this.currTime = getTimer();
						} else {
							jewel.setY(jY);
						}
					}
					
					i--;
				}
				
				j++;
			}
			// SETUP ends when the number of landings reaches rows*cols, which is 81 on the 9-by-9
			// board.
			if (gNumLanded >= gNumCols * gNumRows) {
				gMode = NORMAL;
			}
		} else if (gMode == BLACKHOLE) {
			for (int i = 1; i <= gNumRows; i++) {
				for (int j = 1; j <= gNumCols; j++) {
					JewJewel obj = jewelAt(i, j);
					
					slideBlackHole(obj);
				}
			}
			
		}
	}
	
	/// <summary>
	/// Exchanges two jewels in the grid at once, then sets up the animation. pRow, pCol and gJewel
	/// already show the swapped state while the jewels are still moving, and evaluateSwap reads
	/// that state. With the selected jewel at (3,4), the other at (3,5) and 40-unit cells,
	/// pSwapStep is (40,0) and (-40,0) and gSwapSteps is 40. Calling it again on the same pair puts
	/// both jewels back.
	/// </summary>
	void swap (JewJewel vJewel1, JewJewel vJewel2, bool vStarting) {
		int[] temp;
		
		int r1 = vJewel1.pRow;
		int c1 = vJewel1.pCol;
		int r2 = vJewel2.pRow;
		int c2 = vJewel2.pCol;
		
		vJewel1.pRow = r2;
		vJewel1.pCol = c2;
		vJewel2.pRow = r1;
		vJewel2.pCol = c1;
		
		temp = gJewel[r1];
		temp[c1] = vJewel2.pID;
		
		temp = gJewel[r2];
		temp[c2] = vJewel1.pID;
		
		vJewel1.pSwapStep = new Vector2((c2 - c1) * gJewelWidth, (r2 - r1) * gJewelHeight);
		vJewel2.pSwapStep = new Vector2((c1 - c2) * gJewelWidth, (r1 - r2) * gJewelHeight);
		
		vJewel1.targetSwap = new Vector2((vJewel1).getX() + vJewel1.pSwapStep.x, vJewel1.getY() + vJewel1.pSwapStep.y);
		vJewel2.targetSwap = new Vector2((vJewel2).getX() + vJewel2.pSwapStep.x, vJewel2.getY() + vJewel2.pSwapStep.y);
		
		// A player swap starts at 1 and ends with evaluateSwap; an undo starts at 0 and ends back
		// in NORMAL.
		if (vStarting) {
			gMode = SWAPPING;
			gSwapStep = 1;
		} else {
			gMode = UNSWAPPING;
			gSwapStep = 0;
		}
		
		gSwapSteps = Mathf.Abs((c2 - c1) * gJewelWidth) + Mathf.Abs((r2 - r1) * gJewelHeight);
	}
	
	/// <summary>
	/// Checks the swapped pair for runs and turns them into gMatch entries, points and, where the
	/// rules allow, a new special jewel. With no run, it starts the undo swap. The bounding box of
	/// the two cells limits checkMatch to runs that pass through them.
	/// </summary>
	void evaluateSwap () {
		
		List<JewJewel> array;
		JewJewel jewel_mC;
		
		int rowMin = gSelected.pRow;
		int rowMax = gSwapped.pRow;
		int temp;
		int i;
		int j;
		int k;
		int row;
		int col;
		JewJewel firstMatch_mC = null;
		
		
		if (rowMax < rowMin) {
			temp = rowMin;
			rowMin = rowMax;
			rowMax = temp;
		}
		
		int colMin = gSelected.pCol;
		int colMax = gSwapped.pCol;
		
		if (colMax < colMin) {
			temp = colMin;
			colMin = colMax;
			colMax = temp;
		}
		
		List<List<JewJewel>> matchArray = checkMatch(rowMin, colMin, rowMax, colMax);
		gScoreThisSwap = 0;
		gBonus = 0;
		gMatch = new List<JewJewel>();
		
		// Devil rule. The type of the first run's first jewel is remembered. When it equals the
		// previous swap's type, that type becomes the pending devil effect, and the display jewel
		// shows the current type.
		if(JewGameData.isDevilJewel){
			if(matchArray.Count > 0){
				array = matchArray[0];
				JewJewel targetObj = array[0];
				if(lastSwapedJewel > 0 && lastSwapedJewel == targetObj.typeJewel){
					typeDevilJewel = lastSwapedJewel;
				}
				lastSwapedJewel = targetObj.typeJewel;
				
				putDevilFruit(targetObj.typeJewel);
			}
		}
		
		bool hasSpecialThisShot = false;
		
		// Each run adds its jewels to gMatch once. pushSpecialJewel then pulls in the area of any
		// special among them and returns the largest special hit, which decides the run's scoring
		// and popup.
		for (i = 0; i < matchArray.Count; i++) {
			array = matchArray[i];
			k = array.Count;
			gLongestChain = Mathf.Max(gLongestChain, k);
			int largestSpecialInMatch = 0;
			int specialPushed;
			for (j = 0; j < k; j++) {
				firstMatch_mC = array[j];
				if (getOne(gMatch, firstMatch_mC) == -1) {
					gMatch.Add(firstMatch_mC);
					firstMatch_mC.typeMatch = 1;
					specialPushed = pushSpecialJewel(firstMatch_mC);
					if (specialPushed > largestSpecialInMatch) {
						largestSpecialInMatch = specialPushed;
					}
				}
			}
			
			// gMatch.Count is the running total, not the run length. A first run of 3 scores (3 -
			// 2 + 0) * 100 = 100, and a second run of 3 more scores (6 - 2 + 1) * 100 = 500. Once
			// a run has set off a special, later runs without a special of their own score a flat
			// (5 + gBonus) * 100.
			int finalPoint;
			if(hasSpecialThisShot == true && largestSpecialInMatch == 0){
				finalPoint = (5 + gBonus) * 100;
			}
			else{
				finalPoint = (gMatch.Count - 2 + gBonus) * 100;
			}
			
			// The popup sits in the middle of the run. Runs are ordered left to right or top to
			// bottom, so an odd-length run uses its middle jewel. An even-length run averages the
			// two middle cells with integer division, so a run in columns 3 to 6 puts the popup at
			// column (4 + 5) / 2 = 4.
			if (odd(k)) {
				col = (int)Mathf.Floor(k / 2);
				jewel_mC = array[col];
				row = jewel_mC.pRow;
				col = jewel_mC.pCol;
			} else {
				col = k / 2 - 1;
				jewel_mC = array[col];
				int centerR1 = jewel_mC.pRow;
				int centerC1 = jewel_mC.pCol;
				col = k / 2;
				jewel_mC = array[col];
				int centerR2 = jewel_mC.pRow;
				int centerC2 = jewel_mC.pCol;
				row = (centerR1 + centerR2) / 2;
				col = (centerC1 + centerC2) / 2;
			}
			
			float clickX = (col - 0.5f) * gJewelWidth;
			float clickY = (row - 0.5f) * gJewelHeight;
			
			// After the loop above, firstMatch_mC is the run's last jewel; every jewel in a run
			// has the same type.
			startPoints(largestSpecialInMatch, firstMatch_mC.typeJewel, gMatch.Count, finalPoint, clickX, clickY, gBonus);
			gBonus++;
			
			if(largestSpecialInMatch > 0){
				hasSpecialThisShot = true;
			}
		}
		
		// Outside fight mode, a successful swap uses one move.
		if (gMatch.Count != 0) {
			if(!isFighting){
				JewGameData.varMenuGamePlayMove.useMoveGame(1);
			}
			
			// May turn one of the swapped jewels into a special and take it out of gMatch, so it
			// stays on the board.
			if(JewGameData.isRuleCreateSpecialJewel){
				setJewelSpecialSwappedJewel(matchArray);
			}
			
			// When a special fired, the matched jewels vanish at once and the -1000 marker makes
			// the shrink end immediately.
			if(hasSpecialThisShot){
				for (int t = 0; t < gMatch.Count; t++) {
					JewJewel obj = gMatch[t];
					obj.setScaleX(0);
					obj.setScaleY(0);
				}
				gSize = -1000;
			}
			
			gSelected = null;
			gSwapped = null;
			
			startShrinking();
			PlayAudioClip(soundMatch, Vector3.zero, 1);
			gLastMatchTime = getTimer();
			
			// Marks the cascade as started by the player, for checkMoreMatches.
			isSwap = true;
        } else {
			// No run was made, so the jewels swap back and UNSWAPPING animates it.
			swap(gSelected, gSwapped, false);
			PlayAudioClip(soundNoMatch, Vector3.zero, 1);
		}
	}
	
	/// <summary>
	/// Finds runs of three or more equal types that pass through the given box. In the first pass
	/// each cell extends along its row: only cells in the box's first column also extend leftward,
	/// and every cell extends rightward. The second pass does the same down the columns, and
	/// horizontal runs are returned before vertical ones. Because later cells extend only one way,
	/// one line can come back as shorter tails too. With AAAAA in columns 1 to 5 inside the box,
	/// runs 1–5, 2–5 and 3–5 are all returned, and callers skip jewels already in gMatch.
	/// </summary>
	List<List<JewJewel>> checkMatch (int vRowMin, int vColMin, int vRowMax, int vColMax) {
		List<JewJewel> array;

		int i;
		int j;
		int k;
		int t;
		int row;
		int col;
		int type;
		JewJewel jewel_mC;
		bool match;
		
		List<List<JewJewel>> returnArray = new List<List<JewJewel>>();
		i = vRowMin;
		while (vRowMax >= i) {
			j = vColMin;
			while (vColMax >= j) {
				array = new List<JewJewel>();
				type = typeAt(i, j);
				jewel_mC = jewelAt(i, j);
				// A start cell of type 10 or more extends nowhere, because hasType rejects those
				// types, so its list stays at one jewel and is dropped.
				array.Add(jewel_mC);
				row = i;
				col = j;
				if (j == vColMin) {
					while (true) {
						col--;
						if (hasType(row, col, type)) {
							jewel_mC = jewelAt(row, col);
							array.Insert(0, jewel_mC);
						} else {
							break;
						}
					}
				} else {
					match = false;
					k = 0;
					while (k < returnArray.Count) {
						if (getOne(returnArray[k], jewel_mC) != -1) {
							match = true;
							break;
						}
						k++;
					}
				}
				
				col = j;
				while (true) {
					col++;
					if (hasType(row, col, type)) {
						jewel_mC = jewelAt(row, col);
						array.Add(jewel_mC);
					} else {
						break;
					}
				}
				// Only three or more in a line count as a run.
				if (array.Count > 2) {
					returnArray.Add(array);
				}
				
				j++;
			}
			
			i++;
		}
		List<List<JewJewel>> returnHorz = new List<List<JewJewel>>();
		
		i = vRowMin;
		while (vRowMax >= i) {
			j = vColMin;
			while (vColMax >= j) {
				array = new List<JewJewel>();
				type = typeAt(i, j);
				jewel_mC = jewelAt(i, j);
				array.Add(jewel_mC);
				row = i;
				col = j;
				if (i == vRowMin) {
					while (true) {
						row--;
						if (hasType(row, col, type)) {
							jewel_mC = jewelAt(row, col);
							array.Insert(0, jewel_mC);
						} else {
							break;
						}
					}
				} else {
					match = false;
					k = 0;
					while (k < returnHorz.Count) {
						if (getOne(returnHorz[k], jewel_mC) != -1) {
							match = true;
							break;
						}
						k++;
					}
				}
				
				row = i;
				while (true) {
					row++;
					if (hasType(row, col, type)) {
						jewel_mC = jewelAt(row, col);
						array.Add(jewel_mC);
					} else {
						break;
					}
				}
				if (array.Count > 2) {
					returnHorz.Add(array);
				}
				
				j++;
			}
			
			i++;
        }

        List<List<JewJewel>> returnAll = new List<List<JewJewel>>();

        for (t=0; t < returnArray.Count; t++) {
			returnAll.Add(returnArray[t]);
        }
        
		for (t=0; t < returnHorz.Count; t++) {
			returnAll.Add(returnHorz[t]);
        }
        
        return returnAll;
	}
	
	/// <summary>
	/// A pair counts as a possible move only if both jewels allow moving.
	/// </summary>
	bool checkCanSwap(JewJewel getJewel1, JewJewel getJewel2){
		if(getJewel1.isCanMove && getJewel2.isCanMove){
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Looks for one swap that would complete a run and returns the first pair found, or an empty
	/// array. The pair is the jewel in the cell that needs filling, followed by the matching jewel
	/// beside it. For two equal types side by side, it checks the cell beyond each end for a
	/// matching neighbour. For a gap such as A _ A, it checks the gap's two neighbours across the
	/// line. The same is done vertically. With A at (4,2), (4,3) and (3,1), it returns the jewels
	/// at (4,1) and (3,1).
	/// </summary>
	JewJewel[] checkHasSwaps () {
		for (int i = 1; gNumRows >= i; i++) {
			for (int j = 1; gNumCols >= j; j++) {
				int type = typeAt(i, j);
				if (hasType(i, j + 1, type)) {
					
					int r = i;
					int c = j - 1;
					// onBoard also fails when the cell's jewel cannot match, so such cells are
					// never suggested.
					if(onBoard(r, c)){
						JewJewel jewel1 = jewelAt(r, c);
						if (hasType(r - 1, c, type)) {
							JewJewel jewel2 = jewelAt(r - 1, c);
							if(checkCanSwap(jewel1, jewel2)){
								return new JewJewel[]{jewel1, jewel2};
							}
						} else if (hasType(r, c - 1, type)) {
							JewJewel jewel2 = jewelAt(r, c - 1);
							if(checkCanSwap(jewel1, jewel2)){
								return new JewJewel[]{jewel1, jewel2};
							}
                        } else if (hasType(r + 1, c, type)) {
							JewJewel jewel2 = jewelAt(r + 1, c);
							if(checkCanSwap(jewel1, jewel2)){
								return new JewJewel[]{jewel1, jewel2};
							}
                        }
                    }
                    
					r = i;
					c = j + 2;
					if(onBoard(r, c)){
						JewJewel jewel1 = jewelAt(r, c);
						if (hasType(r - 1, c, type)) {
							JewJewel jewel2 = jewelAt(r - 1, c);
							if(checkCanSwap(jewel1, jewel2)){
								return new JewJewel[]{jewel1, jewel2};
							}
                        } else if (hasType(r, c + 1, type)) {
							JewJewel jewel2 = jewelAt(r, c + 1);
							if(checkCanSwap(jewel1, jewel2)){
								return new JewJewel[]{jewel1, jewel2};
							}
                        } else if (hasType(r + 1, c, type)) {
							JewJewel jewel2 = jewelAt(r + 1, c);
							if(checkCanSwap(jewel1, jewel2)){
								return new JewJewel[]{jewel1, jewel2};
							}
						}
                    }
				} else if (hasType(i, j + 2, type)) {
					int r = i;
					int c = j + 1;
					JewJewel jewel1 = jewelAt(r, c);
					if (hasType(r - 1, c, type)) {
						JewJewel jewel2 = jewelAt(r - 1, c);
						if(checkCanSwap(jewel1, jewel2)){
							return new JewJewel[]{jewel1, jewel2};
						}
					} else if (hasType(r + 1, c, type)) {
						JewJewel jewel2 = jewelAt(r + 1, c);
						if(checkCanSwap(jewel1, jewel2)){
							return new JewJewel[]{jewel1, jewel2};
						}
					}
				}
				
				
				
				
				if (hasType(i + 1, j, type)) {
					
					int r = i - 1;
					int c = j;
					if(onBoard(r, c)){
						JewJewel jewel1 = jewelAt(r, c);
						if (hasType(r, c - 1, type)) {
							JewJewel jewel2 = jewelAt(r, c - 1);
							if(checkCanSwap(jewel1, jewel2)){
								return new JewJewel[]{jewel1, jewel2};
							}
                        } else if (hasType(r - 1, c, type)) {
							JewJewel jewel2 = jewelAt(r - 1, c);
							if(checkCanSwap(jewel1, jewel2)){
								return new JewJewel[]{jewel1, jewel2};
							}
                        } else if (hasType(r, c + 1, type)) {
							JewJewel jewel2 = jewelAt(r, c + 1);
							if(checkCanSwap(jewel1, jewel2)){
								return new JewJewel[]{jewel1, jewel2};
							}
						}
                    }
					
					r = i + 2;
					c = j;
					if(onBoard(r, c)){
						JewJewel jewel1 = jewelAt(r, c);
						if (hasType(r, c - 1, type)) {
							JewJewel jewel2 = jewelAt(r, c - 1);
							if(checkCanSwap(jewel1, jewel2)){
								return new JewJewel[]{jewel1, jewel2};
							}
                        } else if (hasType(r + 1, c, type)) {
							JewJewel jewel2 = jewelAt(r + 1, c);
							if(checkCanSwap(jewel1, jewel2)){
								return new JewJewel[]{jewel1, jewel2};
							}
                        } else if (hasType(r, c + 1, type)) {
							JewJewel jewel2 = jewelAt(r, c + 1);
							if(checkCanSwap(jewel1, jewel2)){
								return new JewJewel[]{jewel1, jewel2};
							}
						}
                    }
				} else if (hasType(i + 2, j, type)) {
					int r = i + 1;
					int c = j;
					JewJewel jewel1 = jewelAt(r, c);
					if (hasType(r, c - 1, type)) {
						JewJewel jewel2 = jewelAt(r, c - 1);
						if(checkCanSwap(jewel1, jewel2)){
							return new JewJewel[]{jewel1, jewel2};
						}
					} else if (hasType(r, c + 1, type)) {
						JewJewel jewel2 = jewelAt(r, c + 1);
						if(checkCanSwap(jewel1, jewel2)){
							return new JewJewel[]{jewel1, jewel2};
						}
					}
				}
			}
		}
		
		return new JewJewel[0];
	}
	
	/// <summary>
	/// Same search as checkHasSwaps, but only for runs of getType and without the isCanMove test on
	/// the pair.
	/// </summary>
	JewJewel[] checkTypeHasSwaps (int getType) {
		for (int i = 1; gNumRows >= i; i++) {
			for (int j = 1; gNumCols >= j; j++) {
				int type = typeAt(i, j);
				if(type == getType){
					if (hasType(i, j + 1, type)) {
						int r = i;
						int c = j - 1;
						if(onBoard(r, c)){
							JewJewel jewel1 = jewelAt(r, c);
							if (hasType(r - 1, c, type)) {
								JewJewel jewel2 = jewelAt(r - 1, c);
								return new JewJewel[]{jewel1, jewel2};
							} else if (hasType(r, c - 1, type)) {
								JewJewel jewel2 = jewelAt(r, c - 1);
								return new JewJewel[]{jewel1, jewel2};
							} else if (hasType(r + 1, c, type)) {
								JewJewel jewel2 = jewelAt(r + 1, c);
								return new JewJewel[]{jewel1, jewel2};
							}
						}
						
						r = i;
						c = j + 2;
						if(onBoard(r, c)){
							JewJewel jewel1 = jewelAt(r, c);
							if (hasType(r - 1, c, type)) {
								JewJewel jewel2 = jewelAt(r - 1, c);
								return new JewJewel[]{jewel1, jewel2};
							} else if (hasType(r, c + 1, type)) {
								JewJewel jewel2 = jewelAt(r, c + 1);
								return new JewJewel[]{jewel1, jewel2};
							} else if (hasType(r + 1, c, type)) {
								JewJewel jewel2 = jewelAt(r + 1, c);
								return new JewJewel[]{jewel1, jewel2};
							}
						}
					} else if (hasType(i, j + 2, type)) {
						int r = i;
						int c = j + 1;
						JewJewel jewel1 = jewelAt(r, c);
						if (hasType(r - 1, c, type)) {
							JewJewel jewel2 = jewelAt(r - 1, c);
							return new JewJewel[]{jewel1, jewel2};
						} else if (hasType(r + 1, c, type)) {
							JewJewel jewel2 = jewelAt(r + 1, c);
							return new JewJewel[]{jewel1, jewel2};
						}
					}
					
					if (hasType(i + 1, j, type)) {
						int r = i - 1;
						int c = j;
						if(onBoard(r, c)){
							JewJewel jewel1 = jewelAt(r, c);
							if (hasType(r, c - 1, type)) {
								JewJewel jewel2 = jewelAt(r, c - 1);
								return new JewJewel[]{jewel1, jewel2};
							} else if (hasType(r - 1, c, type)) {
								JewJewel jewel2 = jewelAt(r - 1, c);
								return new JewJewel[]{jewel1, jewel2};
							} else if (hasType(r, c + 1, type)) {
								JewJewel jewel2 = jewelAt(r, c + 1);
								return new JewJewel[]{jewel1, jewel2};
							}
						}
						
						r = i + 2;
						c = j;
						if(onBoard(r, c)){
							JewJewel jewel1 = jewelAt(r, c);
							if (hasType(r, c - 1, type)) {
								JewJewel jewel2 = jewelAt(r, c - 1);
								return new JewJewel[]{jewel1, jewel2};
							} else if (hasType(r + 1, c, type)) {
								JewJewel jewel2 = jewelAt(r + 1, c);
								return new JewJewel[]{jewel1, jewel2};
							} else if (hasType(r, c + 1, type)) {
								JewJewel jewel2 = jewelAt(r, c + 1);
								return new JewJewel[]{jewel1, jewel2};
							}
						}
					} else if (hasType(i + 2, j, type)) {
						int r = i + 1;
						int c = j;
						JewJewel jewel1 = jewelAt(r, c);
						if (hasType(r, c - 1, type)) {
							JewJewel jewel2 = jewelAt(r, c - 1);
							return new JewJewel[]{jewel1, jewel2};
						} else if (hasType(r, c + 1, type)) {
							JewJewel jewel2 = jewelAt(r, c + 1);
							return new JewJewel[]{jewel1, jewel2};
						}
					}
				}
			}
		}
		
		return new JewJewel[0];
	}
	
	/// <summary>
	/// Runs on each CHECKMORE frame after a slide. Blank cells are handled first, then diagonal
	/// shifts past walls, and only then is the whole board scanned for new runs. Any run starts
	/// another shrink, so cascades loop back through here. When no run is left, the swap's results
	/// are reported and the board returns to NORMAL.
	/// </summary>
	void checkMoreMatches () {
		// A blank cell that a fall could fill is cleared and refilled before any matching.
		if(checkBlankJewel(false)){
			gRemoveBlank = true;
			return;
		}
		
		// A blank trapped below a wall gets a jewel from the diagonal above, and then every blank
		// is cleared.
		if(shiftLeft()){
			checkBlankJewel(true);
			gRemoveBlank = true;
			return;
		}
		
		
		List<JewJewel> array = new List<JewJewel>();
		
		JewJewel jewel_mC;
		int i;
		int j;
		
		int minRow = 1;
		int minCol = gNumCols,maxRow = 1,maxCol = 1;
		i = 0;
		while (i < gMatch.Count) {
			jewel_mC = gMatch[i];
			int rowTemp = jewel_mC.pRow;
			int colTemp = jewel_mC.pCol;
			minCol = Mathf.Min(minCol, colTemp);
			maxRow = Mathf.Max(maxRow, rowTemp);
			maxCol = Mathf.Max(maxCol, colTemp);
			i++;
		}
		i = 0;
		while (i < gBlock.Count) {
			jewel_mC = gBlock[i];
			int rowTemp = jewel_mC.pRow;
			int colTemp = jewel_mC.pCol;
			minCol = Mathf.Min(minCol, colTemp);
			maxRow = Mathf.Max(maxRow, rowTemp);
			maxCol = Mathf.Max(maxCol, colTemp);
			i++;
		}
		
		// The scan covers the full board.
		minRow = 1;
		minCol = 1;
		maxRow = gNumRows;
		maxCol = gNumCols;
		List<List<JewJewel>> matchArray = checkMatch(minRow, minCol, maxRow, maxCol);
		
		// gMatch is rebuilt from this scan. gBonus is not reset, so cascade runs keep counting up
		// from the swap's runs and score more.
		gMatch = new List<JewJewel>();
		
		int k;
		
		bool hasSpecialThisShot = false;
		
		i = 0;
		while (i < matchArray.Count) {
			array = matchArray[i];
			k = array.Count;
			gLongestChain = Mathf.Max(gLongestChain, k);
			int largestSpecialInMatch = 0;
			int specialPushed;
			JewJewel firstMatch_mC = null;
			int matchCountBefore = gMatch.Count;
			for (j = 0; j < k; j++) {
				firstMatch_mC = array[j];
				if (getOne(gMatch, firstMatch_mC) == -1) {
					gMatch.Add(firstMatch_mC);
					firstMatch_mC.typeMatch = 1;
					specialPushed = pushSpecialJewel(firstMatch_mC);
					if (specialPushed > largestSpecialInMatch) {
						largestSpecialInMatch = specialPushed;
					}
				}
			}
			// A run whose jewels were all claimed by an earlier run, such as the shorter tails
			// from checkMatch, scores nothing and does not raise gBonus.
			if (gMatch.Count == matchCountBefore) {
				i++;
				continue;
			}
			
			int finalPoint;
			if(hasSpecialThisShot == true && largestSpecialInMatch == 0){
				finalPoint = (5 + gBonus) * 100;
			}
			else{
				finalPoint = (gMatch.Count - 2 + gBonus) * 100;
			}
			
			int col;
			int row;
			if (odd(k)) {
				col = (int)Mathf.Floor(k / 2);
				jewel_mC = array[col];
				row = jewel_mC.pRow;
				col = jewel_mC.pCol;
			} else {
				col = k / 2 - 1;
				jewel_mC = array[col];
				int centerR1 = jewel_mC.pRow;
				int centerC1 = jewel_mC.pCol;
				col = k / 2;
				jewel_mC = array[col];
				int centerR2 = jewel_mC.pRow;
				int centerC2 = jewel_mC.pCol;
				row = (centerR1 + centerR2) / 2;
				col = (centerC1 + centerC2) / 2;
			}
			float clickX = (col - 0.5f) * gJewelWidth;
			float clickY = (row - 0.5f) * gJewelHeight;
			
			startPoints(largestSpecialInMatch, firstMatch_mC.typeJewel, gMatch.Count, finalPoint, clickX, clickY, gBonus);
			gBonus++;
			
			if(largestSpecialInMatch > 0){
				hasSpecialThisShot = true;
			}
			
			i++;
		}
		
		// A matched jewel may be turned into a special, and the rest then shrink as before.
		if (gMatch.Count > 0) {
			if(JewGameData.isRuleCreateSpecialJewel){
				setJewelSpecialSwappedJewelMatchMore(matchArray);
			}
			
			if(hasSpecialThisShot){
				for (int t = 0; t < gMatch.Count; t++) {
					JewJewel obj = gMatch[t];
					obj.setScaleX(0);
					obj.setScaleY(0);
				}
				gSize = -1000;
			}
			
			PlayAudioClip(soundMatch, Vector3.zero, 1);
			startShrinking();
		} else {
			
			// In fight mode, the turn indicator shows this board's player.
			if(isFighting){
				if(varWarrior.typePlayer == jewLayer.player2){
					JewGameData.varMenuGamePlayMove.displayActivePlayer(2);
				}
				else{
					JewGameData.varMenuGamePlayMove.displayActivePlayer(1);
				}
			}
			
			gHighestScoringSwap = Mathf.Max(gHighestScoringSwap, gScoreThisSwap);
			gMostMatchesPerSwap = Mathf.Max(gMostMatchesPerSwap, gBonus);
			updateGameStats();
			
			// gBonus now counts every run of the swap and its cascades, and startCombo decides
			// whether that makes a combo.
			startCombo(gBonus, gScoreThisSwap);
			gScoreThisSwap = 0;
			gBonus = 0;
				
			
			gRemoveBlank = false;
			// Spreading rocks grow once for each settled move.
			evolutionRock();
			gMode = NORMAL;
			// After a player swap, flying jewels move once and the board is checked again at once,
			// because those moves can create runs. isSwap is cleared first so the recursive call
			// takes the other branch, where eggs descend and a pending devil effect fires.
			if(isSwap){
				checkFlyJewel();
				isSwap = false;
				checkMoreMatches();
			}
			else{
				if(isDevilEgg){
					checkEggMoveDown();
				}
				
				if(JewGameData.isDevilJewel){
					insertDevilJewel();
				}
            }
			
			// With no legal move left, the board is re-dealt.
			JewJewel[] hasSwaps = checkHasSwaps();
			if (hasSwaps.Length == 0) {
				noMoreSwaps();
			}
		}
	}
	
	/// <summary>
	/// Called when no legal move remains; it re-deals using the existing jewels.
	/// </summary>
	void noMoreSwaps () {
		refreshJewel();
	}
	
	/// <summary>
	/// Re-deals through setUpJewel, then checkRock copies the rock overlay onto the new jewels.
	/// </summary>
	void refreshJewel () {
		gMode = NORMAL;
		setUpJewel();
		checkRock();
	}
	
	/// <summary>
	/// Adds the area of a special jewel being cleared to gMatch and returns the special's id, or
	/// enumSpecialJewelNormal when it has none. Bomb takes the 3-by-3 block, Thunder its row and
	/// column, ThunderH its row, ThunderV its column, Chaos every jewel of its type and Ice every
	/// ice jewel in its column. Each added jewel is passed back into this method, so specials
	/// caught in the area go off too. The recursion ends because a jewel already in gMatch is never
	/// added or passed again.
	/// </summary>
	int pushSpecialJewel (JewJewel getJewel) {
		JewJewel tempjewel_MC;
		JewRock tempRock;
		if (getJewel.specialJewel == JewGameData.enumSpecialJewelBomb) {
			for (int i = getJewel.pRow - 1; i <= getJewel.pRow + 1; i++) {
				for (int j = getJewel.pCol - 1; j <= getJewel.pCol + 1; j++) {
					// Cells off the board are skipped, so a bomb in a corner takes at most 4
					// cells.
					if (i >= 1 && j >= 1 && i <= gNumRows && j <= gNumCols) {
						tempjewel_MC = jewelAt(i, j);
						tempRock = rockAt(i, j);
						if (getOne(gMatch, tempjewel_MC) == -1 && tempjewel_MC.isCanDestroy) {
							gMatch.Add(tempjewel_MC);
							// typeMatch 2 marks a jewel taken by an effect rather than by a run,
							// which is marked 1. smashRock lets only run jewels break neighbouring
							// cells.
							tempjewel_MC.typeMatch = 2;
							pushSpecialJewel(tempjewel_MC);
						}
					}
				}
			}
			
			startSpecials(getJewel);
			return JewGameData.enumSpecialJewelBomb;
		} else if (getJewel.specialJewel == JewGameData.enumSpecialJewelThunder) {
			for (int i = 1; i <= gNumRows; i++) {
				tempjewel_MC = jewelAt(i, getJewel.pCol);
				tempRock = rockAt(i, getJewel.pCol);
				if (getOne(gMatch, tempjewel_MC) == -1 && tempjewel_MC.isCanDestroy) {
					gMatch.Add(tempjewel_MC);
					tempjewel_MC.typeMatch = 2;
					pushSpecialJewel(tempjewel_MC);
				}
			}
			
			for (int i = 1; i <= gNumCols; i++) {
				tempjewel_MC = jewelAt(getJewel.pRow, i);
				tempRock = rockAt(getJewel.pRow, i);
				if (getOne(gMatch, tempjewel_MC) == -1 && tempjewel_MC.isCanDestroy) {
					gMatch.Add(tempjewel_MC);
					tempjewel_MC.typeMatch = 2;
					pushSpecialJewel(tempjewel_MC);
				}
			}
			
			startSpecials(getJewel);
			return JewGameData.enumSpecialJewelThunder;
		} else if (getJewel.specialJewel == JewGameData.enumSpecialJewelThunderH) {
			for (int i = 1; i <= gNumCols; i++) {
				tempjewel_MC = jewelAt(getJewel.pRow, i);
				tempRock = rockAt(getJewel.pRow, i);
				if (getOne(gMatch, tempjewel_MC) == -1 && tempjewel_MC.isCanDestroy) {
					gMatch.Add(tempjewel_MC);
					tempjewel_MC.typeMatch = 2;
					pushSpecialJewel(tempjewel_MC);
				}
			}
			startSpecials(getJewel);
			return JewGameData.enumSpecialJewelThunderH;
		} else if (getJewel.specialJewel == JewGameData.enumSpecialJewelThunderV) {
			for (int i = 1; i <= gNumRows; i++) {
				tempjewel_MC = jewelAt(i, getJewel.pCol);
				tempRock = rockAt(i, getJewel.pCol);
				if (getOne(gMatch, tempjewel_MC) == -1 && tempjewel_MC.isCanDestroy) {
					gMatch.Add(tempjewel_MC);
					tempjewel_MC.typeMatch = 2;
					pushSpecialJewel(tempjewel_MC);
				}
			}
			startSpecials(getJewel);
			return JewGameData.enumSpecialJewelThunderV;
		} else if (getJewel.specialJewel == JewGameData.enumSpecialJewelChaos) {
			for (int i = 1; i <= gNumRows; i++) {
				for (int j = 1; j <= gNumCols; j++) {
					tempjewel_MC = jewelAt(i, j);
					tempRock = rockAt(i, j);
					if (tempjewel_MC.typeJewel == getJewel.typeJewel) {
						if (getOne(gMatch, tempjewel_MC) == -1 && tempjewel_MC.isCanDestroy) {
							gMatch.Add(tempjewel_MC);
							tempjewel_MC.typeMatch = 2;
							pushSpecialJewel(tempjewel_MC);
						}
					}
				}
			}
			startSpecials(getJewel);
			return JewGameData.enumSpecialJewelChaos;
		} else if (getJewel.specialJewel == JewGameData.enumSpecialJewelIce) {
			for(int i=1; i <= gNumRows; i++){
				tempjewel_MC = jewelAt(i, getJewel.pCol);
				tempRock = rockAt(i, getJewel.pCol);
				if(tempjewel_MC.specialJewel == JewGameData.enumSpecialJewelIce){
					if (getOne(gMatch, tempjewel_MC) == -1 && tempjewel_MC.isCanDestroy) {
						gMatch.Add(tempjewel_MC);
						tempjewel_MC.typeMatch = 2;
						pushSpecialJewel(tempjewel_MC);
					}
				}
			}
			startSpecials(getJewel);
			return JewGameData.enumSpecialJewelIce;
		}
		
		return JewGameData.enumSpecialJewelNormal;
	}
	
	/// <summary>
	/// Handles a tap on cell (getCol, getRow), both 1-based, and returns true when the selection
	/// changed or a swap started. Taps are ignored during auto combat, while paused, on a Rock
	/// jewel, on a jewel that cannot move, and in any mode other than NORMAL or HINT. With
	/// getIsOrginPoint true the tapped jewel becomes the selection. Otherwise the call either
	/// clears the selection, when it is the same jewel, or swaps with it.
	/// </summary>
	public bool clickedBoard (int getCol, int getRow, bool getIsOrginPoint) {
		if(JewGameData.varMenuGamePlayMove.isAutoCombat){
			return false;
		}
		if(getCol > gNumCols || getRow > gNumRows){
			return false;
		}
		
		if(isPause){
			return false;
		}
			
		JewJewel tempObj;
		// On the board at positive x, a special skill waiting in the gameplay menu is applied to
		// the tapped jewel and used up instead of selecting it. Outside fight mode, the item's
		// effect also fires at once through insertItemJewel.
		if(thisTransform.position.x > 0 && getIsOrginPoint){
			if(isFighting){
				if(JewGameData.varMenuGamePlayMove.getSpecialSkill() >= 1){
					tempObj = jewelAt(getRow, getCol);
					tempObj.setSpecialJewel(JewGameData.varMenuGamePlayMove.getSpecialSkill());
					JewGameData.varMenuGamePlayMove.putSpecialSkill(0);
						
					JewGameData.varMenuGamePlayEffectMove.shootJewel(tempObj, JewGameData.enumSpecialJewelMatch);
					
					return false;
				}
			}
			else{
				if(JewGameData.varMenuGamePlayMove.getSpecialSkill() >= 1){
					tempObj = jewelAt(getRow, getCol);
					tempObj.setSpecialJewel(JewGameData.varMenuGamePlayMove.getSpecialSkill());
					insertItemJewel(JewGameData.varMenuGamePlayMove.getSpecialSkill(), tempObj);
					
					JewGameData.varMenuGamePlayMove.putSpecialSkill(0);
						
					JewGameData.varMenuGamePlayEffectMove.shootJewel(tempObj, JewGameData.enumSpecialJewelMatch);
					return false;
				}
			}
		}
		
		tempObj = jewelAt(getRow, getCol);
		if(tempObj.specialJewel == JewGameData.enumSpecialJewelRock){
			return false;
        }
        
        if(!tempObj.isCanMove){
			return false;
        }
		
		if ((gMode != NORMAL) && (gMode != HINT)) {
			return false;
		}
		
		if(getIsOrginPoint){
			PlayAudioClip(soundClick, Vector3.zero, 1);
		}
		
		// A tap cancels a visible hint and hides its marker.
		if (gMode == HINT) {
			if (transHintJewel != null)
				transHintJewel.position = new Vector3(0, -8, 0);
			gMode = NORMAL;
		}
		
		if (gMode != NORMAL) {
			return false;
		}
		
		int[] tempArray;
		
		int c = getCol;
		int r = getRow;
		tempArray = gJewel[r];
		int i = tempArray[c];
		JewJewel jewel_mC = rootjewel_MCA[i];
		
		// swap receives the two jewels as given and takes its step from their actual row and
		// column difference.
		if (getIsOrginPoint || gSelected == null) {
			gSelected = jewel_mC;
		} else {
			if (jewel_mC == gSelected) {
				gSelected = null;
				
			} else {
				gSwapped = jewel_mC;
				swap(gSelected, gSwapped, true);
			}
			
        }
        
        return true;
	}
	
	/// <summary>
	/// Moves a falling jewel down by gSlideSpeed * deltaTime * 48 units (40 times ratioSpeed). At
	/// 60 frames per second the first frame moves 0.8 units; after ten frames gSlideSpeed is 21 and
	/// a frame moves about 16.8. On reaching its destination row the jewel is clamped there and
	/// doneSliding runs once; pDoneSliding then makes later calls return at once.
	/// </summary>
	void slide (JewJewel vJewel) {
		if (vJewel.pDoneSliding) {
			return;
		}
		
		float sy = vJewel.getY();
		sy += gSlideSpeed * Time.deltaTime * 40 * ratioSpeed;
		float fy = (vJewel.pDestRow - 0.5f) * gJewelHeight;
		if (sy >= fy) {
			sy = fy;
			doneSliding(vJewel);
		}
		vJewel.setY(sy);
	}
	
	/// <summary>
	/// Commits a landed jewel to its new row in gJewel. Only the destination cell is written; the
	/// cell it left is written by whichever jewel lands there. When the last of gNumSliding lands,
	/// typeMatch marks are cleared, checkRock copies the overlay onto the moved jewels, and
	/// CHECKMORE takes over.
	/// </summary>
	void doneSliding (JewJewel vJewel) {
		vJewel.pDoneSliding = true;
		vJewel.pRow = vJewel.pDestRow;
		int[] temp = gJewel[vJewel.pRow];
		temp[vJewel.pCol] = vJewel.pID;
		
		currTime = getTimer();
		// The tick sound plays at most once per 3 ms.
		if ((currTime - gLastTickTime) > 3) {
			gLastTickTime = getTimer();
			PlayAudioClip(soundTick, Vector3.zero, 1);
		}
		
		gNumDoneSliding++;
		
		if (gNumDoneSliding == gNumSliding) {
			gMode = CHECKMORE;
			resetTypeMatch();
			
			checkRock();
		}
	}
	
	/// <summary>
	/// Refill that ignores walls. Each matched jewel gets a random type and waits above its column
	/// in a stack. Survivors above cleared cells fall by the number of cleared cells below them
	/// (destRow), and recycled jewels fill the top. With two cleared cells in a column, the first
	/// recycled jewel (pTempRow 0) waits at y -0.5 cells and goes to row 2. The second (pTempRow 1)
	/// waits at -1.5 cells and goes to row 1.
	/// </summary>
	void startSliding () {
		gSlideSpeed = 1;
		gMode = SLIDING;
		gNewJewel = new List<JewJewel>[gNumCols + 1];
		List<JewJewel> array;
		JewJewel jewel;
		
		int i;
		
		int j1 = 1;
		while (gNumCols >= j1) {
			gNewJewel[j1] = new List<JewJewel>();
			j1++;
        }

        gBlockBottom = new int[gNumCols + 1];
		j1 = 1;
		while (gNumCols >= j1) {
			gBlockBottom[j1] = -1;
			j1++; 
        }

        for (i = 0; i < gMatch.Count; i++) {
			jewel = gMatch[i];
			int col = jewel.pCol;
			jewel.setScaleX(100);
			jewel.setScaleY(100);
			array = gNewJewel[col];
			jewel.pTempRow = array.Count;
			array.Add(jewel);
			int y;
			if(gDebug || gDebug1){
				y = 1;
			}
			else{
				y = (int)Mathf.Ceil(Random.value * gNumTypes);
			}
			
			jewel.setTypeJewel(y);
			jewel.setSpecialJewel(0);
			
			setJewelSpecial(jewel);
			
			if(isDevilEgg){
				insertEggMoveDown(jewel);
			}

            jewel.pDoneSliding = false;
			placeTemp(jewel);
			// Keeps the deepest cleared row minus one for each column.
			gBlockBottom[col] = Mathf.Max(gBlockBottom[col], jewel.pRow - 1);
		}
		gBlock = new List<JewJewel>();
		j1 = 1;
		while (gNumCols >= j1) {
			int bottom = gBlockBottom[j1];
			i = 1;
			while (bottom >= i) {
				JewJewel jewel_mC = jewelAt(i, j1);
				if (getOne(gMatch, jewel_mC) == -1) {
					gBlock.Add(jewel_mC);
					jewel_mC.pDestRow = destRow(jewel_mC);
                    jewel_mC.pDoneSliding = false;
                }

                i++;
			}

            j1++;
		}
		i = 0;
		while (i < gMatch.Count) {
			jewel = gMatch[i];
			int col = jewel.pCol;
			array = gNewJewel[col];
			// Recycled jewels are numbered from the bottom of the stack, so in a column whose list
			// holds n jewels, pTempRow 0 goes to row n.
			jewel.pDestRow = array.Count - jewel.pTempRow;
			i++;
		}
		gNumSliding = gMatch.Count + gBlock.Count;
		gNumDoneSliding = 0;
	}
	
	/// <summary>
	/// True when any rock from getStartRow to getEndRow in column getCol has wall value 2.
	/// startSlidingNew does not let a survivor fall across such a stretch.
	/// </summary>
	bool isWallRock(int getCol, int getStartRow, int getEndRow){
		JewRock tempRock;
		bool returnResult = false;
		for (int i = getStartRow; i <= getEndRow; i++) {
			tempRock = rockAt(i, getCol);
			if(tempRock.specialJewelWall == 2){
				returnResult = true;
			}
		}
		
		return returnResult;
	}
	
	/// <summary>
	/// Refill used after shrinking, which takes walls into account. Cells whose rock has a nonzero
	/// wall value neither move nor receive jewels. For each column, it walks open cells from the
	/// deepest cleared row upward. Each cell takes the lowest remaining survivor above it, unless a
	/// wall of value 2 lies between; then a recycled jewel marked blank goes there instead. Once
	/// the survivors run out, recycled jewels fill the rest. Blanks are dealt with later by
	/// checkBlankJewel and shiftLeft.
	/// </summary>
	void startSlidingNew () {
		gSlideSpeed = 1;
		gMode = SLIDING;
		gNewJewel = new List<JewJewel>[gNumCols + 1];
		List<JewJewel> array;
		JewJewel jewel;
		JewRock tempRock;
		
		int j1 = 1;
		while (gNumCols >= j1) {
			gNewJewel[j1] = new List<JewJewel>();
			j1++;
        }

        gBlockBottom = new int[gNumCols + 1];
		j1 = 1;
		while (gNumCols >= j1) {
			gBlockBottom[j1] = -1;
			j1++; 
        }
        int i;
        for (i = 0; i < gMatch.Count; i++) {
			jewel = gMatch[i];
			int y;
			int col = jewel.pCol;
			jewel.setScaleX(100);
			jewel.setScaleY(100);
			array = gNewJewel[col];
			jewel.pTempRow = array.Count;
			
			array.Add(jewel);
			
			if(gDebug || gDebug1){
				y = 1;
			}
			else{
				y = (int)Mathf.Ceil(Random.value * gNumTypes);
			}
			
			jewel.setTypeJewel(y);
			jewel.setSpecialJewel(0);
			
			setJewelSpecial(jewel);

            jewel.pDoneSliding = false;
			placeTemp(jewel);
			jewel.pDestRow = 1;
			
			// Deepest cleared row in this column, minus one. A column with nothing cleared keeps
			// -1, and the loops below skip it.
			gBlockBottom[col] = Mathf.Max(gBlockBottom[col], jewel.pRow - 1);
		}
		
		gBlock = new List<JewJewel>();
		
		List<JewJewel> tempArray = new List<JewJewel>();
		List<JewJewel> tempArray2 = new List<JewJewel>();
		
		for (j1 = 1; j1 <= gNumCols; j1++) {
			int bottom = gBlockBottom[j1];
			
			// bottom is now the deepest cleared row, where filling starts.
			bottom++;
			
			tempArray = new List<JewJewel>();
			tempArray2 = new List<JewJewel>();
			
			array = gNewJewel[j1];
			for (i = 0; i < array.Count; i++) {
				jewel = array[i];
				tempArray2.Add(jewel);
			}
			
			// Survivors above the deepest cleared row, from top to bottom, leaving out wall cells
			// and jewels being cleared.
			for (i = 1; i < bottom; i++) {
				jewel = jewelAt(i, j1);
				tempRock = rockAt(i, j1);
				if(tempRock.specialJewelWall == 0){
					if (getOne(gMatch, jewel) == -1) {
						tempArray.Add(jewel);
					}
				}
			}
			
			// Example with cleared rows 5 and 6 and no walls. Row 6 takes the jewel from row 4,
			// row 5 takes the one from row 3, and so on until row 3 takes row 1. Rows 2 and 1 then
			// get recycled jewels in list order.
			for (int j3 = bottom; j3 >= 1; j3--) {
				tempRock = rockAt(j3, j1);
				if(tempRock.specialJewelWall != 0){
					continue;
				}
				JewJewel jewel_mC = jewelAt(j3, j1);
				if (tempArray.Count > 0) {
					jewel = tempArray[tempArray.Count - 1];
					if(isWallRock(j1, jewel.pRow, jewel_mC.pRow)){
						if (tempArray2.Count > 0) {
							jewel = tempArray2[0];
							jewel.pDestRow = jewel_mC.pRow;
							jewel.setBlank();
							jewel.pDoneSliding = false;
							
							tempArray2.RemoveAt(0);
						}
                    }
                    else{
						gBlock.Add(jewel);
						jewel.pDestRow = jewel_mC.pRow;
						jewel.pDoneSliding = false;
						
						tempArray.RemoveAt(tempArray.Count - 1);
					}
				} else if(tempArray2.Count > 0) {
					jewel = tempArray2[0];
					jewel.pDestRow = jewel_mC.pRow;
					jewel.pDoneSliding = false;
					
					tempArray2.RemoveAt(0);
				}
			}
		}

        gNumSliding = gMatch.Count + gBlock.Count;
		gNumDoneSliding = 0;

        // Recycled jewels that are not blank may be turned into eggs.
        if(isDevilEgg){
			for (i = 0; i < gMatch.Count; i++) {
				jewel = gMatch[i];
				
				if(jewel.isBlank()){
					continue;
				}
				
				insertEggMoveDown(jewel);
			}
		}
	}
	
	/// <summary>
	/// Same test as shiftLeft but changes nothing; it returns true when some blank could be filled
	/// diagonally.
	/// </summary>
	bool isShiftLeft(){
		bool result = false;
		JewJewel tempObj;
		JewJewel tempObj2;
		JewJewel tempObj3;
		JewJewel tempObj4;
		
		JewRock tempRock;
		JewRock tempRock2;
		JewRock tempRock3;
		JewRock tempRock4;
		
		for (int i = 2; i <= gNumRows; i++) {
			for (int j = 1; j <= gNumCols-1; j++) {
				tempObj = jewelAt(i, j);
				tempObj2 = jewelAt(i, j + 1);
				tempObj3 = jewelAt(i - 1, j);
				tempObj4 = jewelAt(i - 1, j + 1);
				
				tempRock = rockAt(i, j);
				tempRock2 = rockAt(i, j + 1);
				tempRock3 = rockAt(i - 1, j);
				tempRock4 = rockAt(i - 1, j + 1);
				
				if(tempRock4.specialJewelWall == 2 && tempRock3.specialJewelWall == 0 && tempRock.specialJewelWall == 0
					&& tempObj.typeJewel < 10 && tempObj3.typeJewel < 10 && tempObj2.isBlank()){
					result = true;
					break;
				}
			}
			
			if(result){
				break;
			}
		}
		
		if(!result){
			for (int i = 2; i <= gNumRows; i++) {
				for (int j = 2; j <= gNumCols; j++) {
					tempObj = jewelAt(i, j);
					tempObj2 = jewelAt(i, j - 1);
					tempObj3 = jewelAt(i - 1, j);
					tempObj4 = jewelAt(i - 1, j - 1);
					
					tempRock = rockAt(i, j);
					tempRock2 = rockAt(i, j - 1);
					tempRock3 = rockAt(i - 1, j);
					tempRock4 = rockAt(i - 1, j - 1);
					
					if(tempRock4.specialJewelWall == 2 && tempRock3.specialJewelWall == 0 && tempRock.specialJewelWall == 0
						&& tempObj.typeJewel < 10 && tempObj3.typeJewel < 10 && tempObj2.isBlank()){
						result = true;
						break;
					}
				}
				
				if(result){
					break;
				}
			}
		}
		
		if(result){
			return true;
        }
        
        return false;
	}
	
	/// <summary>
	/// Scanning from row 2 down, finds the first blank cell at (i,j+1) that has a wall of value 2
	/// above it at (i-1,j+1), while (i,j) and (i-1,j) are open and hold ordinary types. The type at
	/// (i-1,j) is then swapped with the blank, so the jewel moves diagonally down into the trapped
	/// cell. A second pass looks the same way to the left. Only types change, not objects or
	/// specials. Returns true if a shift was made.
	/// </summary>
	bool shiftLeft(){
		bool result = false;
		int tempInt;
		JewJewel tempObj;
		JewJewel tempObj2;
		JewJewel tempObj3;
		JewJewel tempObj4;
		
		JewRock tempRock;
		JewRock tempRock2;
		JewRock tempRock3;
		JewRock tempRock4;
		
		for (int i = 2; i <= gNumRows; i++) {
			for (int j = 1; j <= gNumCols-1; j++) {
				tempObj = jewelAt(i, j);
				tempObj2 = jewelAt(i, j + 1);
				tempObj3 = jewelAt(i - 1, j);
				tempObj4 = jewelAt(i - 1, j + 1);
				
				tempRock = rockAt(i, j);
				tempRock2 = rockAt(i, j + 1);
				tempRock3 = rockAt(i - 1, j);
				tempRock4 = rockAt(i - 1, j + 1);
				
				if(tempRock4.specialJewelWall == 2 && tempRock3.specialJewelWall == 0 && tempRock.specialJewelWall == 0
					&& tempObj.typeJewel < 10 && tempObj3.typeJewel < 10 && tempObj2.isBlank()){
					tempInt = tempObj3.typeJewel;
					tempObj3.setTypeJewel(tempObj2.typeJewel);
					tempObj2.setTypeJewel(tempInt);
					result = true;
					break;
				}
			}
			
			if(result){
				break;
			}
		}
		
		if(!result){
			for (int i = 2; i <= gNumRows; i++) {
				for (int j = 2; j <= gNumCols; j++) {
					tempObj = jewelAt(i, j);
					tempObj2 = jewelAt(i, j - 1);
					tempObj3 = jewelAt(i - 1, j);
					tempObj4 = jewelAt(i - 1, j - 1);
					
					tempRock = rockAt(i, j);
					tempRock2 = rockAt(i, j - 1);
					tempRock3 = rockAt(i - 1, j);
					tempRock4 = rockAt(i - 1, j - 1);
					
					if(tempRock4.specialJewelWall == 2 && tempRock3.specialJewelWall == 0 && tempRock.specialJewelWall == 0
						&& tempObj.typeJewel < 10 && tempObj3.typeJewel < 10 && tempObj2.isBlank()){
						tempInt = tempObj3.typeJewel;
						tempObj3.setTypeJewel(tempObj2.typeJewel);
						tempObj2.setTypeJewel(tempInt);
						result = true;
						break;
					}
				}
				
				if(result){
					break;
				}
			}
		}
		
		
		
		if(result){
			return true;
        }
        
        return false;
	}
	
	/// <summary>
	/// Same test as checkBlankJewel, without the isCanMove condition. It also empties gMatch and
	/// zeroes the swap counters.
	/// </summary>
	bool isCheckBlankJewel(){
		gScoreThisSwap = 0;
		gBonus = 0;
		
		gMatch = new List<JewJewel>();
		
		int i;
		int j;
		JewJewel tempObj;
		JewJewel tempObj2;
		JewRock tempRock;
		
		bool result = false;
		for (j = 1; j <= gNumCols; j++) {
			for (i = 2; i <= gNumRows; i++) {
				tempObj = jewelAt(i, j);
				tempObj2 = jewelAt(i - 1, j);
				tempRock = rockAt(i, j);
				if(tempRock.specialJewel == 0 && tempObj2.typeJewel < 10){
					if (tempObj.isBlank()) {
						result = true;
					}
				}
			}
		}
		
		if(!result){
			return false;
		}

        return true;
	}
	
	/// <summary>
	/// Looks for a blank cell with no rock whose upper neighbour is an ordinary movable jewel, that
	/// is, a blank a fall could fill. If one exists, or getForceRemove is set, every blank on the
	/// board is gathered into gMatch, hidden at once and sent through shrink and refill. Returns
	/// true when that happened. gMatch is replaced with an empty list even when it returns false.
	/// </summary>
	bool checkBlankJewel(bool getForceRemove){
		
		gMatch = new List<JewJewel>();
		
		int i;
		int j;
		JewJewel tempObj;
		JewJewel tempObj2;
		JewRock tempRock;
		
		bool result = false;
		for (j = 1; j <= gNumCols; j++) {
			for (i = 2; i <= gNumRows; i++) {
				tempObj = jewelAt(i, j);
				tempObj2 = jewelAt(i - 1, j);
				tempRock = rockAt(i, j);
				if(tempRock.specialJewel == 0 && tempObj2.typeJewel < 10 && tempObj2.isCanMove){
					if (tempObj.isBlank()) {
						result = true;
					}
				}
			}
		}
		
		if(getForceRemove == false && !result){
			return false;
		}
		
		for (j = 1; j <= gNumCols; j++) {
			for (i = 1; i <= gNumRows; i++) {
				tempObj = jewelAt(i, j);
				tempRock = rockAt(i, j);
				if (tempObj.isBlank()) {
					if (getOne(gMatch, tempObj) == -1) {
						gMatch.Add(tempObj);
						tempObj.typeMatch = 2;
					}
				}
			}
		}
		
		if (gMatch.Count != 0) {
			for (int t = 0; t < gMatch.Count; t++) {
				JewJewel obj = gMatch[t];
				obj.setScaleX(0);
				obj.setScaleY(0);
			}
			gSize = -1000;
			
			gSelected = null;
			gSwapped = null;
			
			startShrinking();
			PlayAudioClip(soundMatch, Vector3.zero, 1);
			gLastMatchTime = getTimer();
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// smashRock runs first, while gMatch still lists the cleared cells, and may add neighbours to
	/// it. A negative gSize (the -1000 marker) starts at 0, so the shrink ends on the next frame;
	/// otherwise it starts from 100.
	/// </summary>
	void startShrinking () {
		smashRock();
		
		gMode = SHRINKING;
		if (gSize < 0){
			gSize = 0;
		} else {
			gSize = 100;
		}
	}
	
	/// <summary>
	/// Costs 20 points and restarts the 5000 ms hint wait. The marker is placed on each jewel of
	/// the pair in turn, so it ends on the second one, whose type would complete the run. HINT mode
	/// is entered only when a move exists.
	/// </summary>
	void showHint () {
		if (gMode != NORMAL) {
			return;
		}
		updateScore(-20);
		gLastMatchTime = getTimer();
		PlayAudioClip(soundHint, Vector3.zero, 1);
		gHintTimer = getTimer();
		gHint = checkHasSwaps();
		if (gHint.Length > 0) {
			JewJewel jewel_mC;
			for (int i = 0; i < gHint.Length; i++) {
				jewel_mC = gHint[i];
				if ((jewel_mC != null) && (transHintJewel != null)) {
					transHintJewel.position = jewel_mC.getPosition();
				}
			}
			
			gMode = HINT;
		}
	}
	
	void PlayAudioClip (AudioClip clip, Vector3 position, float volume) {
    }
    
    
	/// <summary>
	/// A cell is on the board only inside rows 1 to gNumRows and columns 1 to gNumCols, and only
	/// when its jewel can match.
	/// </summary>
	bool onBoard (int r, int c) {
		if (r < 1 || c < 1 || r > gNumRows || c > gNumCols) {
			return false;
		}
		
		JewJewel tempObj = jewelAt(r, c);
		if(!tempObj.isCanMatch){
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// No bounds check is made. Row 0 has no array and column 0 holds id 0, the unused slot, so
	/// callers must keep to 1-based cells.
	/// </summary>
	JewJewel jewelAt (int r, int c) {
		int[] tempArray = gJewel[r];
		int key = tempArray[c];
		JewJewel jewel_mC = rootjewel_MCA[key];
		return jewel_mC;
	}
	
	int typeAt (int r, int c) {
		JewJewel jewel_mC = jewelAt(r, c);
		int returnType = jewel_mC.typeJewel;
		return returnType;
	}
	
	/// <summary>
	/// Types of 10 and up never match; eggs use 11 and up.
	/// </summary>
	bool hasType (int r, int c, int vType) {
		if (!onBoard(r, c)) {
			return false;
		}
		int i = typeAt(r, c);
		if ((i == vType) && (vType < 10)) {
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Linear searches that return the first index or -1; the jewel versions compare references.
	/// Membership tests on gMatch go through these, so the time to build gMatch grows with the
	/// square of its length.
	/// </summary>
	int getOne (JewJewel[] array, JewJewel x) {
		for (int i = 0; i < array.Length; i++) {
			if (x == array[i]) {
				return i;
			}
		}
		
		return -1;
	}
	
	int getOne (List<JewJewel> array, JewJewel x) {
		for (int i = 0; i < array.Count; i++) {
			if (x == array[i]) {
				return i;
			}
		}
		
		return -1;
	}
	
	int getOne (int[] array, int x) {
		for (int i = 0; i < array.Length; i++) {
			if (x == array[i]) {
				return i;
			}
		}
		
		return -1;
	}
	
	/// <summary>
	/// Game time in milliseconds.
	/// </summary>
	float getTimer(){
		return Time.time * 1000;
    }
    
	/// <summary>
	/// Enters GAMEOVER once gEndGameTime, set in setupVars, has passed.
	/// </summary>
	void checkGameOver () {
		if (gMode != GAMEOVER) {
			currTime = getTimer();
			if (gEndGameTime < currTime) {
				PlayAudioClip(soundGameOver, Vector3.zero, 1);
				gMode = GAMEOVER;
			}
		}
	}
	
	/// <summary>
	/// Counts the recycled jewels in the same column that lay below this one, which is how many
	/// rows it falls. A jewel at row 3 with cleared cells at rows 5 and 7 goes to row 5.
	/// </summary>
	int destRow (JewJewel vJewel) {
		List<JewJewel> array;
		JewJewel jewel_mC;
		int col = vJewel.pCol;
		int row = vJewel.pRow;
		int blanks = 0;
		array = gNewJewel[col];
		for (int i = 0; i < array.Count; i++) {
			jewel_mC = array[i];
			if (row < jewel_mC.pRow) {
				blanks++;
			}
		}
		int returnInt = row + blanks;
		return returnInt;
	}
	
	void place (JewJewel vJewel) {
		vJewel.setX((vJewel.pCol - 0.5f) * gJewelWidth);
		vJewel.setY((vJewel.pRow - 0.5f) * gJewelHeight);
	}
	
	/// <summary>
	/// True unless getX is a whole multiple of 2. For 3, 1.5 differs from its floor 1, so 3 is odd.
	/// </summary>
	bool odd (float getX) {
		if (getX / 2 == Mathf.Floor(getX / 2)) {
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// Stacks waiting jewels above the board: pTempRow 0 at -0.5 cells, 1 at -1.5 cells, and so on.
	/// </summary>
	void placeTemp (JewJewel vJewel) {
		vJewel.setX((vJewel.pCol - 0.5f) * gJewelWidth);
		vJewel.setY(-1 * (vJewel.pTempRow + 0.5f) * gJewelHeight);
	}
	
	/// <summary>
	/// Keeps the score at 0 or more.
	/// </summary>
	void updateScore (int vChange) {
		score = score + vChange;
		if (score < 0) {
			score = 0;
		}
		rootgame_stats_score = score;
	}
	
	void updateGameStats () {
		JewGameData.gHighestScoringSwap = gHighestScoringSwap;
		JewGameData.gMostMatchesPerSwap = gMostMatchesPerSwap;
        JewGameData.gLongestChain = gLongestChain;
	}
	
	/// <summary>
	/// Marks a random bottom-row jewel as ice. Random.Range with int bounds excludes the upper
	/// bound, so any column from 1 to gNumCols can be picked.
	/// </summary>
	public void insertIceJewel(){
		int row = gNumRows;
		int col = Random.Range(1, gNumCols+1);
		
		JewJewel tempObj = jewelAt(row, col);
		tempObj.setSpecialJewel(JewGameData.enumSpecialJewelIce);
	}
	
	/// <summary>
	/// In each column whose bottom jewel is ice, the ice grows up by one cell. Returns the highest
	/// row already covered by ice in such columns, or gNumRows if none. With ice at rows 7 to 9,
	/// row 6 becomes ice and 7 is returned; a column already full of ice changes nothing and
	/// returns 1.
	/// </summary>
	public int updateIceJewel(){
		int result = gNumRows;
		for (int j = 1; j <= gNumCols; j++) {
			JewJewel tempObj = jewelAt(gNumRows, j);
			if(tempObj.specialJewel == JewGameData.enumSpecialJewelIce){
				for (int i = gNumRows; i >= 1; i--) {
					tempObj = jewelAt(i, j);
					if(tempObj.specialJewel != JewGameData.enumSpecialJewelIce){
						tempObj.setSpecialJewel(JewGameData.enumSpecialJewelIce);
						break;
					}
					else{
						if(i < result){
							result = i;
						}
					}
				}
			}
		}
		
		return result;
	}
	
	/// <summary>
	/// Keeps drawing random cells until seven Normal jewels have become Rock; cells that are not
	/// Normal are passed over.
	/// </summary>
	public void insertRockJewel(){
		int row;
		int col;
		
		JewJewel tempObj;
		
		int result_temp=0;
		while(result_temp < 7){
			row = Random.Range(1, gNumRows+1);
			col = Random.Range(1, gNumCols+1);
			
			tempObj = jewelAt(row, col);
			if(tempObj.specialJewel == JewGameData.enumSpecialJewelNormal){
				tempObj.setSpecialJewel(JewGameData.enumSpecialJewelRock);
				result_temp++;
			}
		}
	}
	
	/// <summary>
	/// Turns every Rock jewel back into a Normal one.
	/// </summary>
	public void clearRockJewel(){
		for (int j = 1; j <= gNumCols; j++) {
			for (int i = 1; i <= gNumRows; i++) {
				JewJewel tempObj = jewelAt(i, j);
				if(tempObj.specialJewel == JewGameData.enumSpecialJewelRock){
					tempObj.setSpecialJewel(JewGameData.enumSpecialJewelNormal);
				}
			}
		}
	}
	
	/// <summary>
	/// Fires the pending devil effect on a random cell. Type 2 gives Splash, and type 1 or any
	/// higher type gives Bolt. The pending type and its display are then cleared.
	/// </summary>
	void insertDevilJewel(){
		if(typeDevilJewel > 0 && typeDevilJewel <= JewGameData.maxDevilFruit){
			int row = Random.Range(1, gNumRows+1);
			int col = Random.Range(1, gNumCols+1);
			
			JewJewel tempObj = jewelAt(row, col);
			
			if(typeDevilJewel == 1){
				evaluateSpecialMatch(JewGameData.enumSpecialJewelBolt, tempObj);
			}
			else if(typeDevilJewel == 2){
				evaluateSpecialMatch(JewGameData.enumSpecialJewelSplash, tempObj);
			}
			else{
				evaluateSpecialMatch(JewGameData.enumSpecialJewelBolt, tempObj);
			}
			
			typeDevilJewel = 0;
			putDevilFruit(0);
		}
	}
	
	void putDevilFruit(int getFruit){
		varDevilFruit.setSpecialJewel(getFruit);
	}
	
	/// <summary>
	/// Clears the area of an effect centred on getJewel, then sets getJewel's special to that
	/// effect so startSpecials plays it. Bomb and Bolt take 3 by 3, Splash 3 by 3 plus the row,
	/// Chaos all of getJewel's type, and Thunder the row and column. BlackHoleThunder takes three
	/// rows and three columns, Move2 the row, Move3 the column, BlackHole 5 by 5 and BigBang the
	/// whole board. Effects that call pushSpecialJewel set off specials inside their area. Only
	/// jewels with isCanDestroy are taken.
	/// </summary>
	void evaluateSpecialMatch (int getTypeSpecial, JewJewel getJewel) {
		
		// An effect begins a new scoring chain, so the swap counters start at 0.
		gScoreThisSwap = 0;
		gBonus = 0;
		
		int i;
		int j;
		JewJewel tempjewel_MC = null;
		
		gMatch = new List<JewJewel>();
		JewRock tempRock;
		if(getTypeSpecial == JewGameData.enumSpecialJewelBomb){
			for (i = getJewel.pRow - 1; i <= getJewel.pRow + 1; i++) {
				for (j = getJewel.pCol - 1; j <= getJewel.pCol + 1; j++) {
					if (i >= 1 && j>= 1 && i <= gNumRows && j <= gNumCols) {
						tempjewel_MC = jewelAt(i, j);
						tempRock = rockAt(i, j);
						if (getOne(gMatch, tempjewel_MC) == -1 && tempjewel_MC.isCanDestroy) {
							gMatch.Add(tempjewel_MC);
							tempjewel_MC.typeMatch = 2;
							pushSpecialJewel(tempjewel_MC);
						}
					}
				}
			}
			getJewel.specialJewel = JewGameData.enumSpecialJewelBomb;
			startSpecials(getJewel);
		} else if(getTypeSpecial == JewGameData.enumSpecialJewelBolt){
			for (i = getJewel.pRow - 1; i <= getJewel.pRow + 1; i++) {
				for (j = getJewel.pCol - 1; j <= getJewel.pCol + 1; j++) {
					if (i >= 1 && j>= 1 && i <= gNumRows && j <= gNumCols) {
						tempjewel_MC = jewelAt(i, j);
						tempRock = rockAt(i, j);
						if (getOne(gMatch, tempjewel_MC) == -1 && tempjewel_MC.isCanDestroy) {
							gMatch.Add(tempjewel_MC);
							tempjewel_MC.typeMatch = 2;
							pushSpecialJewel(tempjewel_MC);
						}
					}
				}
			}
			getJewel.specialJewel = JewGameData.enumSpecialJewelBolt;
			startSpecials(getJewel);
		} else if(getTypeSpecial == JewGameData.enumSpecialJewelSplash){
			for (i = getJewel.pRow - 1; i <= getJewel.pRow + 1; i++) {
				for (j = getJewel.pCol - 1; j <= getJewel.pCol + 1; j++) {
					if (i >= 1 && j>= 1 && i <= gNumRows && j <= gNumCols) {
						tempjewel_MC = jewelAt(i, j);
						tempRock = rockAt(i, j);
						if (getOne(gMatch, tempjewel_MC) == -1 && tempjewel_MC.isCanDestroy) {
							gMatch.Add(tempjewel_MC);
							tempjewel_MC.typeMatch = 2;
							pushSpecialJewel(tempjewel_MC);
						}
					}
				}
			}
			
			for (j = 1; j <= gNumCols; j++) {
				tempjewel_MC = jewelAt(getJewel.pRow, j);
				tempRock = rockAt(getJewel.pRow, j);
				if (getOne(gMatch, tempjewel_MC) == -1 && tempjewel_MC.isCanDestroy) {
					gMatch.Add(tempjewel_MC);
					tempjewel_MC.typeMatch = 2;
					pushSpecialJewel(tempjewel_MC);
				}
			}
			
			getJewel.specialJewel = JewGameData.enumSpecialJewelSplash;
			startSpecials(getJewel);
		} else if (getTypeSpecial == JewGameData.enumSpecialJewelChaos) {
			for (i = 1; i <= gNumRows; i++) {
				for (j = 1; j <= gNumCols; j++) {
					tempjewel_MC = jewelAt(i, j);
					tempRock = rockAt(i, j);
					if (tempjewel_MC.typeJewel == getJewel.typeJewel) {
						if (getOne(gMatch, tempjewel_MC) == -1 && tempjewel_MC.isCanDestroy) {
							gMatch.Add(tempjewel_MC);
							tempjewel_MC.typeMatch = 2;
							// When a Chaos jewel is swapped with a special, that special spreads
							// to every jewel of the target type before each one goes off.
							if(getJewel.specialJewel > 0){
								tempjewel_MC.setSpecialJewel(getJewel.specialJewel);
							}
							pushSpecialJewel(tempjewel_MC);
						}
					}
				}
			}
			// Adds the selected jewel, the Chaos jewel itself, when it is not already in gMatch.
			if (getOne(gMatch, gSelected) == -1 && tempjewel_MC.isCanDestroy) {
				gMatch.Add(gSelected);
			}
			getJewel.specialJewel = JewGameData.enumSpecialJewelChaos;
			startSpecials(getJewel);
		} else if(getTypeSpecial == JewGameData.enumSpecialJewelThunder){
			for (i = 1; i <= gNumRows; i++) {
				tempjewel_MC = jewelAt(i, getJewel.pCol);
				tempRock = rockAt(i, getJewel.pCol);
				if (getOne(gMatch, tempjewel_MC) == -1 && tempjewel_MC.isCanDestroy) {
					gMatch.Add(tempjewel_MC);
					tempjewel_MC.typeMatch = 2;
				}
            }
            
			for (j = 1; j <= gNumCols; j++) {
				tempjewel_MC = jewelAt(getJewel.pRow, j);
				tempRock = rockAt(getJewel.pRow, j);
				if (getOne(gMatch, tempjewel_MC) == -1 && tempjewel_MC.isCanDestroy) {
					gMatch.Add(tempjewel_MC);
					tempjewel_MC.typeMatch = 2;
				}
			}
			getJewel.specialJewel = JewGameData.enumSpecialJewelThunder;
			startSpecials(getJewel);
		} else if (getTypeSpecial == JewGameData.enumSpecialJewelBlackHoleThunder) {
			for (i = 1; i <= gNumRows; i++) {
				tempjewel_MC = jewelAt(i, getJewel.pCol);
				tempRock = rockAt(i, getJewel.pCol);
				if (getOne(gMatch, tempjewel_MC) == -1 && tempjewel_MC.isCanDestroy) {
					gMatch.Add(tempjewel_MC);
					tempjewel_MC.typeMatch = 2;
				}
				if (getJewel.pCol + 1 <= gNumCols) {
					tempjewel_MC = jewelAt(i, getJewel.pCol + 1);
					tempRock = rockAt(i, getJewel.pCol + 1);
					if (getOne(gMatch, tempjewel_MC) == -1 && tempjewel_MC.isCanDestroy) {
						gMatch.Add(tempjewel_MC);
						tempjewel_MC.typeMatch = 2;
					}
				}
				if (getJewel.pCol - 1 >= 1) {
					tempjewel_MC = jewelAt(i, getJewel.pCol - 1);
					tempRock = rockAt(i, getJewel.pCol - 1);
					if (getOne(gMatch, tempjewel_MC) == -1 && tempjewel_MC.isCanDestroy) {
						gMatch.Add(tempjewel_MC);
						tempjewel_MC.typeMatch = 2;
					}
				}
            }
            
			for (j = 1; j <= gNumCols; j++) {
				tempjewel_MC = jewelAt(getJewel.pRow, j);
				tempRock = rockAt(getJewel.pRow, j);
				if (getOne(gMatch, tempjewel_MC) == -1 && tempjewel_MC.isCanDestroy) {
					gMatch.Add(tempjewel_MC);
					tempjewel_MC.typeMatch = 2;
				}
				if (getJewel.pRow + 1 <= gNumRows) {
					tempjewel_MC = jewelAt(getJewel.pRow + 1, j);
					tempRock = rockAt(getJewel.pRow + 1, j);
					if (getOne(gMatch, tempjewel_MC) == -1 && tempjewel_MC.isCanDestroy) {
						gMatch.Add(tempjewel_MC);
						tempjewel_MC.typeMatch = 2;
					}
				}
				if (getJewel.pRow - 1 >= 1) {
					tempjewel_MC = jewelAt(getJewel.pRow - 1, j);
					tempRock = rockAt(getJewel.pRow - 1, j);
					if (getOne(gMatch, tempjewel_MC) == -1 && tempjewel_MC.isCanDestroy) {
						gMatch.Add(tempjewel_MC);
						tempjewel_MC.typeMatch = 2;
					}
				}
			}
			getJewel.specialJewel = JewGameData.enumSpecialJewelBlackHoleThunder;
			startSpecials(getJewel);
		} else if (getTypeSpecial == JewGameData.enumSpecialJewelMove2) {
			for (j = 1; j <= gNumCols; j++) {
				tempjewel_MC = jewelAt(getJewel.pRow, j);
				tempRock = rockAt(getJewel.pRow, j);
				if (getOne(gMatch, tempjewel_MC) == -1 && tempjewel_MC.isCanDestroy) {
					gMatch.Add(tempjewel_MC);
					tempjewel_MC.typeMatch = 2;
					pushSpecialJewel(tempjewel_MC);
				}
			}
			getJewel.specialJewel = JewGameData.enumSpecialJewelMove2;
			startSpecials(getJewel);
		} else if (getTypeSpecial == JewGameData.enumSpecialJewelMove3) {
			for (i = 1; i <= gNumRows; i++) {
				tempjewel_MC = jewelAt(i, getJewel.pCol);
				tempRock = rockAt(i, getJewel.pCol);
				if (getOne(gMatch, tempjewel_MC) == -1 && tempjewel_MC.isCanDestroy) {
					gMatch.Add(tempjewel_MC);
					tempjewel_MC.typeMatch = 2;
					pushSpecialJewel(tempjewel_MC);
				}
			}
			getJewel.specialJewel = JewGameData.enumSpecialJewelMove3;
			startSpecials(getJewel);
		} else if (getTypeSpecial == JewGameData.enumSpecialJewelBlackHole) {
			// Off-board cells are skipped, so a black hole at (1,1) takes at most rows 1 to 3 and
			// columns 1 to 3, which is 9 cells.
			for (i = getJewel.pRow - 2; i <= getJewel.pRow + 2; i++) {
				for (j = getJewel.pCol - 2; j <= getJewel.pCol + 2; j++) {
					if (i >= 1 && j >= 1 && i <= gNumRows && j <= gNumCols) {
						tempjewel_MC = jewelAt(i, j);
						tempRock = rockAt(i, j);
						if (getOne(gMatch, tempjewel_MC) == -1 && tempjewel_MC.isCanDestroy) {
							gMatch.Add(tempjewel_MC);
							tempjewel_MC.typeMatch = 2;
						}
					}
				}
			}
			getJewel.specialJewel = JewGameData.enumSpecialJewelBlackHole;
			startSpecials(getJewel);
		} else if (getTypeSpecial == JewGameData.enumSpecialJewelBigBang) {
			for (i = 1; i <= gNumRows; i++) {
				for (j = 1; j <= gNumCols; j++) {
					if (i >= 1 && j >= 1 && i <= gNumRows && j <= gNumCols) {
						tempjewel_MC = jewelAt(i, j);
						tempRock = rockAt(i, j);
						if (getOne(gMatch, tempjewel_MC) == -1 && tempjewel_MC.isCanDestroy) {
							gMatch.Add(tempjewel_MC);
							tempjewel_MC.typeMatch = 2;
						}
					}
				}
			}
			getJewel.specialJewel = JewGameData.enumSpecialJewelBigBang;
			startSpecials(getJewel);
		}
		
		// Effect jewels vanish at once and one popup is scored at (count - 2) * 100, so a full
		// 3-by-3 bomb of nine jewels gives 700.
		if (gMatch.Count != 0) {
			for (int t = 0; t < gMatch.Count; t++) {
				JewJewel obj = gMatch[t];
				obj.setScaleX(0);
				obj.setScaleY(0);
			}
			gSize = -1000;
			
			startPoints(getTypeSpecial, getJewel.typeJewel, gMatch.Count, (gMatch.Count - 2) * 100, (getJewel.pCol - 0.5f) * gJewelWidth, (getJewel.pRow - 0.5f) * gJewelHeight, 0);
			
			gSelected = null;
			gSwapped = null;
			
			startShrinking();
			PlayAudioClip(soundMatch, Vector3.zero, 1);
			gLastMatchTime = getTimer();
		}
	}
	
	/// <summary>
	/// Called on each recycled jewel. A pending special from this board, or from the shared slot in
	/// JewGameData when stealing is on, is given to the jewel and cleared. With the devil insert
	/// flag on, a non-blank ordinary jewel then has a 1 in 10 chance (Random.Range(0, 10) == 0) of
	/// becoming special 8, which replaces anything it was just given.
	/// </summary>
	void setJewelSpecial(JewJewel getJewel){
		int targetSpecial;
		if(JewGameData.isStealSpecialJewel){
			targetSpecial = JewGameData.hasSpecialThisSwap;
		}
		else{
			targetSpecial = hasSpecialThisSwap;
		}
		
		if (targetSpecial > 0) {
			getJewel.setSpecialJewel(targetSpecial);
			if(JewGameData.isStealSpecialJewel){
				JewGameData.hasSpecialThisSwap = 0;
			}
			else{
				hasSpecialThisSwap = 0;
			}
		}
		
		if(isInsertSpecialJewelDevil && !getJewel.isBlank() && getJewel.typeJewel < 10){
			int ratio = Random.Range(0, 10);
			if(ratio == 0){
				getJewel.setSpecialJewel(8);
			}
		}
	}
	
	/// <summary>
	/// Draws 0 to 999. Below 14 gives Chaos (1.4 %), 14 to 81 gives Bomb (6.8 %), 82 to 101 gives
	/// Thunder (2.0 %), and the rest gives nothing. A hit is stored as the pending special, in
	/// JewGameData when stealing is on.
	/// </summary>
	void setJewelSpecialThisSwap(){
		int getRatioSpecial = Random.Range(0, 1000);
		int putTargetSpecial = 0;
		
		float ratioX = 1;
		if(getRatioSpecial < 14 * ratioX){
			putTargetSpecial = JewGameData.enumSpecialJewelChaos;
		}
		else if(getRatioSpecial < 82 * ratioX){
			putTargetSpecial = JewGameData.enumSpecialJewelBomb;
		}
		else if(getRatioSpecial < 102 * ratioX){
			putTargetSpecial = JewGameData.enumSpecialJewelThunder;
		}
		
		if(putTargetSpecial > 0){
			if(JewGameData.isStealSpecialJewel){
				JewGameData.hasSpecialThisSwap = putTargetSpecial;
			}
			else{
				hasSpecialThisSwap = putTargetSpecial;
			}
		}
	}
	
	/// <summary>
	/// Decides which special a player's match creates. A longest run of 5 or more gives Chaos.
	/// Otherwise two runs of the same type give Bomb. Otherwise a longest run of exactly 4 gives
	/// ThunderV when its first two jewels are in different columns, and ThunderH when they share a
	/// column. The special goes to the selected jewel if it is in the longest run, else to the
	/// swapped one, and that jewel leaves gMatch so it stays on the board.
	/// </summary>
	void setJewelSpecialSwappedJewel(List<List<JewJewel>> getArray){
		int i, j;
		List<JewJewel> targetArray;
		JewJewel targetObj;
		
		int maxBoard = 0;
		List<JewJewel> maxBoardArray = new List<JewJewel>();
		int typeJewel;
		bool isHasMatchRow = false;
		bool isSameCol = false;
		for (i = 0; i < getArray.Count; i++) {
			targetArray = getArray[i];
			if(targetArray.Count > maxBoard){
				maxBoard = targetArray.Count;
				maxBoardArray = targetArray;
				
				targetObj = maxBoardArray[0];
				
				if(maxBoardArray.Count >= 2){
					JewJewel obj1 = maxBoardArray[0];
					JewJewel Obj2 = maxBoardArray[1];
					if(obj1.pCol == Obj2.pCol){
						isSameCol = true;
					}
				}
			}
			
			targetObj = targetArray[0];
			typeJewel = targetObj.typeJewel;
			for (j = 0; j < getArray.Count; j++) {
				if(j != i){
					targetArray = getArray[j];
					targetObj = targetArray[0];
					if(typeJewel == targetObj.typeJewel){
						isHasMatchRow = true;
					}
				}
			}
		}
		
		if(maxBoard >= 5){
			if(getOne(maxBoardArray, gSelected) != -1){
				gSelected.setSpecialJewel(JewGameData.enumSpecialJewelChaos);
				gMatch.Remove(gSelected);
				
				JewGameData.varMenuGamePlayEffectMove.shootJewel(gSelected, JewGameData.enumSpecialJewelMatch);
			}
			else if(getOne(maxBoardArray, gSwapped) != -1){
				gSwapped.setSpecialJewel(JewGameData.enumSpecialJewelChaos);
				gMatch.Remove(gSwapped);
				
				JewGameData.varMenuGamePlayEffectMove.shootJewel(gSwapped, JewGameData.enumSpecialJewelMatch);
			}
		}
		else if(isHasMatchRow){
			if(getOne(maxBoardArray, gSelected) != -1){
				gSelected.setSpecialJewel(JewGameData.enumSpecialJewelBomb);
				gMatch.Remove(gSelected);
				
				JewGameData.varMenuGamePlayEffectMove.shootJewel(gSelected, JewGameData.enumSpecialJewelMatch);
			}
			else if(getOne(maxBoardArray, gSwapped) != -1){
				gSwapped.setSpecialJewel(JewGameData.enumSpecialJewelBomb);
				gMatch.Remove(gSwapped);
				
				JewGameData.varMenuGamePlayEffectMove.shootJewel(gSwapped, JewGameData.enumSpecialJewelMatch);
			}
		}
		else if(maxBoard == 4){
			if(isSameCol == false){
				if(getOne(maxBoardArray, gSelected) != -1){
					gSelected.setSpecialJewel(JewGameData.enumSpecialJewelThunderV);
					gMatch.Remove(gSelected);
					
					JewGameData.varMenuGamePlayEffectMove.shootJewel(gSelected, JewGameData.enumSpecialJewelMatch);
				}
				else if(getOne(maxBoardArray, gSwapped) != -1){
					gSwapped.setSpecialJewel(JewGameData.enumSpecialJewelThunderV);
					gMatch.Remove(gSwapped);
					
					JewGameData.varMenuGamePlayEffectMove.shootJewel(gSwapped, JewGameData.enumSpecialJewelMatch);
				}
			}
			else{
				if(getOne(maxBoardArray, gSelected) != -1){
					gSelected.setSpecialJewel(JewGameData.enumSpecialJewelThunderH);
					gMatch.Remove(gSelected);
					
					JewGameData.varMenuGamePlayEffectMove.shootJewel(gSelected, JewGameData.enumSpecialJewelMatch);
				}
				else if(getOne(maxBoardArray, gSwapped) != -1){
					gSwapped.setSpecialJewel(JewGameData.enumSpecialJewelThunderH);
					gMatch.Remove(gSwapped);
					
					JewGameData.varMenuGamePlayEffectMove.shootJewel(gSwapped, JewGameData.enumSpecialJewelMatch);
				}
			}
		}
	}
	
	/// <summary>
	/// Version of the rule for cascades. With no player jewel, the special goes to the first jewel
	/// in gMatch with a nonzero typeMatch, or to gMatch[0]. Two runs of one type count as a cross
	/// only if the other run's last two jewels are not both inside this run, which ignores the
	/// shorter tails from checkMatch. For AAAAA in columns 1 to 5, the tail 2–5 ends in columns 4
	/// and 5, both inside 1–5, so it makes no Bomb.
	/// </summary>
	void setJewelSpecialSwappedJewelMatchMore(List<List<JewJewel>> getArray){
		int i, j;
		List<JewJewel> targetArray;
		JewJewel targetObj;
		
		int maxBoard = 0;
		int typeJewel;
		bool isHasMatchRow = false;
		bool isSameCol = false;
		JewJewel tempObj1;
		JewJewel tempObj2;
		
		// gMatch is not empty here, because the only caller runs this only when gMatch holds
		// jewels.
		JewJewel lastSelect = gMatch[0];
		for (i = 0; i < gMatch.Count; i++) {
			targetObj = gMatch[i];
			if(targetObj.typeMatch > 0){
				lastSelect = targetObj;
				break;
			}
		}
		
		for (i = 0; i < getArray.Count; i++) {
			targetArray = getArray[i];
			if(targetArray.Count > maxBoard){
				maxBoard = targetArray.Count;
				
				targetObj = targetArray[0];
				
				if(targetArray.Count >= 2){
					tempObj1 = targetArray[0];
					tempObj2 = targetArray[1];
					if(tempObj1.pCol == tempObj2.pCol){
						isSameCol = true;
					}
				}
			}
			
			targetObj = targetArray[0];
			typeJewel = targetObj.typeJewel;
			for (j = 0; j < getArray.Count; j++) {
				if(j != i){
					targetArray = getArray[j];
					targetObj = targetArray[0];
					if(typeJewel == targetObj.typeJewel && !(getOne(getArray[i], targetArray[targetArray.Count - 1]) != -1 && getOne(getArray[i], targetArray[targetArray.Count - 2]) != -1)){
						isHasMatchRow = true;
					}
				}
			}
		}
		
		if(maxBoard >= 5){
			lastSelect.setSpecialJewel(JewGameData.enumSpecialJewelChaos);
			gMatch.Remove(lastSelect);
			
			JewGameData.varMenuGamePlayEffectMove.shootJewel(lastSelect, JewGameData.enumSpecialJewelMatch);
		}
		else if(isHasMatchRow){
			lastSelect.setSpecialJewel(JewGameData.enumSpecialJewelBomb);
			gMatch.Remove(lastSelect);
			
			JewGameData.varMenuGamePlayEffectMove.shootJewel(lastSelect, JewGameData.enumSpecialJewelMatch);
		}
		else if(maxBoard == 4){
			if(isSameCol == false){
				lastSelect.setSpecialJewel(JewGameData.enumSpecialJewelThunderV);
				gMatch.Remove(lastSelect);
				
				JewGameData.varMenuGamePlayEffectMove.shootJewel(lastSelect, JewGameData.enumSpecialJewelMatch);
			}
			else{
				lastSelect.setSpecialJewel(JewGameData.enumSpecialJewelThunderH);
				gMatch.Remove(lastSelect);
				
				JewGameData.varMenuGamePlayEffectMove.shootJewel(lastSelect, JewGameData.enumSpecialJewelMatch);
			}
		}
	}
	
	/// <summary>
	/// Same id layout as jewelAt, on the rock and jelly layers, and also without bounds checks.
	/// </summary>
	JewRock rockAt (int r, int c) {
		int[] tempArray = gRock[r];
		int key = tempArray[c];
		JewRock rock = rootRock_MCA[key];
		return rock;
	}
	JewRock jellyAt (int r, int c) {
		int[] tempArray = gJelly[r];
		int key = tempArray[c];
		JewRock jelly = rootJelly_MCA[key];
		return jelly;
	}
	
	/// <summary>
	/// Mission start-up for the jewel layer. It marks areas with special 8, or the bottom row with
	/// special 9, and sets the flags that keep adding them during play. Missions with no branch get
	/// neither. StartGame calls this only for the rock board.
	/// </summary>
	void setupSpecial(){
		int i;
		int j;
		
		JewJewel tempObj;
		if(JewGameData.currentMission == 45){
			isInsertSpecialJewelDevil = true;
			for (i = 6; i <= gNumRows; i++) {
				for (j = 4; j <= gNumCols-3; j++) {
					tempObj = jewelAt(i, j);
					tempObj.setSpecialJewel(8);
				}
			}
		}
		else if(JewGameData.currentMission == 46){
			isInsertSpecialJewelDevil = true;
			
			for (i = 1; i <= gNumRows; i++) {
				tempObj = jewelAt(i, 1);
				tempObj.setSpecialJewel(8);
				tempObj = jewelAt(i, gNumCols);
				tempObj.setSpecialJewel(8);
			}
		}
		else if(JewGameData.currentMission == 47){
			isInsertSpecialJewelDevil = true;
		}
		else if(JewGameData.currentMission == 48){
			isInsertSpecialJewelDevil = true;
			
			// Staircase. Column j from 1 to 5 is marked from row 5 + j down, and column j from 6
			// up is marked from row 6 + gNumRows - j down. On 9 rows, column 1 gets rows 6 to 9,
			// column 5 gets none, column 6 gets row 9 and column 9 gets rows 6 to 9.
			for (j = 1; j <= 5; j++) {
				for (i = 5+j; i <= gNumRows; i++) {
					tempObj = jewelAt(i, j);
					tempObj.setSpecialJewel(8);
				}
			}
			for (j = 6; j <= gNumCols; j++) {
				for (i = 6+gNumRows-j; i <= gNumRows; i++) {
					tempObj = jewelAt(i, j);
					tempObj.setSpecialJewel(8);
				}
			}
		}
		else if(JewGameData.currentMission == 49){
			isInsertSpecialJewelDevil = true;
			for (i = 6; i <= gNumRows; i++) {
				for (j = 4; j <= gNumCols-3; j++) {
					tempObj = jewelAt(i, j);
					tempObj.setSpecialJewel(8);
				}
			}
		}
		else if(JewGameData.currentMission == 50){
			isInsertSpecialJewelDevil = true;
			
			for (i = 1; i <= 5; i++) {
				for (j = 1; j <= gNumCols; j++) {
					tempObj = jewelAt(i, j);
					tempObj.setSpecialJewel(8);
				}
			}
		}
		else if(JewGameData.currentMission == 51){
			isInsertSpecialJewelDevil = true;
			
			for (j = 1; j <= gNumCols; j++) {
				tempObj = jewelAt(6, j);
				tempObj.setSpecialJewel(8);
			}
		}
		else if(JewGameData.currentMission == 52){
			isInsertSpecialJewelDevil = true;
			
			// Column j from 2 to 5 is marked from row 11 - j down, and columns 6 to gNumCols - 1
			// from row j + 1 down. On 9 rows, column 2 gets row 9, column 5 rows 6 to 9, column 6
			// rows 7 to 9 and column 8 row 9.
			for (j = 2; j <= 5; j++) {
				for (i = 11-j; i <= gNumRows; i++) {
					tempObj = jewelAt(i, j);
					tempObj.setSpecialJewel(8);
				}
			}
			for (j = 6; j <= gNumCols-1; j++) {
				for (i = j+1; i <= gNumRows; i++) {
					tempObj = jewelAt(i, j);
					tempObj.setSpecialJewel(8);
				}
			}
		}
		else if(JewGameData.currentMission == 53){
			isInsertSpecialJewelFly = true;
			
			for (j = 1; j <= gNumCols; j++) {
				tempObj = jewelAt(gNumRows, j);
				tempObj.setSpecialJewel(9);
			}
		}
		else if(JewGameData.currentMission == 54){
			isInsertSpecialJewelFly = true;
			
			for (j = 1; j <= gNumCols; j++) {
				tempObj = jewelAt(gNumRows, j);
				tempObj.setSpecialJewel(9);
			}
		}
		else if(JewGameData.currentMission == 55){
			isInsertSpecialJewelFly = true;
			
			for (j = 1; j <= gNumCols; j++) {
				tempObj = jewelAt(gNumRows, j);
				tempObj.setSpecialJewel(9);
			}
		}
		else if(JewGameData.currentMission == 56){
			isInsertSpecialJewelDevil = true;
			isInsertSpecialJewelFly = true;
			
			for (i = 4; i <= gNumRows-3; i++) {
				for (j = 4; j <= gNumCols-3; j++) {
					tempObj = jewelAt(i, j);
					tempObj.setSpecialJewel(8);
				}
			}
			for (j = 1; j <= gNumCols; j++) {
				tempObj = jewelAt(gNumRows, j);
				tempObj.setSpecialJewel(9);
			}
		}
		else if(JewGameData.currentMission == 57){
			isInsertSpecialJewelFly = true;
			
			// Every second column: 2, 4, 6 and 8 on a board 9 wide.
			for (j = 2; j <= gNumCols; j+= 2) {
				tempObj = jewelAt(gNumRows, j);
				tempObj.setSpecialJewel(9);
			}
		}
		else if(JewGameData.currentMission == 58){
			isInsertSpecialJewelFly = true;
			
			for (j = 1; j <= gNumCols; j+= 1) {
				tempObj = jewelAt(gNumRows, j);
				tempObj.setSpecialJewel(9);
			}
		}
		else if(JewGameData.currentMission == 59){
			isInsertSpecialJewelFly = true;
			
			for (j = 1; j <= gNumCols; j+= 1) {
				tempObj = jewelAt(gNumRows, j);
				tempObj.setSpecialJewel(9);
			}
		}
		else if(JewGameData.currentMission == 60){
			isInsertSpecialJewelFly = true;
			
			for (j = 1; j <= gNumCols; j+= 1) {
				tempObj = jewelAt(gNumRows, j);
				tempObj.setSpecialJewel(9);
			}
		}
	}
	
	/// <summary>
	/// Gives a rock or jelly cell the overlay type getType. Types 1 and 2 also reset a jelly of
	/// type 3 or 4 in the same cell to 0, and types 3 and 4 are refused where the rock layer holds
	/// 1 or 2. The wall value follows the type: 1 gives 1; 2, 5 and 6 give 2; anything else gives
	/// 0. The depth is chosen from the cell's specialJewel after setMoveRock: 3 and 4 go to z 0.05,
	/// everything else to z -1.
	/// </summary>
	void setupTypeRock(JewRock getRock, int getType){
		JewRock tempRock;
		if(getType == 1 || getType == 2){
			tempRock = jellyAt(getRock.pRow, getRock.pCol);
			if(tempRock.specialJewel == 3 || tempRock.specialJewel == 4){
				tempRock.setMoveRock(0);
			}
		}
		else if(getType == 3 || getType == 4){
			tempRock = rockAt(getRock.pRow, getRock.pCol);
			if(tempRock.specialJewel == 1 || tempRock.specialJewel == 2){
				return;
			}
		}
		
		if(getType == 1){
			getRock.setMoveRock(getType);
			getRock.specialJewelWall = 1;
		}
		else if(getType == 2 || getType == 5 || getType == 6){
			getRock.setMoveRock(getType);
			getRock.specialJewelWall = 2;
		}
		else{
			getRock.setMoveRock(getType);
			getRock.specialJewelWall = 0;
		}
		
		if(getRock.specialJewel == 3 || getRock.specialJewel == 4){
			getRock.thisTransform.position = new Vector3(getRock.thisTransform.position.x, getRock.thisTransform.position.y, 0.05f);
		}
		else{
			getRock.thisTransform.position = new Vector3(getRock.thisTransform.position.x, getRock.thisTransform.position.y, -1f);
		}
	}
	
	/// <summary>
	/// Puts getType on two random rock cells, skipping cells that hold type 1 or 2; both draws may
	/// hit the same cell. The overlay is then copied onto the jewels.
	/// </summary>
	public void addRockBonusShoot(int getType){
		Debug.Log("rock : "+getType);
		if(!isRock){
			return;
		}
		int row;
		int col;
		int i;
		
		JewRock tempRock;
		for (i = 0; i < 2; i++) {
			row = Random.Range(1, gNumRows+1);
			col = Random.Range(1, gNumCols+1);
			
			tempRock = rockAt(row, col);
			if(tempRock.specialJewel != 1 && tempRock.specialJewel != 2){
				setupTypeRock(tempRock, getType);
			}
		}
		
		checkRock();
	}
	
	/// <summary>
	/// Applies the cleared jewels to the overlays before they shrink. On a cell with no rock, jelly
	/// 3 becomes 4 and jelly 4 is removed. Rocks 4, 5 and 6 are removed, and a rock 7 clears the
	/// rock layer in its whole column. Jewels cleared by a run (typeMatch 1) also pull in each
	/// orthogonal neighbour whose rock is 5 or whose jewel has special 8. The loop reads
	/// gMatch.Count on every pass, so those neighbours are handled in this same loop and their rock
	/// 5 is removed too; with typeMatch 0 they do not spread further.
	/// </summary>
	void smashRock(){
		if(!isRock){
			return;
		}
		int i;
		JewJewel jewel_mC;
		JewRock tempRock;
		JewRock tempJelly;
		JewRock tempRock_ice;
		
		int j;
		JewJewel tempObj;
		for (i = 0; i < gMatch.Count; i++) {
			jewel_mC = gMatch[i];
			// Blank jewels have nothing to break.
			if(jewel_mC.isBlank()){
				continue;
            }
            
			tempJelly = jellyAt(jewel_mC.pRow, jewel_mC.pCol);
			tempRock = rockAt(jewel_mC.pRow, jewel_mC.pCol);
			
			if(tempRock.specialJewel == 0){
				if(tempJelly.specialJewel == 4){
					setupTypeRock(tempJelly, 0);
					JewGameData.varMenuGamePlayEffectMove.shootJewel(jewel_mC, JewGameData.enumSpecialJewelIce);
				}
				else if(tempJelly.specialJewel == 3){
					setupTypeRock(tempJelly, 4);
					JewGameData.varMenuGamePlayEffectMove.shootJewel(jewel_mC, JewGameData.enumSpecialJewelIce);
				}
			}
			
			if(tempRock.specialJewel == 4 || tempRock.specialJewel == 5 || tempRock.specialJewel == 6){
				setupTypeRock(tempRock, 0);
				JewGameData.varMenuGamePlayEffectMove.shootJewel(jewel_mC, JewGameData.enumSpecialJewelIce);
			}
			else if(tempRock.specialJewel == 7){
				JewGameData.varMenuGamePlayEffectMove.shootJewel(jewel_mC, JewGameData.enumSpecialJewelIce);
				for (j = 1; j <= gNumRows; j++) {
					tempRock_ice = rockAt(j, jewel_mC.pCol);
					setupTypeRock(tempRock_ice, 0);
				}
			}
			
			if(jewel_mC.typeMatch == 1){
				if(jewel_mC.pRow-1 >= 1){
					tempRock = rockAt(jewel_mC.pRow-1, jewel_mC.pCol);
					JewJewel getObj = jewelAt(jewel_mC.pRow-1, jewel_mC.pCol);
					if(tempRock.specialJewel == 5 || getObj.specialJewel == 8){
						tempObj = jewelAt(jewel_mC.pRow-1, jewel_mC.pCol);
						if(getOne(gMatch, tempObj) == -1){
							if(tempObj.isCanDestroy || tempObj.isCanMatch){
								gMatch.Add(tempObj);
							}
						}
					}
				}
				if(jewel_mC.pRow+1 <= gNumRows){
					tempRock = rockAt(jewel_mC.pRow+1, jewel_mC.pCol);
					JewJewel getObj = jewelAt(jewel_mC.pRow+1, jewel_mC.pCol);
					if(tempRock.specialJewel == 5 || getObj.specialJewel == 8){
						tempObj = jewelAt(jewel_mC.pRow+1, jewel_mC.pCol);
						if(getOne(gMatch, tempObj) == -1){
							if(tempObj.isCanDestroy || tempObj.isCanMatch){
								gMatch.Add(tempObj);
							}
						}
					}
				}
				if(jewel_mC.pCol-1 >= 1){
					tempRock = rockAt(jewel_mC.pRow, jewel_mC.pCol-1);
					JewJewel getObj = jewelAt(jewel_mC.pRow, jewel_mC.pCol-1);
					if(tempRock.specialJewel == 5 || getObj.specialJewel == 8){
						tempObj = jewelAt(jewel_mC.pRow, jewel_mC.pCol-1);
						if(getOne(gMatch, tempObj) == -1){
							if(tempObj.isCanDestroy || tempObj.isCanMatch){
								gMatch.Add(tempObj);
							}
						}
					}
				}
				if(jewel_mC.pCol+1 <= gNumCols){
					tempRock = rockAt(jewel_mC.pRow, jewel_mC.pCol+1);
					JewJewel getObj = jewelAt(jewel_mC.pRow, jewel_mC.pCol+1);
					if(tempRock.specialJewel == 5 || getObj.specialJewel == 8){
						tempObj = jewelAt(jewel_mC.pRow, jewel_mC.pCol+1);
						if(getOne(gMatch, tempObj) == -1){
							if(tempObj.isCanDestroy || tempObj.isCanMatch){
								gMatch.Add(tempObj);
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Rock 7 spreads one cell up and one cell down per call, into cells holding 0, 3 or 4. The
	/// upward pass walks rows from the top and the downward pass from the bottom, so a cell
	/// converted in a pass is not visited again in that pass.
	/// </summary>
	void evolutionRock(){
		if(!isRock){
			return;
		}
		
		JewRock tempRock;
		for (int i = 2; i <= gNumRows; i++) {
			for (int j = 1; j <= gNumCols; j++) {
				tempRock = rockAt(i, j);
				if(tempRock.specialJewel == 7){
					tempRock = rockAt(i-1, j);
					if(tempRock.specialJewel == 0 || tempRock.specialJewel == 3 || tempRock.specialJewel == 4){
						setupTypeRock(tempRock, 7);
					}
				}
			}
		}
		
		for (int i = gNumRows-1; i >= 1; i--) {
			for (int j = 1; j <= gNumCols; j++) {
				tempRock = rockAt(i, j);
				if(tempRock.specialJewel == 7){
					tempRock = rockAt(i+1, j);
					if(tempRock.specialJewel == 0 || tempRock.specialJewel == 3 || tempRock.specialJewel == 4){
						setupTypeRock(tempRock, 7);
					}
				}
			}
		}
		
		checkRock();
	}
	
	/// <summary>
	/// Rocks stay in place while jewels move, so after any move or re-deal each jewel is given the
	/// rock value of the cell it now occupies.
	/// </summary>
	void checkRock(){
		if(!isRock){
			return;
		}
		
		for (int i = 1; i <= gNumRows; i++) {
			for (int j = 1; j <= gNumCols; j++) {
				JewRock tempRock = rockAt(i, j);
				JewJewel tempJewel = jewelAt(i, j);
				tempJewel.setRock(tempRock.specialJewel);
			}
		}
	}
	
	/// <summary>
	/// Counts rock and jelly cells that hold getType. In devil-fruit mode it instead returns the
	/// number of eggs still to drop plus those on the board.
	/// </summary>
	public int checkClearRock(int getType, bool getIsDevilFruit){
		int i;
		int j;
		JewRock tempRock;
		JewJewel tempObj;
		int countClear = 0;
		for (i = 1; i <= gNumRows; i++) {
			for (j = 1; j <= gNumCols; j++) {
				tempRock = rockAt(i, j);
				tempObj = jewelAt(i, j);
				if(tempRock.specialJewel == getType){
					countClear++;
				}
			}
		}
		for (i = 1; i <= gNumRows; i++) {
			for (j = 1; j <= gNumCols; j++) {
				tempRock = jellyAt(i, j);
				tempObj = jewelAt(i, j);
				if(tempRock.specialJewel == getType){
					countClear++;
				}
			}
		}
		
		if(getIsDevilFruit){
			if(eggArray.Count == 0 && remainEggArray.Count == 0)
				return 0;
			
			return eggArray.Count+remainEggArray.Count;
		}
		
		return countClear;
	}
	
	/// <summary>
	/// A re-deal retypes every jewel, so the eggs that were on the board are placed again. The list
	/// is emptied, and the same number of random ordinary cells without rock 5 become type 11 with
	/// no special.
	/// </summary>
	void refreshEggMoveDown(){
		int i;
		int j;
		int k;
		
		JewRock tempRock;
		JewJewel tempObj;
		bool isRunning = true;
		int tempLast = 0;
		
		if(remainEggArray != null){
			tempLast = remainEggArray.Count;
			for (i = 0; i < tempLast; i++) {
				remainEggArray.RemoveAt(0);
			}
			
			for (i = 0; i < tempLast; i++) {
				while(isRunning){
					j = Random.Range(1, gNumRows+1);
					k = Random.Range(1, gNumCols+1);
					tempRock = rockAt(j, k);
					tempObj = jewelAt(j, k);
					
					if(tempRock.specialJewel != 5 && tempObj.typeJewel < 10){
						tempObj.setTypeJewel(11);
						tempObj.setSpecialJewel(0);
						
						remainEggArray.Add(tempObj);
						
						isRunning = false;
					}
				}
				// isRunning is reset after each egg so the next egg draws again.
				isRunning = true;
			}
		}
	}
	
	/// <summary>
	/// Called on a recycled jewel that is not blank, while eggs remain to drop. With no egg on the
	/// board there is a 1 in 3 chance. With one on the board the chance is 1 in (gNumRows + 1 - its
	/// row), which grows as the egg descends: 1 in 2 at row 8 of 9, 1 in 9 at row 1. With two or
	/// more eggs on the board, no egg is added.
	/// </summary>
	void insertEggMoveDown(JewJewel getJewel){
		if(getJewel.isBlank()){
			return;
		}
		
		if(eggArray.Count > 0){
			if(remainEggArray.Count == 0){
				int ran = Random.Range(0, 3);
				if(ran == 0){
					int tempType = eggArray[0];
					eggArray.RemoveAt(0);
					getJewel.setTypeJewel(tempType);
					getJewel.setSpecialJewel(0);
					
					remainEggArray.Add(getJewel);
				}
			}
			else if(remainEggArray.Count == 1){
				JewJewel tempObj = remainEggArray[0];
				int ran = Random.Range(0, gNumRows+1 - tempObj.pRow);
				if(ran == 0){
					int tempType = eggArray[0];
					eggArray.RemoveAt(0);
					getJewel.setTypeJewel(tempType);
					getJewel.setSpecialJewel(0);
					
					remainEggArray.Add(getJewel);
				}
			}
		}
	}
	
	/// <summary>
	/// An egg that reaches the bottom row becomes type 1, and a bomb goes off on its cell. Removing
	/// it shifts the list, so the index steps back one.
	/// </summary>
	void checkEggMoveDown(){
		for (int i = 0; i < remainEggArray.Count; i++) {
			JewJewel tempObj = remainEggArray[i];
			
			if(tempObj.pRow >= gNumRows){
		        tempObj.setTypeJewel(1);
		        tempObj.setSpecialJewel(0);
				remainEggArray.RemoveAt(i);
				i--;
				
				evaluateSpecialMatch(JewGameData.enumSpecialJewelBomb, tempObj);
			}
		}
	}
	
	/// <summary>
	/// An ordinary target becomes type 5 first, even when the mode then blocks the effect. Item 1
	/// clears the row, item 2 the column, and item 3 or any other gives a bomb.
	/// </summary>
	void insertItemJewel(int getType, JewJewel getJewel){
		if(getJewel.typeJewel < 10){
			getJewel.setTypeJewel(5);
		}
		
		if ((gMode != NORMAL) && (gMode != HINT)) {
			return;
		}
		
		if(getType == 1){
			evaluateSpecialMatch(JewGameData.enumSpecialJewelMove2, getJewel);
		}
		else if(getType == 2){
			evaluateSpecialMatch(JewGameData.enumSpecialJewelMove3, getJewel);
		}
		else if(getType == 3){
			evaluateSpecialMatch(JewGameData.enumSpecialJewelBomb, getJewel);
		}
		else{
			evaluateSpecialMatch(JewGameData.enumSpecialJewelBomb, getJewel);
		}
	}
	
	/// <summary>
	/// Resets every typeMatch mark to 0 before the next step.
	/// </summary>
	void resetTypeMatch () {
		JewJewel tempObj;
		
		for (int i = 1; i <= gNumRows; i++) {
			for (int j = 1; j <= gNumCols; j++) {
				tempObj = jewelAt(i, j);
				tempObj.typeMatch = 0;
			}
		}
	}
	
	/// <summary>
	/// Runs after each player swap on the rock board. Jewels with special 8 move, jewels with
	/// special 9 climb, and a new special 9 may appear. A special 8 jewel trades its type and
	/// marker with the first movable ordinary neighbour, trying left, right, up and down in that
	/// order.
	/// </summary>
	void checkFlyJewel () {
		if(!isRock){
			return;
		}
		
		int i;
		int j;
		
		JewJewel tempObj;
		JewJewel tempObj2;
		int tempType;
		
		bool isChanged = false;
		int limitChange = 0;
		
		for (i = 1; i <= gNumRows; i++) {
			for (j = 1; j <= gNumCols; j++) {
				tempObj = jewelAt(i, j);
				
				if(tempObj.specialJewel == 8 && tempObj.isCanMove){
					isChanged = true;
					
					if(isChanged && tempObj.pCol > 1){
						tempObj2 = jewelAt(i, j - 1);
						if(tempObj2.isCanMove && tempObj2.specialJewel != 8 && tempObj2.typeJewel < 10){
							tempType = tempObj.typeJewel;
							tempObj.setTypeJewel(tempObj2.typeJewel);
							tempObj2.setTypeJewel(tempType);
							
							tempObj.setSpecialJewel(0);
							tempObj2.setSpecialJewel(8);
							
							limitChange++;
							
							isChanged = false;
						}
					}
					
					if(isChanged && tempObj.pCol < gNumCols){
						tempObj2 = jewelAt(i, j + 1);
						if(tempObj2.isCanMove && tempObj2.specialJewel != 8 && tempObj2.typeJewel < 10){
							tempType = tempObj.typeJewel;
							tempObj.setTypeJewel(tempObj2.typeJewel);
							tempObj2.setTypeJewel(tempType);
							
							tempObj.setSpecialJewel(0);
							tempObj2.setSpecialJewel(8);
							
							limitChange++;
							
							isChanged = false;
						}
					}
					
					if(isChanged && tempObj.pRow > 1){
						tempObj2 = jewelAt(i - 1, j);
						if(tempObj2.isCanMove && tempObj2.specialJewel != 8 && tempObj2.typeJewel < 10){
							tempType = tempObj.typeJewel;
							tempObj.setTypeJewel(tempObj2.typeJewel);
							tempObj2.setTypeJewel(tempType);
							
							tempObj.setSpecialJewel(0);
							tempObj2.setSpecialJewel(8);
							
							limitChange++;
							
							isChanged = false;
						}
					}
					
					if(isChanged && tempObj.pRow < gNumRows){
						tempObj2 = jewelAt(i + 1, j);
						if(tempObj2.isCanMove && tempObj2.specialJewel != 8 && tempObj2.typeJewel < 10){
							tempType = tempObj.typeJewel;
							tempObj.setTypeJewel(tempObj2.typeJewel);
							tempObj2.setTypeJewel(tempType);
							
							tempObj.setSpecialJewel(0);
							tempObj2.setSpecialJewel(8);
							
							limitChange++;
							
							isChanged = false;
						}
					}
				}
				
				// Once two trades are done, the inner column loop is left.
				if(limitChange >= 2){
					break;
				}
			}
		}
		
		// Each special 9 jewel trades type and special with the jewel above if that jewel can move
		// and is ordinary, or if its own type is 20 or more. Rows are walked from the top, so a
		// jewel that moved up is not seen again and climbs one row per call. A special 9 jewel
		// already in row 1 has an effect: in fight mode varWarrior1 loses all its hit points,
		// otherwise all remaining moves are used up.
		for (i = 1; i <= gNumRows; i++) {
			for (j = 1; j <= gNumCols; j++) {
				tempObj = jewelAt(i, j);
				
				if(tempObj.specialJewel == 9 && tempObj.isCanMove){
					if(tempObj.pRow > 1){
						tempObj2 = jewelAt(i - 1, j);
						if(tempObj2.isCanMove && (tempObj2.typeJewel < 10 || tempObj.typeJewel >= 20)){
							tempType = tempObj.typeJewel;
							tempObj.setTypeJewel(tempObj2.typeJewel);
							tempObj2.setTypeJewel(tempType);
							
							tempObj.setSpecialJewel(tempObj2.specialJewel);
							tempObj2.setSpecialJewel(9);
						}
					}
					else if(tempObj.pRow == 1){
						JewGameData.varMenuGamePlayEffectMove.shootJewel(tempObj, JewGameData.enumSpecialJewelBlackBomb);
						if(isFighting){
							JewGameData.varMenuGamePlayMove.varWarrior1.updateHP(-JewGameData.varMenuGamePlayMove.varWarrior1.hp);
						}
						else{
							JewGameData.varMenuGamePlayMove.useMoveGame(JewGameData.varMenuGamePlayMove.numberMove);
						}
					}
				}
			}
		}
		
		// Tries up to gNumCols random bottom cells. The first one that is not already special 9,
		// not of types 10 to 19 and not blank gets special 9.
		if(isInsertSpecialJewelFly){
			for (j = 1; j <= gNumCols; j++) {
				int tempGetCol = Random.Range(1, gNumCols+1);
				tempObj = jewelAt(gNumRows, tempGetCol);
				
				if(tempObj.specialJewel == 9){
					continue;
				}
				
				if(tempObj.typeJewel >= 10 && tempObj.typeJewel < 20){
					continue;
				}
				
				if(tempObj.isBlank()){
					continue;
				}
				
				tempObj.setSpecialJewel(9);
				break;
			}
		}
	}
	
	/// <summary>
	/// Copy of getArray from getIndex to the end; Slice(array, 0) copies the whole array.
	/// </summary>
	int[] Slice(int[] getArray, int getIndex){
		int[] result = new int[getArray.Length - getIndex];
		for (int i = 0; i < result.Length; i++) {
			result[i] = getArray[i+getIndex];
		}
		
		return result;
	}
	
	/// <summary>
	/// New array without getNumber elements starting at getIndex. {1, 2, 3, 4, 5, 6} with index 2
	/// and count 1 gives {1, 2, 4, 5, 6}.
	/// </summary>
	int[] Splice(int[] getArray, int getIndex, int getNumber){
		int[] result = new int[getArray.Length - getNumber];
		for (int i = 0; i < result.Length; i++) {
			if(i < getIndex){
				result[i] = getArray[i];
			}
			else if(i >= getIndex){
				result[i] = getArray[i + getNumber];
			}
		}
		
		return result;
	}
	
	/// <summary>
	/// Builds the rock and jelly layers and lays out the current mission. Both branches set a
	/// 9-by-9 board. One JewRock is created per cell in each layer with value 0, hidden when isRock
	/// is false. The mission branch then sets gNumTypes and gTypesArray, queues eggs, and writes
	/// overlay types through setupTypeRock. Missions with no branch keep the type values from init.
	/// </summary>
	void setUpRock () {
		
		if(JewGameData.isFighting==false){
			gNumRows = 9;
			gNumCols = 9;
		}
		else{
			gNumRows = 9;
			gNumCols = 9;
		}
		
		rootRock_MCA = new JewRock[gNumRows * gNumCols + 1];
		gRock = new int[gNumRows + 1][];
		
		int i;
		int j;
		int[] tempArray;
		int tItem;
		GameObject rock_mC;
		JewRock rootRock;
		
		int specialRock;

		// Same row-major id scheme as the jewel grid, so rockAt and jewelAt agree on every cell.
		tItem = 1;
		i = 1;
		while (i <= gNumRows) {
			gRock[i] = new int[gNumCols + 1];
			j = 1;
			while (j <= gNumCols) {
				int keys = tItem;
				rock_mC = Instantiate(JewGameData.objData.objRock, Vector3.zero, thisTransform.rotation) as GameObject;
				rootRock = rock_mC.GetComponent<JewRock>();
				
				rootRock_MCA[keys] = rootRock;
				tempArray = gRock[i];
				tempArray[j] = tItem;
				
				rootRock.pRow = i;
				rootRock.pCol = j;
				rootRock.pID = tItem;
				rootRock.orginPosition = thisTransform.position;
				rootRock.setX((j - 0.5f) * gJewelWidth);
				rootRock.setY((i - 0.5f) * gJewelHeight);
				rootRock.pFrameTimer = -1;
				
				specialRock = 0;
				rootRock.setSpecialJewel(specialRock);
				
				tItem++;
				
				if(isRock==false){
					rootRock.thisTransform.gameObject.SetActiveRecursively(false);
				}
				
				j++;
			}
			
			i++;
		}
		
		rootJelly_MCA = new JewRock[gNumRows * gNumCols + 1];
		gJelly = new int[gNumRows + 1][];
		tItem = 1;
		i = 1;
		while (i <= gNumRows) {
			gJelly[i] = new int[gNumCols + 1];
			j = 1;
			while (j <= gNumCols) {
				int keys = tItem;
				rock_mC = Instantiate(JewGameData.objData.objRock, Vector3.zero, thisTransform.rotation) as GameObject;
				rootRock = rock_mC.GetComponent<JewRock>();
				
				rootJelly_MCA[keys] = rootRock;
				tempArray = gJelly[i];
				tempArray[j] = tItem;
				
				rootRock.pRow = i;
				rootRock.pCol = j;
				rootRock.pID = tItem;
				rootRock.orginPosition = thisTransform.position;
				rootRock.setX((j - 0.5f) * gJewelWidth);
				rootRock.setY((i - 0.5f) * gJewelHeight);
				rootRock.pFrameTimer = -1;
				
				specialRock = 0;
				
				rootRock.setSpecialJewel(specialRock);
				
				tItem++;
				
				if(isRock==false){
					rootRock.thisTransform.gameObject.SetActiveRecursively(false);
				}
				
				j++;
			}
			
			i++;
        }

        
		// The egg lists start empty for each game; the egg missions below fill eggArray.
		eggArray = new List<int>();
		remainEggArray = new List<JewJewel>();
		
		JewRock tempObj;
		
		// Mission 1 puts rock type 5 on every cell of rows 6 to 9.
		if(JewGameData.currentMission == 1){
			gNumTypes = 5;
			gTypesArray = new int[]{1, 2, 3, 4, 5};
			
			for (i = 6; i <= gNumRows; i++) {
				for (j = 1; j <= gNumCols; j++) {
					tempObj = rockAt(i, j);
					setupTypeRock(tempObj, 5);
				}
			}
		}
		else if(JewGameData.currentMission == 2){
			gNumTypes = 5;
			gTypesArray = new int[]{1, 2, 3, 4, 5};
			
			for (i = 5; i <= gNumRows; i++) {
				for (j = 1; j <= gNumCols; j++) {
					tempObj = rockAt(i, j);
					setupTypeRock(tempObj, 5);
				}
			}
			
			for (i = 1; i <= gNumRows; i++) {
				tempObj = rockAt(i, 5);
				setupTypeRock(tempObj, 5);
			}
		}
		else if(JewGameData.currentMission == 3){
			gNumTypes = 5;
			gTypesArray = new int[]{1, 2, 3, 4, 5};
			for (i = 7; i <= gNumRows; i++) {
				for (j = 1; j <= gNumCols; j++) {
					tempObj = rockAt(i, j);
					setupTypeRock(tempObj, 5);
				}
			}
			
			for (i = 1; i <= gNumRows; i++) {
				tempObj = rockAt(i, 1);
				setupTypeRock(tempObj, 5);
				tempObj = rockAt(i, gNumCols);
				setupTypeRock(tempObj, 5);
			}
		}
		else if(JewGameData.currentMission == 4){
			gNumTypes = 5;
			gTypesArray = new int[]{1, 2, 3, 4, 5};
		}
		else if(JewGameData.currentMission == 5){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			for (i = 3; i <= gNumRows-2; i++) {
				for (j = 1; j <= gNumCols; j++) {
					tempObj = jellyAt(i, j);
					setupTypeRock(tempObj, 4);
				}
			}
		}
		else if(JewGameData.currentMission == 6){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			
			for (i = 5; i <= gNumRows; i++) {
				for (j = 1; j <= gNumCols; j++) {
					tempObj = jellyAt(i, j);
					setupTypeRock(tempObj, 4);
				}
			}
			
			tempObj = rockAt(1, 1);
			setupTypeRock(tempObj, 1);
			tempObj = rockAt(1, 9);
			setupTypeRock(tempObj, 1);
			tempObj = rockAt(9, 1);
			setupTypeRock(tempObj, 1);
			tempObj = rockAt(9, 9);
			setupTypeRock(tempObj, 1);
			
			// A single row: row 2, columns 3 to 7.
			for (i = 2; i <= 2; i++) {
				for (j = 3; j <= 7; j++) {
					tempObj = rockAt(i, j);
					setupTypeRock(tempObj, 1);
				}
			}
		}
		else if(JewGameData.currentMission == 7){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			
			for (i = 1; i <= gNumRows; i++) {
				for (j = 1; j <= gNumCols; j++) {
					tempObj = jellyAt(i, j);
					setupTypeRock(tempObj, 4);
				}
			}
		}
		else if(JewGameData.currentMission == 8){
			gNumTypes = 5;
			gTypesArray = new int[]{1, 2, 3, 4, 5};
			
			for (i = 1; i <= gNumRows; i++) {
				for (j = 1; j <= gNumCols; j++) {
					tempObj = jellyAt(i, j);
					setupTypeRock(tempObj, 4);
				}
			}
			
			tempObj = rockAt(2, 1);
			setupTypeRock(tempObj, 5);
			tempObj = rockAt(2, gNumCols);
			setupTypeRock(tempObj, 5);
			tempObj = rockAt(4, 1);
			setupTypeRock(tempObj, 5);
			tempObj = rockAt(4, gNumCols);
			setupTypeRock(tempObj, 5);
			tempObj = rockAt(6, 1);
			setupTypeRock(tempObj, 5);
			tempObj = rockAt(6, gNumCols);
			setupTypeRock(tempObj, 5);
			tempObj = rockAt(8, 1);
			setupTypeRock(tempObj, 5);
			tempObj = rockAt(8, gNumCols);
			setupTypeRock(tempObj, 5);
			tempObj = rockAt(1, 2);
			setupTypeRock(tempObj, 5);
			tempObj = rockAt(gNumRows, 2);
			setupTypeRock(tempObj, 5);
			tempObj = rockAt(1, 4);
			setupTypeRock(tempObj, 5);
			tempObj = rockAt(gNumRows, 4);
			setupTypeRock(tempObj, 5);
			tempObj = rockAt(1, 6);
			setupTypeRock(tempObj, 5);
			tempObj = rockAt(gNumRows, 6);
			setupTypeRock(tempObj, 5);
			tempObj = rockAt(1, 8);
			setupTypeRock(tempObj, 5);
			tempObj = rockAt(gNumRows, 8);
			setupTypeRock(tempObj, 5);
		}
		else if(JewGameData.currentMission == 9){
			gNumTypes = 5;
			gTypesArray = new int[]{1, 2, 3, 4, 5};
			
			for (i = 6; i <= gNumRows; i++) {
				for (j = 1; j <= gNumCols; j++) {
					tempObj = jellyAt(i, j);
					setupTypeRock(tempObj, 4);
				}
			}
			
			for (i = 5; i <= 5; i++) {
				for (j = 1; j <= gNumCols; j++) {
					tempObj = rockAt(i, j);
					setupTypeRock(tempObj, 5);
				}
			}
		}
		else if(JewGameData.currentMission == 10){
			gNumTypes = 5;
			gTypesArray = new int[]{1, 2, 3, 4, 5};
			
			for (i = 5; i <= gNumRows; i++) {
				for (j = 1; j <= gNumCols; j++) {
					tempObj = jellyAt(i, j);
					setupTypeRock(tempObj, 4);
				}
			}
			
			for (i = 3; i <= 4; i++) {
				for (j = 1; j <= gNumCols; j++) {
					tempObj = rockAt(i, j);
					setupTypeRock(tempObj, 5);
				}
			}
		}
		else if(JewGameData.currentMission == 11){
			gNumTypes = 5;
			gTypesArray = new int[]{1, 2, 3, 4, 5};
			
			for (i = 1; i <= gNumRows; i++) {
				for (j = 1; j <= gNumCols; j++) {
					tempObj = jellyAt(i, j);
					setupTypeRock(tempObj, 4);
				}
			}
			
			for (i = 3; i <= 4; i++) {
				for (j = 1; j <= gNumCols; j++) {
					tempObj = rockAt(i, j);
					setupTypeRock(tempObj, 5);
				}
			}
		}
		else if(JewGameData.currentMission == 12){
			gNumTypes = 5;
			gTypesArray = new int[]{1, 2, 3, 4, 5};
		}
		else if(JewGameData.currentMission == 13){
			// Egg missions queue types 11 to 14 or 11 to 16. These never match, and each egg
			// leaves the board through checkEggMoveDown.
			isDevilEgg = true;
			eggArray.Add(11);
			eggArray.Add(12);
			eggArray.Add(13);
			eggArray.Add(14);
			
			gNumTypes = 5;
			gTypesArray = new int[]{1, 2, 3, 4, 5};
		}
		else if(JewGameData.currentMission == 14){
			isDevilEgg = true;
			eggArray.Add(11);
			eggArray.Add(12);
			eggArray.Add(13);
			eggArray.Add(14);
			
			gNumTypes = 5;
			gTypesArray = new int[]{1, 2, 3, 4, 5};
			
			for (i = 2; i <= 2; i++) {
				for (j = 3; j <= 7; j++) {
					tempObj = rockAt(i, j);
					setupTypeRock(tempObj, 1);
				}
			}
		}
		else if(JewGameData.currentMission == 15){
			isDevilEgg = true;
			eggArray.Add(11);
			eggArray.Add(12);
			eggArray.Add(13);
			eggArray.Add(14);
			eggArray.Add(15);
			eggArray.Add(16);

            gNumTypes = 5;
			gTypesArray = new int[]{1, 2, 3, 4, 5};
			
			for (i = 2; i <= 2; i++) {
				for (j = 3; j <= 7; j++) {
					tempObj = rockAt(i, j);
					setupTypeRock(tempObj, 1);
				}
			}
		}
		else if(JewGameData.currentMission == 16){
			gNumTypes = 5;
			gTypesArray = new int[]{1, 2, 3, 4, 5};
			
			for (i = 1; i <= gNumRows; i++) {
				for (j = 1; j <= gNumCols; j++) {
					tempObj = jellyAt(i, j);
					setupTypeRock(tempObj, 4);
				}
			}
			
			for (i = 1; i <= gNumRows; i++) {
				tempObj = rockAt(i, 1);
				setupTypeRock(tempObj, 5);
				tempObj = rockAt(i, gNumCols);
				setupTypeRock(tempObj, 5);
			}
		}
		else if(JewGameData.currentMission == 17){
			isDevilEgg = true;
			eggArray.Add(11);
			eggArray.Add(12);
			eggArray.Add(13);
			eggArray.Add(14);
			eggArray.Add(15);
			eggArray.Add(16);
			
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			// Staircase of rock 5: column j from 1 to 5 from row 5 + j down, and columns 6 and up
			// from row 6 + gNumRows - j down.
			for (j = 1; j <= 5; j++) {
				for (i = 5+j; i <= gNumRows; i++) {
					tempObj = rockAt(i, j);
					setupTypeRock(tempObj, 5);
				}
			}
			for (j = 6; j <= gNumCols; j++) {
				for (i = 6+gNumRows-j; i <= gNumRows; i++) {
					tempObj = rockAt(i, j);
					setupTypeRock(tempObj, 5);
				}
			}
		}
		else if(JewGameData.currentMission == 18){
			isDevilEgg = true;
			eggArray.Add(11);
			eggArray.Add(12);
			eggArray.Add(13);
			eggArray.Add(14);
			
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			
			for (i = 7; i <= gNumRows; i++) {
				for (j = 1; j <= gNumCols; j++) {
					tempObj = rockAt(i, j);
					setupTypeRock(tempObj, 5);
				}
			}
		}
		else if(JewGameData.currentMission == 19){
			isDevilEgg = true;
			eggArray.Add(11);
			eggArray.Add(12);
			eggArray.Add(13);
			eggArray.Add(14);
			eggArray.Add(15);
			eggArray.Add(16);
			
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			
			for (i = 7; i <= gNumRows; i++) {
				for (j = 1; j <= gNumCols; j++) {
					tempObj = rockAt(i, j);
					setupTypeRock(tempObj, 5);
				}
			}
		}
		else if(JewGameData.currentMission == 20){
			gNumTypes = 5;
			gTypesArray = new int[]{1, 2, 3, 4, 5};
		}
		else if(JewGameData.currentMission == 21){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			for (i = 3; i <= gNumRows-2; i++) {
				for (j = 1; j <= gNumCols; j++) {
					tempObj = jellyAt(i, j);
					setupTypeRock(tempObj, 4);
				}
			}
			
			for (i = 2; i <= 2; i++) {
				for (j = 3; j <= 4; j++) {
					tempObj = rockAt(i, j);
					setupTypeRock(tempObj, 2);
				}
			}
			for (i = 5; i <= 5; i++) {
				for (j = 5; j <= 6; j++) {
					tempObj = rockAt(i, j);
					setupTypeRock(tempObj, 2);
				}
			}
		}
		else if(JewGameData.currentMission == 22){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			
			for (i = 5; i <= gNumRows; i++) {
				for (j = 1; j <= gNumCols; j++) {
					tempObj = jellyAt(i, j);
					setupTypeRock(tempObj, 4);
				}
			}
			
			tempObj = rockAt(4, 4);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(4, 6);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(6, 4);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(6, 6);
			setupTypeRock(tempObj, 2);
		}
		else if(JewGameData.currentMission == 23){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			
			for (i = 1; i <= gNumRows; i++) {
				for (j = 1; j <= gNumCols; j++) {
					tempObj = jellyAt(i, j);
					setupTypeRock(tempObj, 4);
				}
			}
			
			tempObj = rockAt(4, 1);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(4, 9);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(6, 1);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(6, 9);
			setupTypeRock(tempObj, 2);
		}
		else if(JewGameData.currentMission == 24){
			gNumTypes = 5;
			gTypesArray = new int[]{1, 2, 3, 4, 5};
			
			for (i = 1; i <= gNumRows; i++) {
				for (j = 1; j <= gNumCols; j++) {
					tempObj = jellyAt(i, j);
					setupTypeRock(tempObj, 4);
				}
			}
			
			tempObj = rockAt(2, 1);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(2, gNumCols);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(4, 1);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(4, gNumCols);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(6, 1);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(6, gNumCols);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(8, 1);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(8, gNumCols);
			setupTypeRock(tempObj, 2);
		}
		else if(JewGameData.currentMission == 25){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			
			for (i = 1; i <= gNumRows; i++) {
				for (j = 4; j <= 6; j++) {
					tempObj = jellyAt(i, j);
					setupTypeRock(tempObj, 3);
				}
			}
			
			for (j = 5; j <= 5; j++) {
				for (i = 1; i <= gNumRows; i++) {
					tempObj = rockAt(i, j);
					setupTypeRock(tempObj, 6);
				}
			}
			
			for (i = 1; i <= gNumRows; i++) {
				tempObj = rockAt(i, 4);
				setupTypeRock(tempObj, 5);
				tempObj = rockAt(i, 6);
				setupTypeRock(tempObj, 5);
			}
		}
		else if(JewGameData.currentMission == 26){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			
			for (i = 6; i <= gNumRows; i++) {
				for (j = 1; j <= gNumCols; j++) {
					tempObj = jellyAt(i, j);
					setupTypeRock(tempObj, 3);
				}
			}
			
			for (i = 6; i <= gNumRows; i++) {
				for (j = 1; j <= gNumCols; j++) {
					// Cells whose row and column have the same parity, forming a checkerboard:
					// (6,6), (6,8), (7,7), (7,9) and so on.
					if(((i%2==0 && j%2==0) || (i%2==1 && j%2==1))==true){
						tempObj = rockAt(i, j);
						setupTypeRock(tempObj, 6);
                    }
                }
            }
		}
		else if(JewGameData.currentMission == 27){
			isDevilEgg = true;
			eggArray.Add(11);
			eggArray.Add(12);
			eggArray.Add(13);
			eggArray.Add(14);
			eggArray.Add(15);
			eggArray.Add(16);
			
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			for (i = 1; i <= gNumRows; i++) {
				// Main diagonal: (1,1), (2,2) through (9,9).
				tempObj = rockAt(i, i);
				setupTypeRock(tempObj, 6);
			}
		}
		else if(JewGameData.currentMission == 28){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			
			for (i = 5; i <= gNumRows; i++) {
				for (j = 1; j <= gNumCols; j++) {
					tempObj = jellyAt(i, j);
					setupTypeRock(tempObj, 4);
				}
			}
			
			for (i = 5; i <= 5; i++) {
				for (j = 1; j <= gNumCols; j++) {
					tempObj = rockAt(i, j);
					setupTypeRock(tempObj, 6);
				}
			}
			
			tempObj = rockAt(4, 1);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(4, 4);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(4, 6);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(4, 9);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(6, 1);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(6, 4);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(6, 6);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(6, 9);
			setupTypeRock(tempObj, 2);
		}
		else if(JewGameData.currentMission == 29){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			
			for (i = 3; i <= gNumRows-2; i++) {
				for (j = 3; j <= gNumCols-2; j++) {
					tempObj = jellyAt(i, j);
					setupTypeRock(tempObj, 3);
				}
			}
			
			for (i = 3; i <= gNumRows-2; i++) {
				for (j = 3; j <= gNumCols-2; j++) {
					if(((i%2==0 && j%2==0) || (i%2==1 && j%2==1))==true){
						tempObj = rockAt(i, j);
						setupTypeRock(tempObj, 6);
                    }
                }
            }
		}
		else if(JewGameData.currentMission == 30){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			
			for (i = 1; i <= gNumRows; i++) {
				tempObj = jellyAt(i, 1);
				setupTypeRock(tempObj, 3);
				tempObj = jellyAt(i, gNumCols);
				setupTypeRock(tempObj, 3);
			}
			
			for (i = 4; i <= gNumRows-3; i++) {
				tempObj = rockAt(i, 5);
				setupTypeRock(tempObj, 1);
			}
			
			for (i = 1; i <= gNumRows; i++) {
				tempObj = rockAt(i, 1);
				setupTypeRock(tempObj, 6);
				tempObj = rockAt(i, gNumCols);
				setupTypeRock(tempObj, 6);
			}
		}
		else if(JewGameData.currentMission == 31){
			isDevilEgg = true;
			eggArray.Add(11);
			eggArray.Add(12);
			eggArray.Add(13);
			eggArray.Add(14);
			eggArray.Add(15);
			eggArray.Add(16);
			
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			for (j = 1; j <= gNumCols; j++) {
				tempObj = rockAt(gNumRows-1, j);
				setupTypeRock(tempObj, 5);
				
				tempObj = rockAt(gNumRows, j);
				setupTypeRock(tempObj, 6);
			}
		}
		else if(JewGameData.currentMission == 32){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			
			for (i = 1; i <= gNumRows; i++) {
				for (j = 1; j <= gNumCols; j++) {
					tempObj = jellyAt(i, j);
					setupTypeRock(tempObj, 4);
				}
			}
			
			for (i = 1; i <= gNumRows; i++) {
				tempObj = rockAt(i, 1);
				setupTypeRock(tempObj, 6);
				tempObj = rockAt(i, gNumCols);
				setupTypeRock(tempObj, 6);
			}

            tempObj = rockAt(2, 1);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(2, gNumCols);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(4, 1);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(4, gNumCols);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(6, 1);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(6, gNumCols);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(8, 1);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(8, gNumCols);
			setupTypeRock(tempObj, 2);
		}
		else if(JewGameData.currentMission == 33){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			for (i = 5; i <= gNumRows; i++) {
				for (j = 1; j <= gNumCols; j++) {
					tempObj = jellyAt(i, j);
					setupTypeRock(tempObj, 3);
				}
			}
			
			for (j = 1; j <= gNumCols; j++) {
				tempObj = rockAt(5, j);
				setupTypeRock(tempObj, 5);
				
				tempObj = rockAt(6, j);
				setupTypeRock(tempObj, 7);
			}
		}
		else if(JewGameData.currentMission == 34){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			for (i = 7; i <= gNumRows; i++) {
				for (j = 1; j <= gNumCols; j++) {
					tempObj = jellyAt(i, j);
					setupTypeRock(tempObj, 3);
				}
			}
			
			for (j = 1; j <= gNumCols; j++) {
				tempObj = rockAt(gNumRows-2, j);
				setupTypeRock(tempObj, 5);
				
				tempObj = rockAt(gNumRows-1, j);
				setupTypeRock(tempObj, 6);
				
				tempObj = rockAt(gNumRows, j);
				setupTypeRock(tempObj, 7);
			}
		}
		else if(JewGameData.currentMission == 35){
			isDevilEgg = true;
			eggArray.Add(11);
			eggArray.Add(12);
			eggArray.Add(13);
			eggArray.Add(14);
			eggArray.Add(15);
			eggArray.Add(16);
			
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			for (j = 1; j <= gNumCols; j++) {
				tempObj = rockAt(5, j);
				setupTypeRock(tempObj, 6);
				
				tempObj = rockAt(gNumRows, j);
				setupTypeRock(tempObj, 7);
			}
		}
		else if(JewGameData.currentMission == 36){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			
			for (i = 1; i <= gNumRows; i++) {
				for (j = 1; j <= gNumCols; j++) {
					tempObj = jellyAt(i, j);
					setupTypeRock(tempObj, 3);
				}
			}
			
			for (i = 1; i <= gNumRows; i++) {
				tempObj = rockAt(i, 1);
				setupTypeRock(tempObj, 6);
				tempObj = rockAt(i, gNumCols);
				setupTypeRock(tempObj, 6);
			}
			
			tempObj = rockAt(1, 2);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(gNumRows, 2);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(1, 4);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(gNumRows, 4);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(1, 6);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(gNumRows, 6);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(1, 8);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(gNumRows, 8);
			setupTypeRock(tempObj, 2);
		}
		else if(JewGameData.currentMission == 37){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			
			for (i = 4; i <= 6; i++) {
				for (j = 1; j <= gNumCols; j++) {
					tempObj = jellyAt(i, j);
					setupTypeRock(tempObj, 3);
				}
			}
			
			for (j = 1; j <= gNumCols; j++) {
				tempObj = rockAt(4, j);
				setupTypeRock(tempObj, 5);
				
				tempObj = rockAt(5, j);
				setupTypeRock(tempObj, 7);
				
				tempObj = rockAt(6, j);
				setupTypeRock(tempObj, 5);
			}
		}
		else if(JewGameData.currentMission == 38){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			for (j = 1; j <= 5; j++) {
				for (i = 5+j; i < gNumRows; i++) {
					tempObj = rockAt(i, j);
					setupTypeRock(tempObj, 5);
					
					tempObj = jellyAt(i, j);
					setupTypeRock(tempObj, 3);
				}
			}
			for (j = 6; j <= gNumCols; j++) {
				for (i = 6+gNumRows-j; i < gNumRows; i++) {
					tempObj = rockAt(i, j);
					setupTypeRock(tempObj, 5);
					
					tempObj = jellyAt(i, j);
					setupTypeRock(tempObj, 3);
				}
			}
			
			for (j = 1; j <= gNumCols; j++) {
				tempObj = rockAt(gNumRows, j);
				setupTypeRock(tempObj, 7);
				
				tempObj = jellyAt(gNumRows, j);
				setupTypeRock(tempObj, 3);
			}
		}
		else if(JewGameData.currentMission == 39){
			isDevilEgg = true;
			
			eggArray.Add(11);
			eggArray.Add(12);
			eggArray.Add(13);
			eggArray.Add(14);
			eggArray.Add(15);
			eggArray.Add(16);
			
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			
			for (j = 1; j <= gNumCols; j++) {
				tempObj = rockAt(gNumRows-1, j);
				setupTypeRock(tempObj, 5);
				
				tempObj = rockAt(gNumRows-2, j);
				setupTypeRock(tempObj, 6);
				
				tempObj = rockAt(gNumRows, j);
				setupTypeRock(tempObj, 7);
			}
		}
		else if(JewGameData.currentMission == 40){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			
			for (i = 1; i <= gNumRows; i++) {
				for (j = 1; j <= gNumCols; j++) {
					tempObj = jellyAt(i, j);
					setupTypeRock(tempObj, 3);
				}
			}
			
			for (i = 5; i <= 5; i++) {
				for (j = 1; j <= gNumCols; j+=2) {
					tempObj = rockAt(i, j);
					setupTypeRock(tempObj, 7);
				}
			}
		}
		else if(JewGameData.currentMission == 41){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			for (i = 3; i <= gNumRows-2; i++) {
				for (j = 1; j <= gNumCols; j++) {
					tempObj = jellyAt(i, j);
					setupTypeRock(tempObj, 3);
				}
			}
			
			for (i = 1; i <= gNumRows; i++) {
				tempObj = rockAt(i, i);
				setupTypeRock(tempObj, 6);
				
				// Anti-diagonal: (9,1), (8,2) through (1,9). Together with the main diagonal it
				// forms an X.
				tempObj = rockAt(gNumRows-i+1, i);
				setupTypeRock(tempObj, 6);
			}
		}
		else if(JewGameData.currentMission == 42){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			for (i = 5; i <= gNumRows; i++) {
				for (j = 1; j <= gNumCols; j++) {
					tempObj = jellyAt(i, j);
					setupTypeRock(tempObj, 3);
				}
			}
			
			for (i = 1; i <= gNumRows; i++) {
				tempObj = rockAt(i, 5);
				setupTypeRock(tempObj, 6);
			}
			for (j = 1; j <= gNumCols; j++) {
				tempObj = rockAt(5, j);
				setupTypeRock(tempObj, 6);
			}
		}
		else if(JewGameData.currentMission == 43){
			isDevilEgg = true;
			eggArray.Add(11);
			eggArray.Add(12);
			eggArray.Add(13);
			eggArray.Add(14);
			eggArray.Add(15);
			eggArray.Add(16);
			
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			
			for (j = 1; j <= gNumCols; j++) {
				tempObj = rockAt(1, j);
				setupTypeRock(tempObj, 6);
				
				tempObj = rockAt(gNumRows, j);
				setupTypeRock(tempObj, 6);
			}
			
			for (i = 1; i <= gNumRows; i++) {
				tempObj = rockAt(i, 1);
				setupTypeRock(tempObj, 6);
				
				tempObj = rockAt(i, gNumCols);
				setupTypeRock(tempObj, 6);
			}
		}
		else if(JewGameData.currentMission == 44){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			
			for (i = 1; i <= gNumRows; i++) {
				for (j = 1; j <= gNumCols; j++) {
					tempObj = jellyAt(i, j);
					setupTypeRock(tempObj, 3);
				}
			}
			
			for (j = 1; j <= gNumCols; j++) {
				tempObj = rockAt(4, j);
				setupTypeRock(tempObj, 6);
			}
			
			tempObj = rockAt(4, 1);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(4, gNumCols);
			setupTypeRock(tempObj, 2);
		}
		else if(JewGameData.currentMission == 45){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			
			for (i = 5; i <= gNumRows; i++) {
				for (j = 1; j <= gNumCols; j++) {
					tempObj = jellyAt(i, j);
					setupTypeRock(tempObj, 3);
				}
			}
			
			for (j = 1; j <= gNumCols; j++) {
				tempObj = rockAt(5, j);
				setupTypeRock(tempObj, 5);
			}
			
			for (i = 1; i <= gNumRows; i++) {
				tempObj = rockAt(i, 3);
				setupTypeRock(tempObj, 5);
				tempObj = rockAt(i, 7);
				setupTypeRock(tempObj, 5);
			}
		}
		else if(JewGameData.currentMission == 46){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			for (i = 1; i <= gNumRows; i++) {
				tempObj = jellyAt(i, 1);
				setupTypeRock(tempObj, 3);
				tempObj = jellyAt(i, 2);
				setupTypeRock(tempObj, 3);
				tempObj = jellyAt(i, gNumCols-1);
				setupTypeRock(tempObj, 3);
				tempObj = jellyAt(i, gNumCols);
				setupTypeRock(tempObj, 3);
			}
			
			for (i = 1; i <= gNumRows; i++) {
				tempObj = rockAt(i, 2);
				setupTypeRock(tempObj, 6);
				
				tempObj = rockAt(i, gNumCols-1);
				setupTypeRock(tempObj, 6);
			}
		}
		else if(JewGameData.currentMission == 47){
			isDevilEgg = true;
			eggArray.Add(11);
			eggArray.Add(12);
			eggArray.Add(13);
			eggArray.Add(14);
			eggArray.Add(15);
			eggArray.Add(16);
			
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			
			tempObj = rockAt(6, 3);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(6, 5);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(6, 7);
			setupTypeRock(tempObj, 2);
		}
		else if(JewGameData.currentMission == 48){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			for (j = 1; j <= 5; j++) {
				for (i = 5+j; i <= gNumRows; i++) {
					tempObj = jellyAt(i, j);
					setupTypeRock(tempObj, 3);
				}
			}
			for (j = 6; j <= gNumCols; j++) {
				for (i = 6+gNumRows-j; i <= gNumRows; i++) {
					tempObj = jellyAt(i, j);
					setupTypeRock(tempObj, 3);
				}
			}
			
			for (j = 1; j <= 5; j++) {
				// One cell per column along a V: row 4 + j for columns 1 to 5, and row 5 +
				// gNumRows - j for columns 6 on. On 9 rows this is (5,1) to (9,5), then (8,6) to
				// (5,9).
				for (i = 4+j; i <= 4+j; i++) {
					tempObj = rockAt(i, j);
					setupTypeRock(tempObj, 6);
				}
			}
			for (j = 6; j <= gNumCols; j++) {
				for (i = 5+gNumRows-j; i <= 5+gNumRows-j; i++) {
					tempObj = rockAt(i, j);
					setupTypeRock(tempObj, 6);
				}
			}
		}
		else if(JewGameData.currentMission == 49){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			
			for (i = 5; i <= gNumRows; i++) {
				for (j = 3; j <= gNumCols-2; j++) {
					tempObj = jellyAt(i, j);
					setupTypeRock(tempObj, 3);
				}
			}
			
			for (j = 3; j <= gNumCols-2; j++) {
				tempObj = rockAt(5, j);
				setupTypeRock(tempObj, 6);
			}
			for (i = 5; i <= gNumRows; i++) {
				tempObj = rockAt(i, 3);
				setupTypeRock(tempObj, 6);
				tempObj = rockAt(i, gNumCols-2);
				setupTypeRock(tempObj, 6);
			}
		}
		else if(JewGameData.currentMission == 50){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			
			for (i = 6; i <= gNumRows; i++) {
				for (j = 1; j <= gNumCols; j++) {
					tempObj = jellyAt(i, j);
					setupTypeRock(tempObj, 3);
				}
			}
		}
		else if(JewGameData.currentMission == 51){
			isDevilEgg = true;
			eggArray.Add(11);
			eggArray.Add(12);
			eggArray.Add(13);
			eggArray.Add(14);
			
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			
			for (j = 1; j <= gNumCols; j++) {
				tempObj = rockAt(5, j);
				setupTypeRock(tempObj, 6);
				
				tempObj = rockAt(7, j);
				setupTypeRock(tempObj, 6);
			}
		}
		else if(JewGameData.currentMission == 52){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			for (j = 1; j <= 5; j++) {
				// Jelly from row 10 - j down for columns 1 to 5, and from row j down for columns 6
				// on.
				for (i = 10-j; i <= gNumRows; i++) {
					tempObj = jellyAt(i, j);
					setupTypeRock(tempObj, 3);
				}
			}
			for (j = 6; j <= gNumCols; j++) {
				for (i = j; i <= gNumRows; i++) {
					tempObj = jellyAt(i, j);
					setupTypeRock(tempObj, 3);
				}
			}
			
			for (j = 1; j <= 5; j++) {
				for (i = 10-j; i <= 10-j; i++) {
					tempObj = rockAt(i, j);
					setupTypeRock(tempObj, 6);
				}
			}
			for (j = 6; j <= gNumCols; j++) {
				for (i = j; i <= j; i++) {
					tempObj = rockAt(i, j);
					setupTypeRock(tempObj, 6);
				}
			}
		}
		else if(JewGameData.currentMission == 53){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			for (i = 5; i <= gNumRows; i++) {
				for (j = 1; j <= gNumCols; j++) {
					tempObj = jellyAt(i, j);
					setupTypeRock(tempObj, 3);
				}
			}
			
			for (j = 1; j <= gNumCols; j++) {
				tempObj = rockAt(5, j);
				setupTypeRock(tempObj, 6);
			}
		}
		else if(JewGameData.currentMission == 54){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			for (j = 1; j <= 4; j++) {
				for (i = j; i <= gNumRows-j+1; i++) {
					tempObj = jellyAt(i, j);
					setupTypeRock(tempObj, 3);
				}
			}
			tempObj = jellyAt(5, 5);
			setupTypeRock(tempObj, 3);
			for (j = 6; j <= gNumCols; j++) {
				// Column j from 6 up gets jelly from row 10 - j to row j: column 6 gets rows 4 to
				// 6, and column 9 gets rows 1 to 9.
				for (i = 10-j; i <= j; i++) {
					tempObj = jellyAt(i, j);
					setupTypeRock(tempObj, 3);
				}
			}
			
			for (j = 1; j <= gNumCols; j++) {
					tempObj = rockAt(j, j);
					setupTypeRock(tempObj, 6);
			}
			for (j = 1; j <= gNumCols; j++) {
					tempObj = rockAt(gNumRows+1-j, j);
					setupTypeRock(tempObj, 6);
			}
		}
		else if(JewGameData.currentMission == 55){
			isDevilEgg = true;
			eggArray.Add(11);
			eggArray.Add(12);
			eggArray.Add(13);
			eggArray.Add(14);
			eggArray.Add(15);
			eggArray.Add(16);
			
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
		}
		else if(JewGameData.currentMission == 56){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			for (i = 1; i <= gNumRows; i++) {
				for (j = 1; j <= gNumCols; j++) {
					tempObj = jellyAt(i, j);
					setupTypeRock(tempObj, 3);
				}
			}
			for (i = 3; i <= gNumRows-2; i++) {
				tempObj = rockAt(i, 3);
				setupTypeRock(tempObj, 5);
				
				tempObj = rockAt(i, gNumCols-2);
				setupTypeRock(tempObj, 5);
			}
			for (j = 3; j <= gNumCols-2; j++) {
				tempObj = rockAt(3, j);
				setupTypeRock(tempObj, 5);
				
				tempObj = rockAt(gNumRows-2, j);
				setupTypeRock(tempObj, 5);
			}
		}
		else if(JewGameData.currentMission == 57){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			
			for (i = 5; i <= gNumRows; i++) {
				for (j = 1; j <= gNumCols; j++) {
					tempObj = jellyAt(i, j);
					setupTypeRock(tempObj, 3);
				}
			}
			
			for (j = 1; j <= gNumCols; j+=2) {
				for (i = 5; i <= gNumRows; i++) {
					tempObj = rockAt(i, j);
					setupTypeRock(tempObj, 5);
				}
			}
		}
		else if(JewGameData.currentMission == 58){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			
			for (i = 7; i <= gNumRows; i++) {
				for (j = 1; j <= gNumCols; j++) {
					tempObj = jellyAt(i, j);
					setupTypeRock(tempObj, 3);
				}
			}
			
			for (j = 1; j <= gNumCols; j++) {
				tempObj = rockAt(gNumRows-2, j);
				setupTypeRock(tempObj, 5);
				tempObj = rockAt(gNumRows-1, j);
				setupTypeRock(tempObj, 6);
			}
		}
		else if(JewGameData.currentMission == 59){
			isDevilEgg = true;
			eggArray.Add(11);
			eggArray.Add(12);
			eggArray.Add(13);
			eggArray.Add(14);
			eggArray.Add(15);
			eggArray.Add(16);
			
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			for (j = 1; j <= gNumCols; j++) {
				tempObj = rockAt(6, j);
				setupTypeRock(tempObj, 5);
				
				tempObj = rockAt(7, j);
				setupTypeRock(tempObj, 5);
				
				tempObj = rockAt(8, j);
				setupTypeRock(tempObj, 5);
			}
		}
		else if(JewGameData.currentMission == 60){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			
			for (i = 1; i <= 3; i++) {
				for (j = 1; j <= 3; j++) {
					tempObj = jellyAt(i, j);
					setupTypeRock(tempObj, 3);
				}
			}
			
			for (i = 1; i <= 3; i++) {
				for (j = gNumCols-2; j <= gNumCols; j++) {
					tempObj = jellyAt(i, j);
					setupTypeRock(tempObj, 3);
				}
			}
			
			for (i = gNumRows-2; i <= gNumRows; i++) {
				for (j = 1; j <= 3; j++) {
					tempObj = jellyAt(i, j);
					setupTypeRock(tempObj, 3);
				}
			}
			
			for (i = gNumRows-2; i <= gNumRows; i++) {
				for (j = gNumCols-2; j <= gNumCols; j++) {
					tempObj = jellyAt(i, j);
					setupTypeRock(tempObj, 3);
				}
			}
			
			for (i = 1; i <= 3; i++) {
				for (j = 1; j <= 3; j++) {
					tempObj = rockAt(i, j);
					setupTypeRock(tempObj, 6);
				}
			}
			
			for (i = 1; i <= 3; i++) {
				for (j = gNumCols-2; j <= gNumCols; j++) {
					tempObj = rockAt(i, j);
					setupTypeRock(tempObj, 6);
				}
			}
			
			for (i = gNumRows-2; i <= gNumRows; i++) {
				for (j = 1; j <= 3; j++) {
					tempObj = rockAt(i, j);
					setupTypeRock(tempObj, 6);
				}
			}
			
			for (i = gNumRows-2; i <= gNumRows; i++) {
				for (j = gNumCols-2; j <= gNumCols; j++) {
					tempObj = rockAt(i, j);
					setupTypeRock(tempObj, 6);
				}
			}
		}
		else if(JewGameData.currentMission == 1009){
			gNumTypes = 5;
			gTypesArray = new int[]{1, 2, 3, 4, 5};
			
			for (i = 5; i <= 5; i++) {
				for (j = 1; j <= gNumCols; j++) {
					tempObj = rockAt(i, j);
					setupTypeRock(tempObj, 5);
				}
			}
		}
		else if(JewGameData.currentMission == 1010){
			gNumTypes = 5;
			gTypesArray = new int[]{1, 2, 3, 4, 5};
			
			for (i = 3; i <= 4; i++) {
				for (j = 1; j <= gNumCols; j++) {
					tempObj = rockAt(i, j);
					setupTypeRock(tempObj, 5);
				}
			}
		}
		else if(JewGameData.currentMission == 1011){
			gNumTypes = 5;
			gTypesArray = new int[]{1, 2, 3, 4, 5};
			
			for (i = 3; i <= 4; i++) {
				for (j = 1; j <= gNumCols; j++) {
					tempObj = rockAt(i, j);
					setupTypeRock(tempObj, 5);
				}
			}
		}
		else if(JewGameData.currentMission == 1012){
			gNumTypes = 5;
			gTypesArray = new int[]{1, 2, 3, 4, 5};
		}
		else if(JewGameData.currentMission == 1013){
			gNumTypes = 5;
			gTypesArray = new int[]{1, 2, 3, 4, 5};
		}
		else if(JewGameData.currentMission == 1014){
			gNumTypes = 5;
			gTypesArray = new int[]{1, 2, 3, 4, 5};
			
			for (i = 2; i <= 2; i++) {
				for (j = 3; j <= 7; j++) {
					tempObj = rockAt(i, j);
					setupTypeRock(tempObj, 1);
				}
			}
		}
		else if(JewGameData.currentMission == 1015){
			gNumTypes = 5;
			gTypesArray = new int[]{1, 2, 3, 4, 5};
			
			for (i = 2; i <= 2; i++) {
				for (j = 3; j <= 7; j++) {
					tempObj = rockAt(i, j);
					setupTypeRock(tempObj, 1);
				}
			}
		}
		else if(JewGameData.currentMission == 1016){
			gNumTypes = 5;
			gTypesArray = new int[]{1, 2, 3, 4, 5};
			// Only the board at positive x gets these side columns.
			if(transform.position.x > 0){
				for (i = 1; i <= gNumRows; i++) {
					tempObj = rockAt(i, 1);
					setupTypeRock(tempObj, 5);
					tempObj = rockAt(i, gNumCols);
					setupTypeRock(tempObj, 5);
				}
			}
		}
		else if(JewGameData.currentMission == 1017){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			for (j = 1; j <= 5; j++) {
				for (i = 5+j; i <= gNumRows; i++) {
					tempObj = rockAt(i, j);
					setupTypeRock(tempObj, 5);
				}
			}
			for (j = 6; j <= gNumCols; j++) {
				for (i = 6+gNumRows-j; i <= gNumRows; i++) {
					tempObj = rockAt(i, j);
					setupTypeRock(tempObj, 5);
				}
			}
		}
		else if(JewGameData.currentMission == 1018){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			
			for (i = 7; i <= gNumRows; i++) {
				for (j = 1; j <= gNumCols; j++) {
					tempObj = rockAt(i, j);
					setupTypeRock(tempObj, 5);
				}
			}
		}
		else if(JewGameData.currentMission == 1019){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			
			for (i = 7; i <= gNumRows; i++) {
				for (j = 1; j <= gNumCols; j++) {
					tempObj = rockAt(i, j);
					setupTypeRock(tempObj, 5);
				}
			}
		}
		else if(JewGameData.currentMission == 1020){
			gNumTypes = 5;
			gTypesArray = new int[]{1, 2, 3, 4, 5};
		}
		else if(JewGameData.currentMission == 1021){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			
			for (i = 2; i <= 2; i++) {
				for (j = 3; j <= 4; j++) {
					tempObj = rockAt(i, j);
					setupTypeRock(tempObj, 2);
				}
			}
			
			for (i = 5; i <= 5; i++) {
				for (j = 5; j <= 6; j++) {
					tempObj = rockAt(i, j);
					setupTypeRock(tempObj, 2);
				}
			}
		}
		else if(JewGameData.currentMission == 1022){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			
			tempObj = rockAt(4, 4);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(4, 6);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(6, 4);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(6, 6);
			setupTypeRock(tempObj, 2);
		}
		else if(JewGameData.currentMission == 1023){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			
			tempObj = rockAt(4, 1);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(4, 9);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(6, 1);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(6, 9);
			setupTypeRock(tempObj, 2);
		}
		else if(JewGameData.currentMission == 1024){
			gNumTypes = 5;
			gTypesArray = new int[]{1, 2, 3, 4, 5};
			
			tempObj = rockAt(2, 1);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(2, gNumCols);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(4, 1);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(4, gNumCols);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(6, 1);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(6, gNumCols);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(8, 1);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(8, gNumCols);
			setupTypeRock(tempObj, 2);
		}
		else if(JewGameData.currentMission == 1025){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			
			for (j = 5; j <= 5; j++) {
				for (i = 1; i <= gNumRows; i++) {
					tempObj = rockAt(i, j);
					setupTypeRock(tempObj, 6);
				}
			}
			
			for (i = 1; i <= gNumRows; i++) {
				tempObj = rockAt(i, 4);
				setupTypeRock(tempObj, 5);
				tempObj = rockAt(i, 6);
				setupTypeRock(tempObj, 5);
			}
		}
		else if(JewGameData.currentMission == 1026){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			
			for (i = 6; i <= gNumRows; i++) {
				for (j = 1; j <= gNumCols; j++) {
					if(((i%2==0 && j%2==0) || (i%2==1 && j%2==1))==true){
						tempObj = rockAt(i, j);
						setupTypeRock(tempObj, 6);
                    }
                }
            }
		}
		else if(JewGameData.currentMission == 1027){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			for (i = 1; i <= gNumRows; i++) {
				tempObj = rockAt(i, i);
				setupTypeRock(tempObj, 6);
			}
		}
		else if(JewGameData.currentMission == 1028){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			
			for (i = 5; i <= 5; i++) {
				for (j = 1; j <= gNumCols; j++) {
					tempObj = rockAt(i, j);
					setupTypeRock(tempObj, 6);
				}
			}
			
			tempObj = rockAt(4, 1);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(4, 4);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(4, 6);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(4, 9);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(6, 1);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(6, 4);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(6, 6);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(6, 9);
			setupTypeRock(tempObj, 2);
		}
		else if(JewGameData.currentMission == 1029){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			
			for (i = 3; i <= gNumRows-2; i++) {
				for (j = 3; j <= gNumCols-2; j++) {
					if(((i%2==0 && j%2==0) || (i%2==1 && j%2==1))==true){
						tempObj = rockAt(i, j);
						setupTypeRock(tempObj, 6);
                    }
                }
            }
		}
		else if(JewGameData.currentMission == 1030){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			
			for (i = 4; i <= gNumRows-3; i++) {
				tempObj = rockAt(i, 5);
				setupTypeRock(tempObj, 1);
			}
			
			for (i = 1; i <= gNumRows; i++) {
				tempObj = rockAt(i, 1);
				setupTypeRock(tempObj, 6);
				tempObj = rockAt(i, gNumCols);
				setupTypeRock(tempObj, 6);
			}
		}
		else if(JewGameData.currentMission == 1031){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			for (j = 1; j <= gNumCols; j++) {
				tempObj = rockAt(gNumRows-1, j);
				setupTypeRock(tempObj, 5);
				
				tempObj = rockAt(gNumRows, j);
				setupTypeRock(tempObj, 6);
			}
		}
		else if(JewGameData.currentMission == 1032){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};

            for (i = 1; i <= gNumRows; i++) {
				tempObj = rockAt(i, 1);
				setupTypeRock(tempObj, 6);
				tempObj = rockAt(i, gNumCols);
				setupTypeRock(tempObj, 6);
			}
			
			tempObj = rockAt(2, 1);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(2, gNumCols);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(4, 1);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(4, gNumCols);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(6, 1);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(6, gNumCols);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(8, 1);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(8, gNumCols);
			setupTypeRock(tempObj, 2);
		}
		else if(JewGameData.currentMission == 1033){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			for (j = 1; j <= gNumCols; j++) {
				tempObj = rockAt(5, j);
				setupTypeRock(tempObj, 5);
				
				tempObj = rockAt(6, j);
				setupTypeRock(tempObj, 7);
			}
		}
		else if(JewGameData.currentMission == 1034){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			for (j = 1; j <= gNumCols; j++) {
				tempObj = rockAt(gNumRows-2, j);
				setupTypeRock(tempObj, 5);
				
				tempObj = rockAt(gNumRows-1, j);
				setupTypeRock(tempObj, 6);
				
				tempObj = rockAt(gNumRows, j);
				setupTypeRock(tempObj, 7);
			}
		}
		else if(JewGameData.currentMission == 1035){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			for (j = 1; j <= gNumCols; j++) {
				tempObj = rockAt(5, j);
				setupTypeRock(tempObj, 6);
				
				tempObj = rockAt(gNumRows, j);
				setupTypeRock(tempObj, 7);
			}
		}
		else if(JewGameData.currentMission == 1036){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			
			for (i = 1; i <= gNumRows; i++) {
				tempObj = rockAt(i, 1);
				setupTypeRock(tempObj, 6);
				tempObj = rockAt(i, gNumCols);
				setupTypeRock(tempObj, 6);
			}
			
			tempObj = rockAt(1, 2);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(gNumRows, 2);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(1, 4);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(gNumRows, 4);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(1, 6);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(gNumRows, 6);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(1, 8);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(gNumRows, 8);
			setupTypeRock(tempObj, 2);
		}
		else if(JewGameData.currentMission == 1037){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			for (j = 1; j <= gNumCols; j++) {
				tempObj = rockAt(4, j);
				setupTypeRock(tempObj, 5);
				
				tempObj = rockAt(5, j);
				setupTypeRock(tempObj, 7);
				
				tempObj = rockAt(6, j);
				setupTypeRock(tempObj, 5);
			}
		}
		else if(JewGameData.currentMission == 1038){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			for (j = 1; j <= 5; j++) {
				for (i = 5+j; i < gNumRows; i++) {
					tempObj = rockAt(i, j);
					setupTypeRock(tempObj, 5);
					
					tempObj = jellyAt(i, j);
					setupTypeRock(tempObj, 3);
				}
			}
			for (j = 6; j <= gNumCols; j++) {
				for (i = 6+gNumRows-j; i < gNumRows; i++) {
					tempObj = rockAt(i, j);
					setupTypeRock(tempObj, 5);
					
					tempObj = jellyAt(i, j);
					setupTypeRock(tempObj, 3);
				}
			}
			
			for (j = 1; j <= gNumCols; j++) {
				tempObj = rockAt(gNumRows, j);
				setupTypeRock(tempObj, 7);
				
				tempObj = jellyAt(gNumRows, j);
				setupTypeRock(tempObj, 3);
			}
		}
		else if(JewGameData.currentMission == 1039){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			
			for (j = 1; j <= gNumCols; j++) {
				tempObj = rockAt(gNumRows-1, j);
				setupTypeRock(tempObj, 5);
				
				tempObj = rockAt(gNumRows-2, j);
				setupTypeRock(tempObj, 6);
				
				tempObj = rockAt(gNumRows, j);
				setupTypeRock(tempObj, 7);
			}
		}
		else if(JewGameData.currentMission == 1040){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			
			for (i = 5; i <= 5; i++) {
				for (j = 1; j <= gNumCols; j+=2) {
					tempObj = rockAt(i, j);
					setupTypeRock(tempObj, 7);
				}
			}
		}
		else if(JewGameData.currentMission == 1041){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			
			for (i = 1; i <= gNumRows; i++) {
				tempObj = rockAt(i, i);
				setupTypeRock(tempObj, 6);
				
				tempObj = rockAt(gNumRows-i+1, i);
				setupTypeRock(tempObj, 6);
			}
		}
		else if(JewGameData.currentMission == 1042){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			
			for (i = 1; i <= gNumRows; i++) {
				tempObj = rockAt(i, 5);
				setupTypeRock(tempObj, 6);
			}
			for (j = 1; j <= gNumCols; j++) {
				tempObj = rockAt(5, j);
				setupTypeRock(tempObj, 6);
			}
		}
		else if(JewGameData.currentMission == 1043){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			
			for (j = 1; j <= gNumCols; j++) {
				tempObj = rockAt(1, j);
				setupTypeRock(tempObj, 6);
				
				tempObj = rockAt(gNumRows, j);
				setupTypeRock(tempObj, 6);
			}
			
			for (i = 1; i <= gNumRows; i++) {
				tempObj = rockAt(i, 1);
				setupTypeRock(tempObj, 6);
				
				tempObj = rockAt(i, gNumCols);
				setupTypeRock(tempObj, 6);
			}
		}
		else if(JewGameData.currentMission == 1044){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			
			for (j = 1; j <= gNumCols; j++) {
				tempObj = rockAt(4, j);
				setupTypeRock(tempObj, 6);
			}
			
			tempObj = rockAt(4, 1);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(4, gNumCols);
			setupTypeRock(tempObj, 2);
		}
		else if(JewGameData.currentMission == 1045){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			
			for (j = 1; j <= gNumCols; j++) {
				tempObj = rockAt(5, j);
				setupTypeRock(tempObj, 5);
			}
			
			for (i = 1; i <= gNumRows; i++) {
				tempObj = rockAt(i, 3);
				setupTypeRock(tempObj, 5);
				tempObj = rockAt(i, 7);
				setupTypeRock(tempObj, 5);
			}
		}
		else if(JewGameData.currentMission == 1046){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			
			for (i = 1; i <= gNumRows; i++) {
				tempObj = rockAt(i, 2);
				setupTypeRock(tempObj, 6);
				
				tempObj = rockAt(i, gNumCols-1);
				setupTypeRock(tempObj, 6);
			}
		}
		else if(JewGameData.currentMission == 1047){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			
			tempObj = rockAt(6, 3);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(6, 5);
			setupTypeRock(tempObj, 2);
			tempObj = rockAt(6, 7);
			setupTypeRock(tempObj, 2);
		}
		else if(JewGameData.currentMission == 1048){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			
			for (j = 1; j <= 5; j++) {
				for (i = 4+j; i <= 4+j; i++) {
					tempObj = rockAt(i, j);
					setupTypeRock(tempObj, 6);
				}
			}
			for (j = 6; j <= gNumCols; j++) {
				for (i = 5+gNumRows-j; i <= 5+gNumRows-j; i++) {
					tempObj = rockAt(i, j);
					setupTypeRock(tempObj, 6);
				}
			}
		}
		else if(JewGameData.currentMission == 1049){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			
			for (j = 3; j <= gNumCols-2; j++) {
				tempObj = rockAt(5, j);
				setupTypeRock(tempObj, 6);
			}
			for (i = 5; i <= gNumRows; i++) {
				tempObj = rockAt(i, 3);
				setupTypeRock(tempObj, 6);
				tempObj = rockAt(i, gNumCols-2);
				setupTypeRock(tempObj, 6);
			}
		}
		else if(JewGameData.currentMission == 1050){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
		}
		else if(JewGameData.currentMission == 1051){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			for (j = 1; j <= gNumCols; j++) {
				tempObj = rockAt(5, j);
				setupTypeRock(tempObj, 6);
				
				tempObj = rockAt(7, j);
				setupTypeRock(tempObj, 6);
			}
		}
		else if(JewGameData.currentMission == 1052){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			
			for (j = 6; j <= gNumCols; j++) {
				for (i = j; i <= gNumRows; i++) {
					tempObj = jellyAt(i, j);
					setupTypeRock(tempObj, 3);
				}
			}
			
			for (j = 1; j <= 5; j++) {
				for (i = 10-j; i <= 10-j; i++) {
					tempObj = rockAt(i, j);
					setupTypeRock(tempObj, 6);
				}
			}
			for (j = 6; j <= gNumCols; j++) {
				for (i = j; i <= j; i++) {
					tempObj = rockAt(i, j);
					setupTypeRock(tempObj, 6);
				}
			}
		}
		else if(JewGameData.currentMission == 1053){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};

			for (j = 1; j <= gNumCols; j++) {
				tempObj = rockAt(5, j);
				setupTypeRock(tempObj, 6);
			}
		}
		else if(JewGameData.currentMission == 1054){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};

			for (j = 1; j <= gNumCols; j++) {
					tempObj = rockAt(j, j);
					setupTypeRock(tempObj, 6);
			}
			for (j = 1; j <= gNumCols; j++) {
					tempObj = rockAt(gNumRows+1-j, j);
					setupTypeRock(tempObj, 6);
			}
		}
		else if(JewGameData.currentMission == 1055){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
		}
		else if(JewGameData.currentMission == 1056){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			
			for (i = 3; i <= gNumRows-2; i++) {
				tempObj = rockAt(i, 3);
				setupTypeRock(tempObj, 5);
				
				tempObj = rockAt(i, gNumCols-2);
				setupTypeRock(tempObj, 5);
			}
			for (j = 3; j <= gNumCols-2; j++) {
				tempObj = rockAt(3, j);
				setupTypeRock(tempObj, 5);
				
				tempObj = rockAt(gNumRows-2, j);
				setupTypeRock(tempObj, 5);
			}
		}
		else if(JewGameData.currentMission == 1057){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			
			for (j = 1; j <= gNumCols; j+=2) {
				for (i = 5; i <= gNumRows; i++) {
					tempObj = rockAt(i, j);
					setupTypeRock(tempObj, 5);
				}
			}
		}
		else if(JewGameData.currentMission == 1058){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			
			for (j = 1; j <= gNumCols; j++) {
				tempObj = rockAt(gNumRows-2, j);
				setupTypeRock(tempObj, 5);
				tempObj = rockAt(gNumRows-1, j);
				setupTypeRock(tempObj, 6);
			}
		}
		else if(JewGameData.currentMission == 1059){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			for (j = 1; j <= gNumCols; j++) {
				tempObj = rockAt(6, j);
				setupTypeRock(tempObj, 5);
				
				tempObj = rockAt(7, j);
				setupTypeRock(tempObj, 5);
				
				tempObj = rockAt(8, j);
				setupTypeRock(tempObj, 5);
			}
		}
		else if(JewGameData.currentMission == 1060){
			gNumTypes = 6;
			gTypesArray = new int[]{1, 2, 3, 4, 5, 6};
			
			// Only the board at positive x gets the corner blocks.
			if(transform.position.x > 0){
				for (i = 1; i <= 3; i++) {
					for (j = 1; j <= 3; j++) {
						tempObj = rockAt(i, j);
						setupTypeRock(tempObj, 6);
					}
				}
				
				for (i = 1; i <= 3; i++) {
					for (j = gNumCols-2; j <= gNumCols; j++) {
						tempObj = rockAt(i, j);
						setupTypeRock(tempObj, 6);
					}
				}
				
				for (i = gNumRows-2; i <= gNumRows; i++) {
					for (j = 1; j <= 3; j++) {
						tempObj = rockAt(i, j);
						setupTypeRock(tempObj, 6);
					}
				}
				
				for (i = gNumRows-2; i <= gNumRows; i++) {
					for (j = gNumCols-2; j <= gNumCols; j++) {
						tempObj = rockAt(i, j);
						setupTypeRock(tempObj, 6);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Switches to BLACKHOLE mode. From the next frame, gameLoop moves every jewel toward the given
	/// world position.
	/// </summary>
	public void startBlackHole(Vector3 getTargetBlackHole){
		gMode = BLACKHOLE;
		
		targetBlackHole = getTargetBlackHole;
	}
	
	/// <summary>
	/// Moves one jewel a step along a spiral: sideways around the target at 1.5 times its own
	/// speed, and straight toward it at 3 units per second. Each jewel draws its speed once, from 2
	/// to 9, because Random.Range with int bounds excludes 10. Within 1.5 units of the target, the
	/// jewel's z is set to 1000.
	/// </summary>
	void slideBlackHole (JewJewel vJewel) {
		Vector3 targetPoint = targetBlackHole;
		Vector3 targetPoint2;
		
		int speedRan = Random.Range(2, 10);
		if(vJewel.speedBlackHole==0){
			vJewel.speedBlackHole = speedRan;
		}
		
		targetPoint2 = targetPoint - vJewel.thisTransform.position;
		if(targetPoint2.magnitude < 1.5){
			vJewel.thisTransform.position = new Vector3(vJewel.thisTransform.position.x, vJewel.thisTransform.position.y, 1000);
		}
		targetPoint2 = targetPoint2 / targetPoint2.magnitude;
		vJewel.thisTransform.position += new Vector3(-targetPoint2.y, targetPoint2.x, 0)*Time.deltaTime*1.5f*vJewel.speedBlackHole;
		
		targetPoint2 = targetPoint - vJewel.thisTransform.position;
		targetPoint2 = targetPoint2 / targetPoint2.magnitude;
		// z is zeroed so the inward step moves only in x and y.
		targetPoint2.z = 0;
		vJewel.thisTransform.position += targetPoint2*Time.deltaTime*3f;
	}
	
	/// <summary>
	/// Runs when a swap's cascade has settled; getGBonus is the number of runs scored. Three or
	/// more make a combo shot carrying that count, and two make a normal shot with a count of 3.
	/// One or none send nothing here, because startPoints already sent the first run. Outside fight
	/// mode, both cases report the held-back score to the menu.
	/// </summary>
	void startCombo(int getGBonus, int getGScoreThisSwap){
		if(getGBonus >= 3){
			if(isFighting){
				varWarrior.Shoot(false, 0, lastTypeJewel, JewGameData.enumSpecialJewelCombo, getGBonus, getGScoreThisSwap);
			}
			else{
				JewGameData.varMenuGamePlayMove.scoreGame(getGScoreThisSwap, lastTypeJewel);
			}
		}
		else if(getGBonus >= 2){
			if(isFighting){
				varWarrior.Shoot(false, 0, lastTypeJewel, JewGameData.enumSpecialJewelNormal, 3, getGScoreThisSwap);
			}
			else{
				JewGameData.varMenuGamePlayMove.scoreGame(getGScoreThisSwap, lastTypeJewel);
			}
		}
	}
	
	/// <summary>
	/// Shows a points popup at board position (x, y), adds the points to the score and records the
	/// jewel type. A swap's first run (gBonus 0), or any run that set off a special, is sent at
	/// once: as a warrior shot in fight mode, or as menu score otherwise. Other runs are held in
	/// gScoreThisSwap for startCombo. The test reads the field gBonus, not the getGBonus argument.
	/// </summary>
	void startPoints (int getSpecialTypeShoot, int getTypeJewel, int getNumJewel, int vValue, float x, float y, int getGBonus) {
		GameObject point_mC = Instantiate(objPoint, Vector3.zero, thisTransform.rotation) as GameObject;
		JewPoint rootPoint = point_mC.GetComponent<JewPoint>();
		
		rootPoint.orginPosition = thisTransform.position;
		rootPoint.setX(x);
		rootPoint.setY(y);
		rootPoint.setTypePoint(vValue, getTypeJewel);
		updateScore(vValue);
		
		lastTypeJewel = getTypeJewel;
		
		if(gBonus == 0 || getSpecialTypeShoot != JewGameData.enumSpecialJewelNormal){
			if(isFighting){
				varWarrior.Shoot(false, 0, getTypeJewel, getSpecialTypeShoot, getNumJewel, vValue);
			}
			else{
				JewGameData.varMenuGamePlayMove.scoreGame(vValue, getTypeJewel);

                if(getTypeJewel==1 && JewGameData.itemSkillNaruto == 1){
					// Star effects start at (1.5 + x / 40, 6.5 - y / 40), which divides board
					// units by 40 and flips y. Each of types 1 to 3 flies to its own x target.
					GameObject star = Instantiate(JewGameData.objData.jewShootStar, new Vector3(1.5f + x/40, 6.5f-y/40, -2), thisTransform.rotation) as GameObject;
					
					JewShootStar targetMC = star.GetComponent<JewShootStar>();
					targetMC.setupShoot(new Vector3(2.8f + 0.2f, -4, -2), getTypeJewel);
				}
				else if(getTypeJewel==2 && JewGameData.itemSkillHermione == 1){
					GameObject star = Instantiate(JewGameData.objData.jewShootStar, new Vector3(1.5f + x/40, 6.5f-y/40, -2), thisTransform.rotation) as GameObject;
					
					JewShootStar targetMC = star.GetComponent<JewShootStar>();
					targetMC.setupShoot(new Vector3(5f + 0.2f, -4, -2), getTypeJewel);
				}
				else if(getTypeJewel==3 && JewGameData.itemSkillIchigo == 1){
					GameObject star = Instantiate(JewGameData.objData.jewShootStar, new Vector3(1.5f + x/40, 6.5f-y/40, -2), thisTransform.rotation) as GameObject;
					
					JewShootStar targetMC = star.GetComponent<JewShootStar>();
					targetMC.setupShoot(new Vector3(7.2f + 0.2f, -4, -2), getTypeJewel);
				}
			}
		}
		else{
			gScoreThisSwap = gScoreThisSwap + vValue;
		}
	}
	
	/// <summary>
	/// Plays a special's effect. Chaos plays on every jewel of its type and Ice on every ice jewel
	/// in its column; other specials play on the jewel itself. It then calls the effect layer's
	/// setGamePause with 0.5 for Bomb, Bolt and Chaos and 0.8 for the other listed effects.
	/// Specials not listed, such as Ice, make no such call.
	/// </summary>
	void startSpecials (JewJewel getJewel) {
		JewJewel tempObj;
		
		if(getJewel.specialJewel == JewGameData.enumSpecialJewelChaos){
			for (int i = 1; i <= gNumRows; i++) {
				for (int j = 1; j <= gNumCols; j++) {
					tempObj = jewelAt(i, j);
					if (tempObj.typeJewel == getJewel.typeJewel) {
						JewGameData.varMenuGamePlayEffectMove.shootJewel(tempObj, getJewel.specialJewel);
					}
				}
			}
		}
		else if(getJewel.specialJewel == JewGameData.enumSpecialJewelIce){
			for (int i = 1; i <= gNumRows; i++) {
				tempObj = jewelAt(i, getJewel.pCol);
				if (tempObj.specialJewel == JewGameData.enumSpecialJewelIce) {
					JewGameData.varMenuGamePlayEffectMove.shootJewel(tempObj, getJewel.specialJewel);
				}
			}
		}
		else{
			JewGameData.varMenuGamePlayEffectMove.shootJewel(getJewel, getJewel.specialJewel);
		}
		
		int timePause = 2;
		if(getJewel.specialJewel == JewGameData.enumSpecialJewelBomb){
			JewGameData.varMenuGamePlayEffectMove.setGamePause(timePause, true, 0.5f);
		}
		else if(getJewel.specialJewel == JewGameData.enumSpecialJewelBolt){
			JewGameData.varMenuGamePlayEffectMove.setGamePause(timePause, true, 0.5f);
		}
		else if(getJewel.specialJewel == JewGameData.enumSpecialJewelThunder){
			JewGameData.varMenuGamePlayEffectMove.setGamePause(timePause, true, 0.8f);
		}
		else if(getJewel.specialJewel == JewGameData.enumSpecialJewelThunderH){
			JewGameData.varMenuGamePlayEffectMove.setGamePause(timePause, true, 0.8f);
		}
		else if(getJewel.specialJewel == JewGameData.enumSpecialJewelThunderV){
			JewGameData.varMenuGamePlayEffectMove.setGamePause(timePause, true, 0.8f);
		}
		else if(getJewel.specialJewel == JewGameData.enumSpecialJewelSplash){
			JewGameData.varMenuGamePlayEffectMove.setGamePause(timePause, true, 0.8f);
		}
		else if(getJewel.specialJewel == JewGameData.enumSpecialJewelChaos){
			JewGameData.varMenuGamePlayEffectMove.setGamePause(timePause, true, 0.5f);
		}
		else if(getJewel.specialJewel == JewGameData.enumSpecialJewelBlackHoleThunder){
			JewGameData.varMenuGamePlayEffectMove.setGamePause(timePause, true, 0.8f);
		}
		else if(getJewel.specialJewel == JewGameData.enumSpecialJewelMove2){
			JewGameData.varMenuGamePlayEffectMove.setGamePause(timePause, true, 0.8f);
		}
		else if(getJewel.specialJewel == JewGameData.enumSpecialJewelMove3){
			JewGameData.varMenuGamePlayEffectMove.setGamePause(timePause, true, 0.8f);
		}
		else if(getJewel.specialJewel == JewGameData.enumSpecialJewelBlackHole){
			JewGameData.varMenuGamePlayEffectMove.setGamePause(timePause, true, 0.8f);
		}
		else if(getJewel.specialJewel == JewGameData.enumSpecialJewelBigBang){
			JewGameData.varMenuGamePlayEffectMove.setGamePause(timePause, true, 0.8f);
		}
	}
}
}
