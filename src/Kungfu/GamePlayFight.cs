/*
 * Turn and element-hand logic for the local player. controlTeam is the team this client commands
 * and activeTeam is whose turn it is; on each turn change the control panel shows only when they
 * match, and showing it deals five fresh random elements and resets the reroll count. The player
 * marks slots with ReChooseElemental, rerolls the marked ones with RandomElemental, and the GUI
 * then reads the hand through GetElemetal. Slot 0 of chooseElementals is skipped by every loop;
 * slots start at 1.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Kungfu
{
	[System.Serializable]
	public class GamePlayFight
	{
		public GamePlay gamePlay;
		[HideInInspector]
		public int controlTeam;
		[HideInInspector]
		public int activeTeam;
		public GameObject objControl;
		public ChooseElemental[] chooseElementals;
		/// <summary>
		/// Rerolls spent this turn; compared with GameDesign.maxReChoose and reset to 0 whenever
		/// the controls are shown.
		/// </summary>
		int totalReChooseElemental;
    public KungfuChooseTargetCharacter chooseTargetCharacter = new KungfuChooseTargetCharacter();
		
		public GamePlayFight()
		{
		}
		
		public void SetControlTeam(int getTeam)
		{
			controlTeam = getTeam;
		}
	
		public void SetActiveTeam(int getTeam)
		{
			activeTeam = getTeam;
			ShowControlTeam();
		}
		
		/// <summary>
		/// Offline the turn flips locally and, when it lands on the side the player does not
		/// control, team 2 attacks at once; online the flip is sent to every peer instead.
		/// </summary>
		public void ChangeActiveTeam()
		{
      if(BaseGameData.isPlayingOnline)
      {
        gamePlay.gamePlayOnline.ChangeActiveTeam();
      }
      else
      {
        ChangeActiveTeamNetwork();
				if(controlTeam !=activeTeam)
				{
				GameData.gamePlay.listTeams[2].Attack();
				}
      }
		}
		
		/// <summary>
		/// Swaps between teams 1 and 2; any value other than 1, including the initial 0, becomes 1.
		/// </summary>
		public void ChangeActiveTeamNetwork()
		{
			if(activeTeam == 1)
			{
				activeTeam = 2;
			}
			else
			{
				activeTeam = 1;
			}
			ShowControlTeam();
		}

		public void DisableControl()
		{
			objControl.SetActive(false);
		}

		void ShowControlTeam()
		{
			if(controlTeam == activeTeam)
			{
				objControl.SetActive(true);
				ResetReChooseElemental();
			}
			else
			{
				objControl.SetActive(false);
			}
		}
		
		/// <summary>
		/// A mark can be toggled only while rerolls remain; with maxReChoose 2, after two
		/// RandomElemental calls no slot can be marked or unmarked until the next turn.
		/// </summary>
		public void ReChooseElemental(int getElemental)
		{
			if(totalReChooseElemental<GameData.gameDesign.maxReChoose)
			{
				chooseElementals[getElemental].isReChoose = !chooseElementals[getElemental].isReChoose;
				chooseElementals[getElemental].objBan.SetActive(chooseElementals[getElemental].isReChoose);
			}
		}

		public void ResetReChooseElemental()
		{
			totalReChooseElemental = 0;
			for(int i=1;i<chooseElementals.Length;i++)
			{
				chooseElementals[i].isReChoose = false;
				chooseElementals[i].objBan.SetActive(false);
				// Unity's integer Random.Range excludes its maximum, so with numberElemental 6
				// this yields 1 to 6, and listTypeElementals needs entries up to index 6.
				chooseElementals[i].typeElemental = Random.Range(1,GameData.gameDesign.numberElemental + 1);
				chooseElementals[i].spriteElemental.sprite = GameData.objData.listTypeElementals[chooseElementals[i].typeElemental];
			}
		}

		/// <summary>
		/// Any marked slot makes the battle button spend a reroll instead of attacking.
		/// </summary>
		public bool isHaveReChooseElemental()
		{
			for(int i=1;i<chooseElementals.Length;i++)
			{
				if(chooseElementals[i].isReChoose)
				{
					return true;
				}
			}

			return false;
		}
		
		public void RandomElemental()
		{
			// Counts as one reroll even when no slot is marked.
			totalReChooseElemental++;
			for(int i=1;i<chooseElementals.Length;i++)
			{
				if(chooseElementals[i].isReChoose)
				{
					chooseElementals[i].typeElemental = Random.Range(1,GameData.gameDesign.numberElemental + 1);
					chooseElementals[i].spriteElemental.sprite = GameData.objData.listTypeElementals[chooseElementals[i].typeElemental];
					chooseElementals[i].isReChoose = false;
					chooseElementals[i].objBan.SetActive(false);
				}
			}
		}
		
		public int GetElemetal(int getIndex)
		{
			return chooseElementals[getIndex].typeElemental;
		}

    public void UpdateChooseTargetCharacter()
    {
      chooseTargetCharacter.UpdateGame();
    }

    /// <summary>
    /// Clicks on the local team's own characters are ignored; an enemy becomes the local team's
    /// target.
    /// </summary>
    public void ChooseTargetCharacter(Character getCharacter)
    {
      if(getCharacter.characterTeam.teamID != gamePlay.teamID)
      {
        gamePlay.listTeams[gamePlay.teamID].ChooseTargetCharacter(getCharacter);
      }
    }

    [System.Serializable]
    public class ChooseElemental
    {
      public int typeElemental;
      public Image spriteElemental;
      public bool isReChoose;
      public GameObject objBan;
    }

    [System.Serializable]
    public class KungfuChooseTargetCharacter : BaseGame.BaseGamePlayGui
    {
      public GamePlay gamePlay;

      /// <summary>
      /// Acts only on the frame the left button goes down, and only if the object hit carries a
      /// Character.
      /// </summary>
      public void UpdateGame()
      {
        if(Input.GetKeyDown("mouse 0"))
        {
          GameObject tmpResult = RaycastGroundDetectGameObject();
          if(tmpResult != null)
          {
            Character tmpCharacter = tmpResult.GetComponent<Character>();
            if(tmpCharacter != null)
            {
              gamePlay.gamePlayFight.ChooseTargetCharacter(tmpCharacter);
            }
          }
        }
      }
    }

	}
}
