using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using BaseGame;

namespace Line98{

[Serializable]
public class GamePlayLine98
{
	public GamePlay gamePlay;
	
	/// <summary>
	/// Both events are invoked with no null check in AddBall and CheckMatch, so the subscriptions
	/// made in StartGame must exist before any ball is added or cleared.
	/// </summary>
	public event Line98Handler line98Event;
	public event EatBallHandler eatBallEvent;
	
	/// <summary>
	/// Stays true for the whole handling of a touch, including the yields for movement and growth,
	/// so a touch arriving meanwhile is ignored.
	/// </summary>
	private bool isAction = false;
	[HideInInspector]
	public Ball selectedBall = null;
	
	public GameObject objBall;
	public GameObject objExplosion;
	/// <summary>
	/// Single-bit mask for the Default layer, so the touch raycast only hits objects on that layer.
	/// </summary>
	private int ballMask;
	[HideInInspector]
	public int height;
	[HideInInspector]
	public int width;
	private int numberBall;
	
	[HideInInspector]
	public List<Ball> blankBalls;
	/// <summary>
	/// Every cell's Ball in creation order; ballPositions[row][column] holds the index into this
	/// list.
	/// </summary>
	private List<Ball> balls;
	public int[][] ballPositions = null;
	
	public Pathfinder2D pathFinder = null;
	
	/// <summary>
	/// Seconds of frame time that must pass before the moving ball jumps to its next path point.
	/// </summary>
	private float timeRun = 0.02f;
	
	public GamePlayLine98(GamePlay getGamePlay)
	{
		this.gamePlay = getGamePlay;
	}
	
	public void StartGame()
	{
		// Each call adds another subscription, so calling StartGame twice makes each handler run
		// twice per event.
		line98Event += gamePlay.modeController.EventLine98;
		eatBallEvent += gamePlay.modeController.EventEatBall;
		
		SetupGame();
		ClearAllBall();
		
		// Seeds five grown balls and three small ones, each on a random empty cell.
		for(int i = 0 ; i < 5; i++)
		{
			AddBall(0,2);
		}
		for(int i = 0 ; i < 3; i++)
		{
			AddBall(0,1);
		}
		
		gamePlay.state = State.play;
	}

	public void SetupGame()
	{
		ballMask = 1 <<  LayerMask.NameToLayer("Default");
		
		height = 9;
		width = 9;
		numberBall = 7;
		
		// Jagged array indexed first by row (height, world y) and then by column (width, world x).
		ballPositions = new int[height][];
		for(int i = 0 ; i < height; i++)
		{
			ballPositions[i] = new int[width];
		}
	}
	
	/// <summary>
	/// A touch on a grown ball selects it, switches the selection, or deselects when it is the
	/// selected ball. A touch on any other ball (empty or small) tries to move the selected ball
	/// there; with no path, sounds[2] plays and the selection stays.
	/// </summary>
	public IEnumerator GameLoop()
	{
		
		if(gamePlay.gui.GetActionTouch() && !isAction){
			isAction = true;
			GameObject tmpGameObject = gamePlay.gui.RaycastGroundDetectGameObject(ballMask);
			if(tmpGameObject != null){
				Ball tmpBall = tmpGameObject.GetComponent<Ball>();
				if(tmpBall != null)
				{
						UnityEngine.Debug.Log("touch");
						if(selectedBall == null)
						{
							// Only coloured grown balls (type above 0, state 2) can be picked.
							if(tmpBall.type > 0 && tmpBall.state == 2)
							{
								SelectBall(tmpBall);
							}
						}
						else{
							if(tmpBall.type > 0 && tmpBall.state == 2)
							{
								if(selectedBall != tmpBall )
								{
									DeselectBall();
									SelectBall(tmpBall);
								}
								else{
									DeselectBall();
									// DeselectBall only resets the visual, so the reference is
									// cleared here.
									selectedBall = null;
								}
							}
							else{
								// Read before the move because the target may hold a small ball
								// whose colour SwapBall will overwrite.
								int tmpType = tmpBall.type;
								List<Vector3> tmpReturnPath = GetPath(selectedBall,tmpBall);
								// An empty path means the target cell can't be reached.
								if(tmpReturnPath.Count > 0)
								{
									DeselectBall();
									yield return gamePlay.StartCoroutine(BallGo(selectedBall,tmpBall,tmpReturnPath));
									// Without a match, a displaced small ball is placed on another
									// random cell before growth. With a match there is no growth
									// this turn, and a displaced small ball is written back into
									// the target cell.
									if(!(CheckMatch())){
										if(tmpType > 0)
										{
											AddBall(tmpType, 1);
										}
										yield return gamePlay.StartCoroutine(GrowBall());
									}
									else{
										if(tmpType > 0)
										{
											tmpBall.StartGame(tmpType, 1);
										}
									}
									selectedBall = null;
									
									gamePlay.menu.CreateSaveStateBall();
									gamePlay.menu.CreateCurrentSateBall();
								}
								else
								{
									BaseAudioManager.PlayAudioClip(gamePlay.sounds[2],1);
								}
							}
						}
				}
			
			}isAction = false;
		}
	}
	
