/*
 * Runs a two-fighter match. StartGame publishes this instance through
 * DragonFightGameData.gamePlay, hooks the skill buttons and creates an empty fighter list.
 * StartGameOffline spawns two fighters mirrored at plus and minus gameDesign.length on x and sets
 * their stats. While state is 0, UpdateGame steps the AI and starts CompleteRound once either
 * fighter's hp is at or below zero. After each round or respawn, levelRound grows and the second
 * fighter's stats are rescaled from it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using BaseGame;
namespace Dragonfight
{
	public class DragonFightGamePlay : MonoBehaviour
	{	
		public GameObject objData;
		public DragonFightGamePlayGuiItem gamePlayGuiItem;	
		public FindNumberCharacterAI characterAI;
		[HideInInspector]
		public List<DragonFightCharacter> characters;
		[HideInInspector]
		public DragonFightCharacter mainCharacter;
		/// <summary>
		/// 0 while fighting, 1 after GameOver, 2 while CompleteRound waits; UpdateGame acts only on
		/// 0.
		/// </summary>
		private int state;
		private int levelRound;
		public void StartGame()
		{
			DragonFightGameData.gamePlay = this;
			
			gamePlayGuiItem.StartGame(this);
			
			characters = new List<DragonFightCharacter>();
			
			state = 0;
		}
		public void StartGameOffline()
		{
			GameObject tmpMain = Instantiate(DragonFightGameData.objData.objCharacter,new Vector3(-1.0f*DragonFightGameData.gameDesign.length,0.0f,0.0f),Quaternion.identity) as GameObject;
			DragonFightCharacter tmpChara = tmpMain.GetComponent<DragonFightCharacter>();
			tmpChara.SetupGameObject(1);
			tmpChara.SetupImageCharacter(19);
			
			tmpMain = Instantiate(DragonFightGameData.objData.objCharacter,new Vector3(1.0f*DragonFightGameData.gameDesign.length,0.0f,0.0f),Quaternion.identity) as GameObject;
			tmpChara = tmpMain.GetComponent<DragonFightCharacter>();
			tmpChara.SetupGameObject(2);
			int tmpId = 0;	
			tmpChara.SetupImageCharacter(tmpId*3+1);
			characterAI.type = tmpId+1;
			
			characters[0].hp = 1000.0f;
			characters[0].maxHP = 1000.0f;
			characters[1].damage = 10.0f;
			characters[1].hp = 20.0f;
			characters[1].maxHP = 20.0f;
			characters[1].damage = 10.0f;
		}
		public void UpdateGame()
		{
			if(state == 0){
				characterAI.UpdateAI();
			
				// The first fighter is checked first, so if both reach zero on the same frame the
				// second fighter is the winner.
				if(characters[0].hp <= 0.0f){
					StartCoroutine(CompleteRound(characters[1],characters[0]));
				}	
				else if(characters[1].hp <= 0.0f){
					StartCoroutine(CompleteRound(characters[0],characters[1]));
				}	
			}
		}
		IEnumerator CompleteRound(DragonFightCharacter getPlayerWin,DragonFightCharacter getPlayerLose)
		{		
			// Leaving state 0 before the wait keeps UpdateGame from starting this coroutine again
			// on the following frames.
			state = 2;
			getPlayerWin.characterGamePlay.Win();
			getPlayerLose.characterGamePlay.Lose();			
			yield return new WaitForSeconds(1.0f);
			
			levelRound++;
			// Stats grow 10% per round from a base of 20 hp and 10 damage; at levelRound 3 maxHP
			// is 1.3 × 20 = 26 and damage is 13.
			characters[1].maxHP = (1.0f+0.1f*levelRound)*20.0f;
			characters[1].hp = characters[1].maxHP;
			characters[1].damage = (1.0f+0.1f*levelRound)*10.0f;	
			
			getPlayerLose.characterGamePlay.Reset();
			// If GameOver set state to 1 during the wait, the match stays over instead of
			// resuming.
			if(state == 2){
				state = 0;
			}
		}
		public void SpecialSkill(int getIdButton)
		{
			mainCharacter.attack.Special(getIdButton);
		}
		public void GameOver()
		{
			state = 1;
		}
		public void PlayerDie()
		{
			StartCoroutine(loopReborn());		
		}
		IEnumerator loopReborn(){				
			yield return new WaitForSeconds(2.0f);
			// Unlike CompleteRound, this raises the second fighter's hp but leaves its damage as
			// it was.
			levelRound++;
			characters[1].maxHP = (1.0f+0.1f*levelRound)*20.0f;
			characters[1].hp = characters[1].maxHP;		
			characters[0].Relive();
			characters[1].Relive();		
		}
	}
}
