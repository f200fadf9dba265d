/*
 * Runs one mission of the jewel game. Start sets up the shared JewGameData, registers this
 * component in it, and then either hands the round to JewGamePlayOnline or sets up an offline
 * mission. An offline mission whose hero is 0 is a move-limited puzzle: it is won when the board
 * has no target jewels left and lost when the moves run out. Any other offline mission spawns two
 * JewCharacter fighters and ends when one of them reaches zero hp. Update checks these conditions
 * every frame while state is 0 and sets state to 1 before starting the gameOver coroutine, so the
 * ending runs once. Scores, mana, moves and special skills come in through the public methods.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Jewel
{
	/// <summary>
	/// Unity component whose public fields are wired in the Inspector. varWarrior1 and varWarrior2
	/// are replaced with freshly spawned characters in fight missions.
	/// </summary>
	public class JewGamePlay : MonoBehaviour
	{
		
		
		// =============================================
		// Components
		// =============================================
		
		public AudioSource bgMusic;
		/// <summary>
		/// Used only when BaseGameData.isPlayingOnline is set. In that case Start and Update pass
		/// all their work to it.
		/// </summary>
		public JewGamePlayOnline jewGamePlayOnline;
		public JewMenuGamePlayEffectMove jewMenuGamePlayEffectMove;
		public GameObject gameObjectData;
		public GameObject gameObjectBaseData;
		
		public GameObject varCameraFight;
		/// <summary>
		/// The board whose isFighting flag decides which mode Update checks. It is linked both ways
		/// to varWarrior1 in fight missions.
		/// </summary>
		public JewJewelControlMove varJewelControl1;
		public JewGUIImpl gui;
		public JewCharacter varWarrior1;
		public JewCharacter varWarrior2;
		/// <summary>
		/// Receives varWarrior2 and the same nameGame value as gui in GameStartMove.
		/// </summary>
		public JewCharacterAI varWarrior2AI;
		public JewJewel varJewelSpecialSkill;
		public Transform symbolActivePlayer;
		public UnityEngine.UI.Text textMeshMove;

		/// <summary>
		/// Time origin for the auto-combat threshold. It is set in the offline Start and again at
		/// the end of every StartAutoCombat run.
		/// </summary>
		[HideInInspector]
		public float startTimeAutoCombat;
		
		// =============================================
		// Variables
		// =============================================
		public float maxMana;
		
		/// <summary>
		/// Moves left. GameStart sets it to maxNumberMove and useMoveGame subtracts from it. The
		/// puzzle is lost when it equals 0, and the end screen uses it as a ratio of maxNumberMove
		/// for the star count.
		/// </summary>
		public int numberMove;
		/// <summary>
		/// 0 means the round is running and 1 means it has ended. Every end condition sets it to 1
		/// before starting gameOver, so the coroutine cannot be started a second time.
		/// </summary>
		public int state;
		/// <summary>
		/// Running total of rounded damage from scoreGame, passed to the end screen.
		/// </summary>
		public int scoreMove;
		
		/// <summary>
		/// Loaded from mission data in GameStart. A value other than 1, 2 or 3 leaves the jewel
		/// count in Update at 0, which counts as an immediate win.
		/// </summary>
		public int typeMoveGame; // type 1  cho tro cho mau 4 loai , 2 cho xoa het , 3 rock cho xoa loai rock
		public int maxNumberMove;
		
		/// <summary>
		/// varJewelControlMove1 gets StartGame in the offline path. varJewelControlMove2 is not
		/// used by this component.
		/// </summary>
		public JewJewelControlMove varJewelControlMove1;
		public JewJewelControlMove varJewelControlMove2;
		public GameObject effectVsOnline;
		
		/// <summary>
		/// True while StartAutoCombat is running. CheckAutoCombat tests it so that only one
		/// scripted exchange runs at a time.
		/// </summary>
		[HideInInspector]
		public bool isAutoCombat;
		
		/// <summary>
		/// Toggled between 1 and 2 by exchangeHero.
		/// </summary>
		private int currentSwitchHero = 1;

		/// <summary>
		/// Written only by displayActivePlayer, and only when nameGame is 2.
		/// </summary>
		public int activePlayer = 1;
		
		// =============================================
		// SetUpGame
		// =============================================
		
		private void Start ()
		{
			
			// Must run before anything below reads JewGameData.objData or missions.
			JewGameData.InitGame(gameObjectBaseData, gameObjectData);
			
			// Registers this component and the effect component in the shared data so other
			// components can reach them.
			JewGameData.varMenuGamePlayMove = this;
			JewGameData.varMenuGamePlayEffectMove = jewMenuGamePlayEffectMove;
			
			gui.StartGame();
			
			if(BaseGameData.isPlayingOnline)
			{
				// Online play uses background clip 1, the same clip as offline fight missions.
				bgMusic.audio.clip = JewGameData.objData.audioBGs[1];
				bgMusic.audio.Play();
				
				jewGamePlayOnline.StartGameOnline();
			}
			else
			{
				// Starts the clock that GetCurrentAutoShoot uses to shrink its threshold.
				startTimeAutoCombat = Time.time;
				StartGameOffline();
				varJewelControlMove1.StartGame();
			}
			
		}
		
		private void Update()
		{
			
			// Online play returns here, so none of the offline win or lose checks below run.
			if(BaseGameData.isPlayingOnline)
			{
				jewGamePlayOnline.UpdateGameOnline();
				return;
			}
			
			// Puzzle mode. The round ends when no target jewels are left or no moves are left.
			if (varJewelControl1.isFighting == false)
			{
				if (state == 0)
				{
					// Number of target jewels still on the board, as counted by checkClearRock for
					// the mission's typeMoveGame.
					int tmpCheckJewelMatch = 0;
					if (typeMoveGame == 1)
					{
						// Type 1 adds the counts for arguments 3 and 4. Type 2 passes 2 with true,
						// and type 3 passes 5.
						tmpCheckJewelMatch = varJewelControl1.checkClearRock(3, false) + varJewelControl1.checkClearRock(4, false);
					}
					else if (typeMoveGame == 2)
					{
						tmpCheckJewelMatch = varJewelControl1.checkClearRock(typeMoveGame, true);
					}
					else if (typeMoveGame == 3)
					{
						tmpCheckJewelMatch = varJewelControl1.checkClearRock(5, false);
					}
					// The jewel count is tested before the move count. Clearing the last target
					// with the last move (count 0, numberMove 0) is therefore a win.
					if (tmpCheckJewelMatch == 0)
					{
						state = 1;
						StartCoroutine(gameOver("win"));
					}
					else if (numberMove == 0)
					{
						state = 1;
						StartCoroutine(gameOver("lose"));
					}
				}
			}
			else
			{
				if (varJewelControl1.isFighting == true && state == 0)
				{
					
					
						
					// setActive is called on every frame while hp stays below flashHP, not just
					// once when it crosses.
					if (varWarrior1.hp < JewGameData.flashHP)
					{
						jewMenuGamePlayEffectMove.varBGWhiteFight.setActive(0.5f , 1 );
					}
					
					
					
					// varWarrior1 is tested first. If both fighters reach 0 hp in the same frame,
					// the result is a loss.
					if (varWarrior1.hp <= 0)
					{
						state = 1;
						StartCoroutine(gameOver("lose"));
					}
					else if (varWarrior2.hp <= 0)
					{
						state = 1;
						StartCoroutine(gameOver("win"));
					}
					
					// Runs only during a live fight. CheckAutoCombat itself also needs nameGame to
					// be 1.
					CheckAutoCombat();
					
				}
			}
			
		}
		
		private void StartGameOffline()
		{
			// A mission hero of 0 selects the puzzle. Any other value is the opponent hero for a
			// fight.
			if (JewGameData.missions[JewGameData.currentMission].hero == 0)
			{
				
				bgMusic.audio.clip = JewGameData.objData.audioBGs[0];
				bgMusic.audio.Play();
				
				// The fight camera is hidden in the puzzle, and isFighting false sends Update to
				// the jewel-count checks.
				varCameraFight.SetActive(false);
				varJewelControl1.isFighting = false;
				GameStart();
			}
			else
			{
				
				bgMusic.audio.clip = JewGameData.objData.audioBGs[1];
				bgMusic.audio.Play();
				
				varJewelControl1.isFighting = true;
				// Both fighters come from the same prefab. The player is placed at x = 7 and the
				// opponent at x = -7, both at y = 50.
				GameObject tmpWarrior1 = Instantiate( JewGameData.objData.objCharacter , (new Vector3(7 + 0,50 + 0,0)),Quaternion.identity) as GameObject;
				varWarrior1 = tmpWarrior1.GetComponent<JewCharacter>();
				GameObject tmpWarrior2 = Instantiate( JewGameData.objData.objCharacter , (new Vector3(-7 + 0,50 + 0,0)),Quaternion.identity) as GameObject;
				varWarrior2 = tmpWarrior2.GetComponent<JewCharacter>();
				varWarrior1.isGuiControl = true;
				
				varWarrior2.isGuiControl = false;
				// Each fighter holds the other as its enemy. Shots and hp checks depend on this
				// pairing.
				varWarrior1.varEnemy = varWarrior2;
				varWarrior2.varEnemy = varWarrior1;
				
				// The board and varWarrior1 reference each other. The AI only drives varWarrior2.
				varWarrior1.varJewelControlMove = varJewelControl1;
				varWarrior1.varJewelControl = varJewelControl1;
				varJewelControl1.varWarrior = varWarrior1;
				
				varWarrior2AI.varWarrior = varWarrior2;
				
				// GameStart, which loads the move limit, typeMoveGame and maxMana, is not called
				// on this path.
				GameStartMove();
			}
		}
		
		private void GameStart()
		{
			
			// Setting state back to 0 arms the end checks in Update.
			state = 0;
			typeMoveGame = JewGameData.missions[JewGameData.currentMission].typeMoveGame;
			maxNumberMove = JewGameData.missions[JewGameData.currentMission].maxNumberMove;
			numberMove = maxNumberMove;
			// Equals 40 times the move limit, so a 20-move mission gives 800. updateMana divides
			// by this value.
			maxMana = 800 * maxNumberMove * 0.05f;
			
			textMeshMove.text = numberMove + "";
			// GameGui spawns a mission's intro menu; it is called only from here, so only puzzle
			// missions get one.
			GameGui();
			
		}
		
		private void GameStartMove()
		{
			
			// Missions 0 to 23 are single fights, and mission 24 and above set isTeamFight.
			if (JewGameData.currentMission < 24)
			{
				JewGameData.isTeamFight = false;
			}
			else
			{
				JewGameData.isTeamFight = true;
			}
			
			// The player's hero is always 41. The opponent is the mission's hero, and each hero's
			// second SetupHero argument is 10 times its id, so 410 for the player.
			JewGameData.hero1ChoosedHero = 41;
			JewGameData.hero2ChoosedHero = JewGameData.missions[JewGameData.currentMission].hero;
			
			// All four multipliers are 1. maxHP is therefore orginMaxHP times max(1/1, 1/1), which
			// is orginMaxHP.
			float tmpAttack1 = 1.0f;
			float tmpDefense1 = 1.0f;
			float tmpAttack2 = 1.0f;
			float tmpDefense2 = 1.0f;
			
			JewGameData.maxHP = JewGameData.orginMaxHP * Mathf.Max(tmpAttack1/tmpDefense2 , tmpAttack2/tmpDefense1);
			
			
			// The player never gets random special jewels. The opponent gets a 0.3 value for each
			// of the three kinds.
			varWarrior1.isRandomCreateSpecialJewelBomb = 0.0f;
			varWarrior1.isRandomCreateSpecialJewelThunder = 0.0f;
			varWarrior1.isRandomCreateSpecialJewelChaos = 0.0f;
			
			varWarrior2.isRandomCreateSpecialJewelBomb = 0.3f;
			varWarrior2.isRandomCreateSpecialJewelThunder = 0.3f;
			varWarrior2.isRandomCreateSpecialJewelChaos = 0.3f;
			
			// Missions 4, 12 and 20 use nameGame 1 with SetAccJewel for both sides. The other
			// listed multiples of 4 use nameGame 2 with a scaled opponent attack and the player in
			// mode 1 at half mana. All remaining missions use nameGame 2 with plain stats.
			if (JewGameData.currentMission == 4)
			{
				gui.nameGame = 1;
				varWarrior2AI.nameGame = 1;
				varWarrior1.SetupHero(JewGameData.hero1ChoosedHero, 10 * JewGameData.hero1ChoosedHero, 4, tmpAttack1,tmpDefense1,0.0f);
				varWarrior2.SetupHero(JewGameData.hero2ChoosedHero, 10 * JewGameData.hero2ChoosedHero, 4, tmpAttack2,tmpDefense2,0.0f);
				
				varWarrior1.SetAccJewel();
				varWarrior2.SetAccJewel();
			}
			else
				
				if (JewGameData.currentMission == 8)
			{
				gui.nameGame = 2;
				varWarrior2AI.nameGame = 2;
				varWarrior1.SetupHero(JewGameData.hero1ChoosedHero, 10 * JewGameData.hero1ChoosedHero, 4, tmpAttack1,tmpDefense1,0.0f);
				varWarrior2.SetupHero(JewGameData.hero2ChoosedHero, 10 * JewGameData.hero2ChoosedHero, 4, 5*tmpAttack2,tmpDefense2,0.0f);
				varWarrior1.setModeCharacter(1);
				varWarrior1.setManaPiccolo(JewGameData.maxMana * 0.5f);
				
			}
			else if (JewGameData.currentMission == 12)
			{
				gui.nameGame = 1;
				varWarrior2AI.nameGame = 1;
				varWarrior1.SetupHero(JewGameData.hero1ChoosedHero, 10 * JewGameData.hero1ChoosedHero, 4, tmpAttack1,tmpDefense1,0.0f);
				varWarrior2.SetupHero(JewGameData.hero2ChoosedHero, 10 * JewGameData.hero2ChoosedHero, 4, tmpAttack2,tmpDefense2,0.0f);
				
				varWarrior1.SetAccJewel();
				varWarrior2.SetAccJewel();
			}
			else
				
				
				if (JewGameData.currentMission == 16)
			{
				gui.nameGame = 2;
				varWarrior2AI.nameGame = 2;
				varWarrior1.SetupHero(JewGameData.hero1ChoosedHero, 10 * JewGameData.hero1ChoosedHero, 4, tmpAttack1,tmpDefense1,0.0f);
				varWarrior2.SetupHero(JewGameData.hero2ChoosedHero, 10 * JewGameData.hero2ChoosedHero, 4, 5*tmpAttack2,tmpDefense2,0.0f);
				varWarrior1.setModeCharacter(1);
				varWarrior1.setManaPiccolo(JewGameData.maxMana * 0.5f);
				
			}
			else if (JewGameData.currentMission == 20)
			{
				gui.nameGame = 1;
				varWarrior2AI.nameGame = 1;
				varWarrior1.SetupHero(JewGameData.hero1ChoosedHero, 10 * JewGameData.hero1ChoosedHero, 4, tmpAttack1,tmpDefense1,0.0f);
				varWarrior2.SetupHero(JewGameData.hero2ChoosedHero, 10 * JewGameData.hero2ChoosedHero, 4, tmpAttack2,tmpDefense2,0.0f);
				
				varWarrior1.SetAccJewel();
				varWarrior2.SetAccJewel();
			}
			else
				
			if (JewGameData.currentMission == 24)
			{
				gui.nameGame = 2;
				varWarrior2AI.nameGame = 2;
				varWarrior1.SetupHero(JewGameData.hero1ChoosedHero, 10 * JewGameData.hero1ChoosedHero, 4, tmpAttack1,tmpDefense1,0.0f);
				// Mission 24 scales the opponent's attack by 5.55 instead of 5.
				varWarrior2.SetupHero(JewGameData.hero2ChoosedHero, 10 * JewGameData.hero2ChoosedHero, 4, 5.55f*tmpAttack2,tmpDefense2,0.0f);
				varWarrior1.setModeCharacter(1);
				varWarrior1.setManaPiccolo(JewGameData.maxMana * 0.5f);
			}
			else
			
			if (JewGameData.currentMission == 28)
			{
				gui.nameGame = 2;
				varWarrior2AI.nameGame = 2;
				varWarrior1.SetupHero(JewGameData.hero1ChoosedHero, 10 * JewGameData.hero1ChoosedHero, 4, tmpAttack1,tmpDefense1,0.0f);
				varWarrior2.SetupHero(JewGameData.hero2ChoosedHero, 10 * JewGameData.hero2ChoosedHero, 4, 5*tmpAttack2,tmpDefense2,0.0f);
				varWarrior1.setModeCharacter(1);
				varWarrior1.setManaPiccolo(JewGameData.maxMana * 0.5f);
			}
			else
			
			if (JewGameData.currentMission == 32)
			{
				gui.nameGame = 2;
				varWarrior2AI.nameGame = 2;
				varWarrior1.SetupHero(JewGameData.hero1ChoosedHero, 10 * JewGameData.hero1ChoosedHero, 4, tmpAttack1,tmpDefense1,0.0f);
				varWarrior2.SetupHero(JewGameData.hero2ChoosedHero, 10 * JewGameData.hero2ChoosedHero, 4, 5*tmpAttack2,tmpDefense2,0.0f);
				varWarrior1.setModeCharacter(1);
				varWarrior1.setManaPiccolo(JewGameData.maxMana * 0.5f);
			}
			else
			
			if (JewGameData.currentMission == 36)
			{
				gui.nameGame = 2;
				varWarrior2AI.nameGame = 2;
				varWarrior1.SetupHero(JewGameData.hero1ChoosedHero, 10 * JewGameData.hero1ChoosedHero, 4, tmpAttack1,tmpDefense1,0.0f);
				// Mission 36 scales the opponent's attack by 4.2.
				varWarrior2.SetupHero(JewGameData.hero2ChoosedHero, 10 * JewGameData.hero2ChoosedHero, 4, 4.2f*tmpAttack2,tmpDefense2,0.0f);
				varWarrior1.setModeCharacter(1);
				varWarrior1.setManaPiccolo(JewGameData.maxMana * 0.5f);
			}
			else
			
			if (JewGameData.currentMission == 40)
			{
				gui.nameGame = 2;
				varWarrior2AI.nameGame = 2;
				varWarrior1.SetupHero(JewGameData.hero1ChoosedHero, 10 * JewGameData.hero1ChoosedHero, 4, tmpAttack1,tmpDefense1,0.0f);
				varWarrior2.SetupHero(JewGameData.hero2ChoosedHero, 10 * JewGameData.hero2ChoosedHero, 4, 5*tmpAttack2,tmpDefense2,0.0f);
				varWarrior1.setModeCharacter(1);
				varWarrior1.setManaPiccolo(JewGameData.maxMana * 0.5f);
			}
			else
			
			if (JewGameData.currentMission == 44)
			{
				gui.nameGame = 2;
				varWarrior2AI.nameGame = 2;
				varWarrior1.SetupHero(JewGameData.hero1ChoosedHero, 10 * JewGameData.hero1ChoosedHero, 4, tmpAttack1,tmpDefense1,0.0f);
				varWarrior2.SetupHero(JewGameData.hero2ChoosedHero, 10 * JewGameData.hero2ChoosedHero, 4, 5*tmpAttack2,tmpDefense2,0.0f);
				varWarrior1.setModeCharacter(1);
				varWarrior1.setManaPiccolo(JewGameData.maxMana * 0.5f);
			}
			else
			
			if (JewGameData.currentMission == 48)
			{
				gui.nameGame = 2;
				varWarrior2AI.nameGame = 2;
				varWarrior1.SetupHero(JewGameData.hero1ChoosedHero, 10 * JewGameData.hero1ChoosedHero, 4, tmpAttack1,tmpDefense1,0.0f);
				// Mission 48 scales the opponent's attack by 6.25.
				varWarrior2.SetupHero(JewGameData.hero2ChoosedHero, 10 * JewGameData.hero2ChoosedHero, 4, 6.25f*tmpAttack2,tmpDefense2,0.0f);
				varWarrior1.setModeCharacter(1);
				varWarrior1.setManaPiccolo(JewGameData.maxMana * 0.5f);
			}
			else
			
			if (JewGameData.currentMission == 52)
			{
				gui.nameGame = 2;
				varWarrior2AI.nameGame = 2;
				varWarrior1.SetupHero(JewGameData.hero1ChoosedHero, 10 * JewGameData.hero1ChoosedHero, 4, tmpAttack1,tmpDefense1,0.0f);
				varWarrior2.SetupHero(JewGameData.hero2ChoosedHero, 10 * JewGameData.hero2ChoosedHero, 4, 5*tmpAttack2,tmpDefense2,0.0f);
				varWarrior1.setModeCharacter(1);
				varWarrior1.setManaPiccolo(JewGameData.maxMana * 0.5f);
			}
			else
			
			if (JewGameData.currentMission == 56)
			{
				gui.nameGame = 2;
				varWarrior2AI.nameGame = 2;
				varWarrior1.SetupHero(JewGameData.hero1ChoosedHero, 10 * JewGameData.hero1ChoosedHero, 4, tmpAttack1,tmpDefense1,0.0f);
				// Mission 56 scales the opponent's attack by 4.5.
				varWarrior2.SetupHero(JewGameData.hero2ChoosedHero, 10 * JewGameData.hero2ChoosedHero, 4, 4.5f*tmpAttack2,tmpDefense2,0.0f);
				varWarrior1.setModeCharacter(1);
				varWarrior1.setManaPiccolo(JewGameData.maxMana * 0.5f);
			}
			else
			
			if (JewGameData.currentMission == 60)
			{
				gui.nameGame = 2;
				varWarrior2AI.nameGame = 2;
				varWarrior1.SetupHero(JewGameData.hero1ChoosedHero, 10 * JewGameData.hero1ChoosedHero, 4, tmpAttack1,tmpDefense1,0.0f);
				varWarrior2.SetupHero(JewGameData.hero2ChoosedHero, 10 * JewGameData.hero2ChoosedHero, 4, 5*tmpAttack2,tmpDefense2,0.0f);
				varWarrior1.setModeCharacter(1);
				varWarrior1.setManaPiccolo(JewGameData.maxMana * 0.5f);
			}
			else
			{
				gui.nameGame = 2;
				varWarrior2AI.nameGame = 2;
				varWarrior1.SetupHero(JewGameData.hero1ChoosedHero, 10 * JewGameData.hero1ChoosedHero, 4, tmpAttack1,tmpDefense1,0.0f);
				varWarrior2.SetupHero(JewGameData.hero2ChoosedHero, 10 * JewGameData.hero2ChoosedHero, 4, tmpAttack2,tmpDefense2,0.0f);
				
			}
			// Copies the chosen mode to the shared data. Mode 1 is the only one in which
			// CheckAutoCombat starts exchanges.
			JewGameData.nameGame = gui.nameGame;
			
		}
		
		private void GameGui()
		{
			GameObject tmpGuiGame ;
			JewMenuGui tmpMenuGui;
			
			Vector3 tmpPos = new Vector3(0,0,0);
			
			
			// Only missions 1, 2, 3, 5, 6, 13 and 21 get a menu, with spawn indices 0 to 6 in that
			// order. Any other mission gets none.
			if (JewGameData.currentMission == 1)
			{
				tmpGuiGame = Instantiate( JewGameData.objData.menuGui , tmpPos,Quaternion.identity) as GameObject;
				tmpMenuGui = tmpGuiGame.GetComponent<JewMenuGui>();
				tmpMenuGui.OnSpawn(0);
				
			}
			else
				
				if (JewGameData.currentMission == 2)
			{
				tmpGuiGame = Instantiate( JewGameData.objData.menuGui , tmpPos,Quaternion.identity) as GameObject;
				tmpMenuGui = tmpGuiGame.GetComponent<JewMenuGui>();
				tmpMenuGui.OnSpawn(1);
				
			}
			else
			
			if (JewGameData.currentMission == 3)
			{
				tmpGuiGame = Instantiate( JewGameData.objData.menuGui , tmpPos,Quaternion.identity) as GameObject;
				tmpMenuGui = tmpGuiGame.GetComponent<JewMenuGui>();
				tmpMenuGui.OnSpawn(2);
				
			}
			else
				
			if (JewGameData.currentMission == 5)
			{
				tmpGuiGame = Instantiate( JewGameData.objData.menuGui , tmpPos,Quaternion.identity) as GameObject;
				tmpMenuGui = tmpGuiGame.GetComponent<JewMenuGui>();
				tmpMenuGui.OnSpawn(3);
				
			}
			else
			if (JewGameData.currentMission == 6)
			{
				tmpGuiGame = Instantiate( JewGameData.objData.menuGui , tmpPos,Quaternion.identity) as GameObject;
				tmpMenuGui = tmpGuiGame.GetComponent<JewMenuGui>();
				tmpMenuGui.OnSpawn(4);
				
			}
			else
				
			if (JewGameData.currentMission == 13)
			{
				tmpGuiGame = Instantiate( JewGameData.objData.menuGui , tmpPos,Quaternion.identity) as GameObject;
				tmpMenuGui = tmpGuiGame.GetComponent<JewMenuGui>();
				tmpMenuGui.OnSpawn(5);
				
			}
			else
				
				if (JewGameData.currentMission == 21)
			{
				tmpGuiGame = Instantiate( JewGameData.objData.menuGui , tmpPos,Quaternion.identity) as GameObject;
				tmpMenuGui = tmpGuiGame.GetComponent<JewMenuGui>();
				tmpMenuGui.OnSpawn(6);
				
			}
			
		}
		
		private IEnumerator gameOver(string getResult )
		{
			
			
			
			// Stopping by name only affects coroutines started with the string overload;
			// StartAutoCombat is started that way, so a round already running ends here.
			StopCoroutine("StartAutoCombat");
			
			Debug.Log("ket qua : " + getResult);
			
			// One second passes before any end effects appear.
			yield return new WaitForSeconds(1);
			
			jewMenuGamePlayEffectMove.varBGWhiteJewel.setActive(5, 5 );
			
			// The announcement is parented to the Canvas and its local position is then reset to
			// zero, so the spawn position given here has no effect on where it ends up.
			GameObject clone = Instantiate(JewGameData.objData.announceGameOver, new Vector3(5.1f, 3.5f, -2), Quaternion.identity)as GameObject;
			clone.transform.parent = GameObject.Find("Canvas").transform;
			clone.transform.localPosition = Vector3.zero;
			clone.transform.localScale = new Vector3(1, 1, 1);

			varJewelControl1.startBlackHole(new Vector3(5.1f, 3f, 0));

			// Four more seconds pass, so results appear about five seconds after the round ended.
			yield return new WaitForSeconds(4);

			
			if (getResult == "win")
			{
				
				// completedMission only ever rises. Replaying an earlier mission leaves it
				// unchanged.
				if (JewGameData.currentMission > JewGameData.completedMission)
				{
					JewGameData.completedMission = JewGameData.currentMission;
				}
				
				
				JewGameData.MissionReward();
				
				clone = Instantiate(JewGameData.objData.menuGameOver, Vector3.zero, Quaternion.identity)as GameObject;
				clone.transform.parent = GameObject.Find("Canvas").transform;
				clone.transform.localPosition = Vector3.zero;
				clone.transform.localScale = new Vector3(1, 1, 1);
				
				JewMenuGameOver varMenuGameOver = clone.GetComponent<JewMenuGameOver>();
				
				int tmpStar ;
				
				// Puzzle stars come from the share of moves left. More than 0.5 gives 3 and more
				// than 0.3 gives 2. With 20 moves, 10 left (0.5) gives 2 stars and 6 left (0.3)
				// gives 1.
				if (varJewelControl1.isFighting == false)
				{
					
					float percentStar = numberMove * 1.0f / maxNumberMove;
					if (percentStar > 0.5f)
					{
						tmpStar = 3;
					}
					else if (percentStar > 0.3f)
					{
						tmpStar = 2;
					}
					else
					{
						tmpStar = 1;
					}
				}
				else
				{
					// Fight stars come from the player's hp against maxHP, and these bounds are
					// inclusive. Exactly half of maxHP still gives 3 stars.
					if (varWarrior1.hp >= 0.5f * JewGameData.maxHP)
					{
						tmpStar = 3;
					}
					else if (varWarrior1.hp >= 0.3f * JewGameData.maxHP)
					{
						tmpStar = 2;
					}
					else
					{
						tmpStar = 1;
					}
					
				}
				
				varMenuGameOver.OnSpawn("win", tmpStar , scoreMove);
			}
			else
			{
				
				clone = Instantiate(JewGameData.objData.menuGameOver, Vector3.zero, Quaternion.identity)as GameObject;
				clone.transform.parent = GameObject.Find("Canvas").transform;
				clone.transform.localPosition = Vector3.zero;
				clone.transform.localScale = new Vector3(1, 1, 1);
				
				JewMenuGameOver varMenuGameOver = clone.GetComponent<JewMenuGameOver>();
				// A loss always shows 0 stars but still shows the score.
				varMenuGameOver.OnSpawn("lose" , 0 ,scoreMove);
			}
			
			// Progress is saved after both a win and a loss.
			JewGameData.SaveGame();
			
		}
		
		public void scoreGame(float getDamage , int getTypeJewel)
		{
			// Mathf.Round sends halves to the even integer, so 12.5 adds 12 and 13.5 adds 14.
			// updateMana receives the unrounded value.
			int tmpInt = (int)Mathf.Round(getDamage);
			scoreMove = scoreMove + tmpInt;
			
			updateMana(getDamage , getTypeJewel);
			
		}
		
		private void updateMana(float getMana , int getTypeJewel)
		{
			
			// Jewel types are 1-based indices into gui.items. A type of 0, a negative type or a
			// type above the item count is ignored.
			if (getTypeJewel > 0 && getTypeJewel <= gui.items.Count)
			{
				// The fill passed on is a share of maxMana. With maxMana 800, a value of 200
				// passes 0.25.
				gui.items[getTypeJewel - 1].coldDown(getMana / maxMana);
			}
			
		}
		
		public void itemAddMana()
		{
			// Passes the whole JewGameData.maxMana to the player in a single update.
			varWarrior1.updateMana(JewGameData.maxMana);
		}
		
		public void displayActivePlayer(int getActivePlayer)
		{

			// Mode 3 parks the marker off-screen at x = 1000 for players 1 and 2 and refreshes the
			// cooldowns. Player 3 places the marker at x = 5.3.
			if(gui.nameGame == 3)
			{
				if (getActivePlayer == 1)
				{
					symbolActivePlayer.position = new Vector3(1000,symbolActivePlayer.position.y,0);
					gui.setColdDown();
				}
				else if (getActivePlayer == 2)
				{
					symbolActivePlayer.position = new Vector3(1000,symbolActivePlayer.position.y,0);
					gui.setColdDown();
				}
				else if (getActivePlayer == 3)
				{
					symbolActivePlayer.position = new Vector3(5.3f,symbolActivePlayer.position.y,0);
				}
				
				return;
			}

			// Mode 2 puts the marker at x = 5.3 for player 1 and at -5.3 for any other player. In
			// every mode the marker keeps its y, and other modes do nothing.
			if(gui.nameGame == 2)
			{
				activePlayer = 0;
				activePlayer = getActivePlayer;
				
				if(activePlayer == 1)
				{
					symbolActivePlayer.position = new Vector3(5.3f,symbolActivePlayer.position.y,0);
				}
				else
				{
					symbolActivePlayer.position = new Vector3(-5.3f,symbolActivePlayer.position.y,0);
				}
				
				return;
			}

		}
		
		public int getSpecialSkill()
		{
			
			return varJewelSpecialSkill.specialJewel;
			
		}
		
		public void putSpecialSkill(int getSpecial)
		{
			
			// A value of 0 hides the special jewel and any other value shows it. setSpecialJewel
			// is called in both cases.
			if (getSpecial == 0)
			{
				varJewelSpecialSkill.thisTransform.gameObject.SetActiveRecursively(false);
			}
			else
			{
				varJewelSpecialSkill.thisTransform.gameObject.SetActiveRecursively(true);
			}
			
			varJewelSpecialSkill.setSpecialJewel(getSpecial);
			
		}
		
		public void useMoveGame(int getNumberMove)
		{
			
			// The displayed count is refreshed on each call. The puzzle loss check in Update looks
			// for exactly 0.
			numberMove = numberMove - getNumberMove;
			
			textMeshMove.text = numberMove + "";
			
		}
		
		public void useItem(int getItem , int getTypeJewel)
		{
			
			putSpecialSkill(getItem) ;
		}
		
		public void exchangeHero()
		{
			
			// Alternates between heroes 1 and 2. Any other stored value makes this call do
			// nothing.
			if (currentSwitchHero == 1)
			
			{
				switchHero(2);
			}
			else if (currentSwitchHero == 2)
			{
				switchHero(1);
			}
			
		}
		
		private void switchHero(int getSwitchHero)
		{
			
			// Records the new hero before forwarding it, so the next exchangeHero call toggles
			// back.
			currentSwitchHero = getSwitchHero;
			
			varWarrior1.switchHero(getSwitchHero);
			
		}
		
		public void shakeCamera(int getIsSplash)
		{
			
		}
		
		public void ClientStartCombat(int getWarriorWin)
		{
			
			// Uses the string overload so that gameOver can stop this coroutine by name.
			StartCoroutine("StartAutoCombat", getWarriorWin);
			
		}
		
		private IEnumerator StartAutoCombat(int getWarriorWin)
		{

			// isAutoCombat blocks new exchanges. The VS effect replaces both auto-shoot bars for
			// the whole sequence.
			isAutoCombat = true;
			effectVsOnline.SetActive(true);
			varWarrior1.varBarAutoShoot.gameObject.SetActive(false);
			varWarrior2.varBarAutoShoot.gameObject.SetActive(false);
			
			yield return new WaitForSeconds(2);
			
			bool tmpIsWarrior1 = true;
			
			// Six shots alternate between the fighters, starting with varWarrior1, so each fires
			// three times with 1.5 seconds between shots.
			for (int i = 0 ; i < 6 ; i ++)
			{
				
				if (tmpIsWarrior1)
				{
					// Shots are fired offline or on the server, never on an online client.
					if(!BaseGameData.isPlayingOnline || (BaseGameData.isPlayingOnline && BaseGameData.isServer))
					{
						varWarrior1.Shoot(true, 0, Random.Range(1, 6), JewGameData.enumSpecialJewelNormal, 3, 400);
					}
				}
				else
				{
					if(!BaseGameData.isPlayingOnline || (BaseGameData.isPlayingOnline && BaseGameData.isServer))
					{
						varWarrior2.Shoot(true, 0, Random.Range(1, 6), JewGameData.enumSpecialJewelNormal, 3, 400);
					}
				}
				
				tmpIsWarrior1 = !tmpIsWarrior1;

				yield return new WaitForSeconds(1.5f);
				
			}
			
			// The chosen winner then fires three more shots.
			for (int i = 0 ; i < 3 ; i ++)
			{
				
				if (getWarriorWin == 1)
				{
					if(!BaseGameData.isPlayingOnline || (BaseGameData.isPlayingOnline && BaseGameData.isServer))
					{
						varWarrior1.Shoot(true, 0, Random.Range(1, 6), JewGameData.enumSpecialJewelNormal, 3, 400);
					}
				}
				else
				{
					if(!BaseGameData.isPlayingOnline || (BaseGameData.isPlayingOnline && BaseGameData.isServer))
					{
						varWarrior2.Shoot(true, 0, Random.Range(1, 6), JewGameData.enumSpecialJewelNormal, 3, 400);
					}
				}

				yield return new WaitForSeconds(1.5f);
				
			}
			
			// The final shot passes 10 as the second argument, where the earlier shots pass 0.
			if (getWarriorWin == 1)
			{
				if(!BaseGameData.isPlayingOnline || (BaseGameData.isPlayingOnline && BaseGameData.isServer))
				{
					varWarrior1.Shoot(true, 10, Random.Range(1, 6), JewGameData.enumSpecialJewelNormal, 3, 400);
				}
			}
			else
			{
				if(!BaseGameData.isPlayingOnline || (BaseGameData.isPlayingOnline && BaseGameData.isServer))
				{
					varWarrior2.Shoot(true, 10, Random.Range(1, 6), JewGameData.enumSpecialJewelNormal, 3, 400);
				}
			}
			
			yield return new WaitForSeconds(1.5f);

			// Clears the flag, restarts the threshold clock and zeroes both counts, so the next
			// exchange needs a fresh lead against a full threshold.
			isAutoCombat = false;
			startTimeAutoCombat = Time.time;
			effectVsOnline.SetActive(false);
			
			varWarrior1.varBarAutoShoot.gameObject.SetActive(true);
			varWarrior2.varBarAutoShoot.gameObject.SetActive(true);
			
			varWarrior1.numberAutoShoot = 0;
			varWarrior2.numberAutoShoot = 0;
			
			varWarrior1.UpdateDisplayAutoShoot();
			varWarrior2.UpdateDisplayAutoShoot();

		}
		
		public void CheckAutoCombat()
		{
			
			if (!isAutoCombat && gui.nameGame == 1)
			{
				// A strictly greater lead is required. With a threshold of 12, counts of 25 and 12
				// give a lead of 13, which starts an exchange won by varWarrior1.
				if (varWarrior1.numberAutoShoot - varWarrior2.numberAutoShoot > GetCurrentAutoShoot())
				{
					ClientStartCombat(1);
				}
				else if (varWarrior2.numberAutoShoot - varWarrior1.numberAutoShoot > GetCurrentAutoShoot())
				{
					ClientStartCombat(2);
				}
			}
			
		}
		
		public float GetCurrentAutoShoot()
		{

			// The threshold falls linearly from maxAutoShoot to 0 over the 60 seconds after
			// startTimeAutoCombat. With maxAutoShoot 30, 30 seconds in gives 15.
			float tmpReturn = (1 - (Time.time - startTimeAutoCombat) / 60.0f) * JewGameData.maxAutoShoot;

			// The threshold never drops below 10, so after 60 seconds, or whenever maxAutoShoot is
			// under 10, it stays at 10.
			if (tmpReturn < 10)
			{
				tmpReturn = 10;
			}

			Debug.Log(startTimeAutoCombat);
			Debug.Log(tmpReturn);
			return tmpReturn;

		}
		
	}
}