	/// <summary>
	/// For about 0.35 seconds of frame time it enlarges the sprite of every small coloured ball by
	/// each frame's delta. At 60 fps that is about 0.0167 per frame over roughly 21 frames. It then
	/// promotes those balls, adds three new small ones and checks for lines the promotion formed.
	/// </summary>
	private IEnumerator GrowBall()
	{
		float tmpAdd = 0;
		float tmpSpeed = 0;
		while(tmpAdd < 0.35f)
		{
			tmpSpeed = Time.deltaTime;
			tmpAdd += tmpSpeed;
			for(int i = 0 ; i < balls.Count; i++)
			{
				if(balls[i].state == 1 && balls[i].type > 0)
					balls[i].spriteRender.transform.localScale += new Vector3(tmpSpeed,tmpSpeed,0);
			}
			yield return 0;
		}
		
		for(int i = 0 ; i < balls.Count; i++)
		{
			if(balls[i].state == 1 && balls[i].type > 0)
				balls[i].IncreaseState();
		}
		
		// New balls are added after promotion so they stay small until the next turn.
		for(int i = 0 ; i < 3; i++)
		{
			AddBall(0, 1);
		}
		// The result is ignored; lines formed by growth are cleared but don't affect the turn.
		CheckMatch();
	}
	
	/// <summary>
	/// Requires selectedBall to be non-null; it leaves selectedBall set.
	/// </summary>
	public void DeselectBall()
	{
		selectedBall.Normal();
	}
	
	private void SelectBall(Ball getBall)
	{
		selectedBall = getBall;
		selectedBall.Grow();
	}
	
	/// <summary>
	/// Copies the origin's type and state into the destination and empties the origin, so Ball
	/// objects never change cells; only their contents move.
	/// </summary>
	private void SwapBall(Ball ballOrgin, Ball ballDest)
	{
		ballDest.StartGame(ballOrgin.type, ballOrgin.state);
		blankBalls.Remove(ballDest);
		
		ClearBall(ballOrgin, false);
	}

	/// <summary>
	/// Empties a cell by resetting it to type 0, state 1. The explosion is spawned first because it
	/// needs the type the cell held before the reset.
	/// </summary>
	private void ClearBall(Ball getBall,bool isDestroy)
	{
		if(isDestroy){
			GameObject tmpObject = GameObject.Instantiate(objExplosion,new Vector3(getBall.thisTransform.position.x,getBall.thisTransform.position.y,0),Quaternion.identity) as GameObject;
			Explosion tmpEV = tmpObject.GetComponent<Explosion>();
			tmpEV.StartGame(getBall.type);
		}
		getBall.StartGame(0,1);
		blankBalls.Add(getBall);
	}
	
	/// <summary>
	/// Creates one empty Ball per cell, 81 in all. The outer loop runs over columns, so balls fills
	/// column by column: row 2 column 0 gets index 2, and row 0 column 1 gets index 9.
	/// </summary>
	public void ClearAllBall()
	{
		blankBalls = new List<Ball>();
		balls = new List<Ball>();
		for(int i = 0 ; i < width ; i++){
			for(int j = 0 ; j < height; j++){
				Ball tmpBall = CreateBlankBall(j,i,0);
				
				blankBalls.Add(tmpBall);
				balls.Add(tmpBall);
				ballPositions[tmpBall.heigth][tmpBall.width] = balls.Count -1;
			}
		}
	}
	
	private Ball CreateBlankBall(int getHeigth, int getWidth, int getType)
	{
		// World x equals the column and world y equals the row, one unit per cell.
		GameObject tmpObject = GameObject.Instantiate(objBall,new Vector3(getWidth,getHeigth,0),Quaternion.identity) as GameObject;
		Ball tmpBall = tmpObject.GetComponent<Ball>();
		tmpBall.heigth = getHeigth;
		tmpBall.width = getWidth;
		tmpBall.StartGame(getType,1);
		return tmpBall;
	}
	
	/// <summary>
	/// Places a ball of the given type, with 0 meaning a random colour, on a random empty cell.
	/// Random.Range with ints excludes the upper bound, so the colours run from 1 to numberBall-1,
	/// which is 1 to 6. When no cell is empty, no ball is placed.
	/// </summary>
	private void AddBall(int getType, int getState)
	{
		// Raised before the full-board check, so listeners hear it even when no ball is placed.
		line98Event.Invoke("AddBall");
		RefreshBlankArray();
		if(blankBalls.Count == 0)
		{
			return;
		}
		
		Ball newBall;
		int newBallIndex = UnityEngine.Random.Range(0,blankBalls.Count);
		UnityEngine.Debug.Log(blankBalls.Count);
		UnityEngine.Debug.Log(newBallIndex);
		newBall = blankBalls[newBallIndex];
		blankBalls.RemoveAt(newBallIndex);
		
		if(getType == 0){
			getType = UnityEngine.Random.Range(1, numberBall);
		}
		newBall.StartGame(getType,getState);
	}

	/// <summary>
	/// Rebuilt from the grid each time rather than trusting incremental edits to blankBalls.
	/// </summary>
	private void RefreshBlankArray()
	{
		blankBalls = new List<Ball>();
		for(int i = 0 ; i < height; i++){
			for(int j = 0 ; j < width ; j++)
			{
				if(BallAt(i,j).type == 0)
				{
					blankBalls.Add(BallAt(i,j));
				}
			}
		}
	}
	
	/// <summary>
	/// Returns null outside the grid, which lets the line scans walk off the edge without their own
	/// bounds checks; for example BallAt(9,0) is null.
	/// </summary>
	public Ball BallAt(int getHeight, int getWidth)
	{
		Ball tmpBall = null;
		if(getHeight < height && getWidth < width && getWidth >=0 && getHeight >= 0){
			tmpBall = balls[ballPositions[getHeight][getWidth]];
		}
		
		return tmpBall;
	}

	/// <summary>
	/// For each grown coloured ball it measures the run of same-coloured grown balls in four
	/// forward directions: right, up a row, up-right and up-left. It keeps the longest run, with
	/// the earlier direction winning ties, and clears only that one. Clearing happens during the
	/// scan, so cleared cells (type 0) stop later runs. Example: five red balls in row 4, columns 2
	/// to 6, are found whole from column 2 and cleared there.
	/// </summary>
	private bool CheckMatch()
	{
		bool isMatch = false;
		
		for(int i = 0 ; i < height; i++){
			for(int j = 0 ; j < width ; j++)
			{
				Ball tmpBall = BallAt(i,j);
				if(tmpBall != null && tmpBall.type > 0 && tmpBall.state == 2)
				{
					List<Ball> tmpMatchBallFinal = new List<Ball>();
					List<Ball> tmpMatchBall = new List<Ball>();
					
					tmpMatchBall.Add(tmpBall);
					CheckMatchHorizonal(tmpBall, tmpMatchBall);
					tmpMatchBallFinal = new List<Ball>();
					for(int m = 0 ; m < tmpMatchBall.Count;m++)
					{
						tmpMatchBallFinal.Add(tmpMatchBall[m]);
					}
					
					tmpMatchBall = new List<Ball>();
					tmpMatchBall.Add(tmpBall);
					CheckMatchVertical(tmpBall, tmpMatchBall);
					
					if(tmpMatchBall.Count > tmpMatchBallFinal.Count)
					{
						tmpMatchBallFinal = new List<Ball>();
						for(int m = 0 ; m < tmpMatchBall.Count;m++)
						{
							tmpMatchBallFinal.Add(tmpMatchBall[m]);
						}
					}
					
					tmpMatchBall = new List<Ball>();
					tmpMatchBall.Add(tmpBall);
					CheckMatchCross(tmpBall, tmpMatchBall);
					
					if(tmpMatchBall.Count > tmpMatchBallFinal.Count)
					{
						tmpMatchBallFinal = new List<Ball>();
						for(int m = 0 ; m < tmpMatchBall.Count;m++)
						{
							tmpMatchBallFinal.Add(tmpMatchBall[m]);
						}
					}
					
					tmpMatchBall = new List<Ball>();
					tmpMatchBall.Add(tmpBall);
					CheckMatchCrossRevert(tmpBall, tmpMatchBall);
					
					if(tmpMatchBall.Count > tmpMatchBallFinal.Count)
					{
						tmpMatchBallFinal = new List<Ball>();
						for(int m = 0 ; m < tmpMatchBall.Count;m++)
						{
							tmpMatchBallFinal.Add(tmpMatchBall[m]);
						}
					}
					
					// Runs of four or fewer stay on the board.
					if(tmpMatchBallFinal.Count >= 5)
					{
						BaseAudioManager.PlayAudioClip(gamePlay.sounds[3],1);
						eatBallEvent.Invoke(tmpMatchBallFinal.Count);
						isMatch = true;
						for(int m = 0 ; m < tmpMatchBallFinal.Count;m++)
						{
							ClearBall(tmpMatchBallFinal[m], true);
						}
					}
						
				}
			}
		}
		
		
		
		return isMatch;
	}
	
	/// <summary>
	/// Steps right from the ball, adding neighbours until one differs in type or is small; an empty
	/// cell (type 0) always stops it. Past the edge BallAt returns null and the loop just runs out.
	/// </summary>
	private void CheckMatchHorizonal(Ball getBall, List<Ball> getMatchBall)
	{
		for(int i = 1 ; i < width ; i++)
		{
			Ball tmpBall = BallAt(getBall.heigth, getBall.width + i);
			if(tmpBall != null)
			{
				if(tmpBall.type != getBall.type || tmpBall.state == 1)
				{
					break;
				}
				
				getMatchBall.Add(tmpBall);
			}
		}
	}
	
	/// <summary>
	/// Same walk, stepping up the row index only.
	/// </summary>
	private void CheckMatchVertical(Ball getBall, List<Ball> getMatchBall)
	{
		for(int i = 1 ; i < height ; i++)
		{
			Ball tmpBall = BallAt(getBall.heigth + i, getBall.width);
			if(tmpBall != null)
			{
				if(tmpBall.type != getBall.type || tmpBall.state == 1)
				{
					break;
				}
				
				getMatchBall.Add(tmpBall);
			}
		}
	}
	
	/// <summary>
	/// Same walk along the diagonal where row and column both increase.
	/// </summary>
	private void CheckMatchCross(Ball getBall, List<Ball> getMatchBall)
	{
		for(int i = 1 ; i < height ; i++)
		{
			Ball tmpBall = BallAt(getBall.heigth + i, getBall.width + i);
			if(tmpBall != null)
			{
				if(tmpBall.type != getBall.type || tmpBall.state == 1)
				{
					break;
				}
				getMatchBall.Add(tmpBall);
			}
		}
	}
	
	/// <summary>
	/// Same walk along the diagonal where the row increases and the column decreases.
	/// </summary>
	private void CheckMatchCrossRevert(Ball getBall, List<Ball> getMatchBall)
	{
		
		for(int i = 1 ; i < height ; i++)
		{
			Ball tmpBall = BallAt(getBall.heigth + i, getBall.width - i);
			if(tmpBall != null)
			{
				if(tmpBall.type != getBall.type || tmpBall.state == 1)
				{
					break;
				}
				
				getMatchBall.Add(tmpBall);
			}
		}
	}
	
	/// <summary>
	/// Moves the ball's transform through the path points, then puts the transform back and lets
	/// SwapBall move the contents. The visible result is the ball ending in the destination cell.
	/// The image sits at local z -1 during the walk. The path list is consumed and is left empty.
	/// </summary>
	private IEnumerator BallGo(Ball ballOrgin, Ball ballDest, List<Vector3> getReturnPath)
	{
		BaseAudioManager.PlayAudioClip(gamePlay.sounds[1],1);
		Vector3 tmpOrginPosition = ballOrgin.thisTransform.position;
		float tmpDelta = 0;
		
		ballOrgin.imgBall.localPosition = new Vector3(0,0,-1f); 
		
		while(getReturnPath.Count > 0)
		{
			tmpDelta += Time.deltaTime;
			// At most one path point per frame: a point is reached only after more than timeRun
			// seconds, or once per frame when frames are slower.
			if(tmpDelta > timeRun)
			{
				
				tmpDelta = 0;
				ballOrgin.thisTransform.position = getReturnPath[0];
				getReturnPath.RemoveAt(0);
			}
			yield return 0;
		}
		
		ballOrgin.thisTransform.position = tmpOrginPosition;
		ballOrgin.imgBall.localPosition = new Vector3(0,0,0); 
		
		SwapBall(ballOrgin, ballDest);
	}
	
	/// <summary>
	/// Rebuilds the pathfinder's map from all cells on each call, with the moving ball as origin,
	/// and searches between the two balls' world positions. The points are copied into a new list
	/// so BallGo can consume it without altering pathFinder.Path.
	/// </summary>
	private List<Vector3> GetPath(Ball ballOrgin, Ball ballDest)
	{
		List<INodePathFinder> nodes = new List<INodePathFinder>();
		for(int i = 0 ; i < balls.Count; i++)
		{
			nodes.Add(balls[i] as INodePathFinder);
		}
		pathFinder.Create2DMap(ballOrgin as INodePathFinder, nodes, ballPositions, height, width);
		pathFinder.FindPath(ballOrgin.thisTransform.position, ballDest.thisTransform.position);
		
		List<Vector3> tmpReturnPath = new List<Vector3>();
		for(int i = 0 ; i < pathFinder.Path.Count;i++)
		{
			tmpReturnPath.Add(pathFinder.Path[i]);
		}
		
		 return tmpReturnPath;
	}
}
}
