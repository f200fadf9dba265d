/*
 * Runs a two-player online match over Photon RPCs, from the versus menu to the result.
 * StartGameOnline hooks up the menu buttons and sends this peer's chosen hero. The client's
 * ClientReady moves the server to state 3. The server's OK then picks a mission, spawns two
 * characters and broadcasts PlayGame. On PlayGame, each peer binds its single jewel control to its
 * own warrior (1 on the server, 2 on the client) and sets up both heroes. While state is 0,
 * UpdateGameOnline flashes low HP, and the server alone decides the winner and the auto-combat
 * trigger, then tells the other peer.
 */
using UnityEngine;
using System.Collections;
using BaseGame;
using UnityEngine.UI;
using System.Collections.Generic;

namespace Jewel{
	public class JewGamePlayOnline : MonoBehaviour {
		public enum JewOnlineCommand{
			ClientReady = 1,	PlayGame = 2,	GameOverWin = 3,	GameOverLose = 4,
			Zezo = 100,
		}
		public JewGamePlay jewGamePlay;
		public BaseOnlineObjectNetwork objectNetwork;
		public BaseOnlineMainGame mainGameNetwork;
		public GameObject varObjectOnline;
		public GameObject varMenuVSOnline;
		/// <summary>
		/// Phase: 2 in the versus menu, 3 after ClientReady arrives, 0 while fighting, 4 after game
		/// over. UpdateGameOnline acts only at 0, and the OK button only at 2 or 3.
		/// </summary>
		int state=0;
		public Text labelButtonOK;
		/// <summary>
		/// 1 on the server and 2 on the client. It picks the display slot this peer fills and whose
		/// HP triggers the flash.
		/// </summary>
		int varWarriorNumber;
		public GameObject [] buttonOnlines;
		public MenuJewelFighterData[] menuJewelFighterDatas;
		/// <summary>
		/// Filled by clientUpdatePlayer, then read when PlayGame sets up the two warriors.
		/// </summary>
		int online1IndexImageHero=0;
		int online2IndexImageHero=0;
		public void StartGameOnline(){
			state=2;

			BaseGameData.isServer = objectNetwork.photonView.isMine;
			varObjectOnline.SetActive(true);
			varMenuVSOnline.SetActive(true);

			for(int i=0;i<buttonOnlines.Length;i++){
				// The name is copied inside the loop so each listener closure passes its own
				// button's name.
				string tmpButtonName = buttonOnlines[i].name;
				buttonOnlines[i].GetComponent<Button>().onClick.AddListener( ()=>{ClickButtonOnline(tmpButtonName); } );
			}

			connectToPlay();
		}
		void connectToPlay(){
			if(BaseGameData.isServer){
				varWarriorNumber = 1;
				labelButtonOK.text="WAIT";
				objectNetwork.photonView.RPC ("clientUpdatePlayer", PhotonTargets.All, varWarriorNumber,JewGameData.hero1ChoosedHero);
			}else{
				varWarriorNumber = 2;
				labelButtonOK.text="START";
				// Sent to All, so the client also runs the ClientReady branch itself. Each
				// receiver then rebroadcasts its own hero, which is how the client learns the
				// server's pick.
				objectNetwork.photonView.RPC ("clientUpdateGameState", PhotonTargets.All,(int)JewOnlineCommand.ClientReady);
				objectNetwork.photonView.RPC ("clientUpdatePlayer", PhotonTargets.All, varWarriorNumber,JewGameData.hero1ChoosedHero);
			}
		}
		void ClickButtonOnline(string button){
			switch(button){
			case "ButOK":
				Debug.Log("server click : " + state);
				// At state 2 only the client acts, resending ready and its hero. At state 3 only
				// the server can start the match.
				if(state==2){
					if(!BaseGameData.isServer){ //client
						objectNetwork.photonView.RPC ("clientUpdateGameState", PhotonTargets.All,(int)JewOnlineCommand.ClientReady);
						objectNetwork.photonView.RPC ("clientUpdatePlayer", PhotonTargets.All, varWarriorNumber,JewGameData.hero1ChoosedHero);
					}
				}else if(state==3){
					if(BaseGameData.isServer){//server
						StartCoroutine(SetupGameOnline());
					}
				}
				break;
			case "ButExit":
				mainGameNetwork.ReturnToMainMenu();
				break;
			}
		}
		[RPC]
		void clientUpdatePlayer(int getNumberPlayer,int getIndexImageHero){
			// 1 fills display slot 0, 2 fills slot 1, and any other value is ignored. The index
			// goes straight into JewGameData.heros.
			if(getNumberPlayer==1){
				online1IndexImageHero = getIndexImageHero;
				menuJewelFighterDatas[0].imgCharacter.gameObject.SetActive(true);
				menuJewelFighterDatas[0].labelCharacterName.text = JewGameData.heros[getIndexImageHero].hero+"";
				menuJewelFighterDatas[0].labelCharacterContent.text =
					"Damage : "+JewGameData.heros[getIndexImageHero].damage+
						"\nArmor : "+JewGameData.heros[getIndexImageHero].armor+"\n"+
						JewGameData.heros[getIndexImageHero].description;
			}else if(getNumberPlayer==2){
				online2IndexImageHero = getIndexImageHero;
				menuJewelFighterDatas[1].imgCharacter.gameObject.SetActive(true);
				menuJewelFighterDatas[1].labelCharacterName.text = JewGameData.heros[getIndexImageHero].hero+"";
				menuJewelFighterDatas[1].labelCharacterContent.text =
					"Damage : "+JewGameData.heros[getIndexImageHero].damage+
						"\nArmor : "+JewGameData.heros[getIndexImageHero].armor+"\n"+
						JewGameData.heros[getIndexImageHero].description;
			}
		}
		[RPC]
		void clientUpdateGameState(int getOnlineCommand){
			if(getOnlineCommand==(int)JewOnlineCommand.ClientReady){//server nhan tin hieu ready tu client
				Debug.Log("server nhan request : "+getOnlineCommand);
				state=3;
				labelButtonOK.text="START";

				objectNetwork.photonView.RPC ("clientUpdatePlayer", PhotonTargets.All, varWarriorNumber,JewGameData.hero1ChoosedHero);
			}else if(getOnlineCommand==(int)JewOnlineCommand.PlayGame){//client nhan tin hieu play tu server

				Debug.Log("server nhan request : "+getOnlineCommand);
				JewGameData.isTeamFight = true;
				jewGamePlay.varJewelControl1.isFighting = true;

				jewGamePlay.gui.nameGame = 1;
				JewGameData.nameGame = 1;
				jewGamePlay.varWarrior1.varEnemy = jewGamePlay.varWarrior2;
				jewGamePlay.varWarrior2.varEnemy = jewGamePlay.varWarrior1;
				// The server drives warrior 1 and the client drives warrior 2 with the same local
				// jewel control. Only that warrior gets isGuiControl.
				if(BaseGameData.isServer){
					//server
					jewGamePlay.varJewelControl1.varWarrior = jewGamePlay.varWarrior1;
					jewGamePlay.varWarrior1.varJewelControlMove = jewGamePlay.varJewelControl1;
					jewGamePlay.varWarrior1.varJewelControl = jewGamePlay.varJewelControl1;

					jewGamePlay.varWarrior1.isGuiControl = true;
					jewGamePlay.varWarrior2.isGuiControl = false;
				}else{
					//client
					jewGamePlay.varJewelControl1.varWarrior = jewGamePlay.varWarrior2;
					jewGamePlay.varWarrior2.varJewelControlMove = jewGamePlay.varJewelControl1;
					jewGamePlay.varWarrior2.varJewelControl = jewGamePlay.varJewelControl1;

					jewGamePlay.varWarrior1.isGuiControl = false;
					jewGamePlay.varWarrior2.isGuiControl = true;
				}
				JewGameData.maxHP = JewGameData.orginMaxHP;

				// The second argument is the hero index times ten, e.g. hero 3 passes 30.
				jewGamePlay.varWarrior1.SetupHero(online1IndexImageHero,online1IndexImageHero*10,4,2,1,0);
				jewGamePlay.varWarrior2.SetupHero(online2IndexImageHero,online2IndexImageHero*10,4,2,1,0);

				jewGamePlay.varWarrior1.SetAccJewel();
				jewGamePlay.varWarrior2.SetAccJewel();

				// Back to 0, so UpdateGameOnline starts checking HP and auto-combat.
				state = 0;
				JewGameData.varMenuGamePlayMove.startTimeAutoCombat = Time.time;
				jewGamePlay.varJewelControlMove1.StartGame();
			}else if(getOnlineCommand==(int)JewOnlineCommand.GameOverWin){
				StartCoroutine(gameOverOnline(true));
			}else if(getOnlineCommand==(int)JewOnlineCommand.GameOverLose){
				StartCoroutine(gameOverOnline(false));
			}
		}
		IEnumerator SetupGameOnline(){
			// The int overload of Random.Range excludes the upper bound, so missions run from 1009
			// to 1060.
			int rndMission = Random.Range(1009,1061);
			JewGameData.currentMission = rndMission;
			// clientUpdateMission also destroys the versus menu on every peer, one second before
			// the characters are spawned.
			objectNetwork.photonView.RPC ("clientUpdateMission", PhotonTargets.All,JewGameData.currentMission);
			yield return new WaitForSeconds(1);
			putWarrior(new Vector3(7,50,0));
			putWarrior(new Vector3(-7,50,0));
			yield return new WaitForSeconds(1);
			// Sent after the spawns and a further second, so both characters exist before PlayGame
			// sets up the warriors.
			objectNetwork.photonView.RPC ("clientUpdateGameState", PhotonTargets.All, (int)JewOnlineCommand.PlayGame);
		}
		[RPC]
		void clientUpdateMission(int getMission){
			JewGameData.currentMission = getMission;
			Destroy(varMenuVSOnline);
		}
		void putWarrior(Vector3 getPosition){
			if(BaseGameData.isPlayingOnline)
				PhotonNetwork.Instantiate(JewGameData.objData.objCharacter.transform.name,getPosition,Quaternion.identity,0);
		}
		public void UpdateGameOnline(){
			if(state==0){
				if(varWarriorNumber==1){
					if(jewGamePlay.varWarrior1.hp<JewGameData.flashHP){
						jewGamePlay.jewMenuGamePlayEffectMove.varBGWhiteFight.setActive(0.5f,1);
					}
				}else if(varWarriorNumber==2){
					if(jewGamePlay.varWarrior2.hp<JewGameData.flashHP){
						jewGamePlay.jewMenuGamePlayEffectMove.varBGWhiteFight.setActive(0.5f,1);
					}
				}
				// Warrior 1 at or below 0 HP means the server loses and the client is told
				// GameOverWin; warrior 2 is the reverse. Warrior 1 is checked first, so if both
				// reach 0 in one frame, the server loses.
				if(BaseGameData.isServer){//server
					if(jewGamePlay.varWarrior1.hp<=0){
						StartCoroutine(gameOverOnline(false));
						objectNetwork.photonView.RPC ("clientUpdateGameState", PhotonTargets.Others, (int)JewOnlineCommand.GameOverWin);
					}else if(jewGamePlay.varWarrior2.hp<=0){
						StartCoroutine(gameOverOnline(true));
						objectNetwork.photonView.RPC ("clientUpdateGameState", PhotonTargets.Others, (int)JewOnlineCommand.GameOverLose);
					}
				}
				if(BaseGameData.isServer){//server
					CheckAutoCombat();
				}
			}
		}

		public void CheckAutoCombat(){
			// Runs only when auto-combat isn't active and nameGame is 1 (set by PlayGame). The
			// first warrior whose numberAutoShoot exceeds maxAutoShoot is sent to all peers, and
			// warrior 1 wins ties.
			if(!jewGamePlay.isAutoCombat && jewGamePlay.gui.nameGame==1){
				if(jewGamePlay.varWarrior1.numberAutoShoot>JewGameData.maxAutoShoot){
					objectNetwork.photonView.RPC ("ClientStartCombat", PhotonTargets.All, 1);
				}else if(jewGamePlay.varWarrior2.numberAutoShoot>JewGameData.maxAutoShoot){
					objectNetwork.photonView.RPC ("ClientStartCombat", PhotonTargets.All, 2);
				}
			}
		}
		[RPC]
		void ClientStartCombat(int getWarriorWin){
			jewGamePlay.ClientStartCombat(getWarriorWin);
		}




		IEnumerator gameOverOnline(bool isWin){
			// Leaving state 0 stops UpdateGameOnline from starting this coroutine again on later
			// frames.
			state = 4;
			// Stopping by name affects only a coroutine that was started with the string overload.
			jewGamePlay.StopCoroutine("StartAutoCombat");
			yield return new WaitForSeconds(1);
			GameObject tmpMenuMessage = Instantiate(JewGameData.objData.menuMessageEnding,Vector3.zero,Quaternion.identity) as GameObject;
			// Attached to the object named Canvas, then centred at unit scale.
			tmpMenuMessage.transform.parent = GameObject.Find("Canvas").transform;
			tmpMenuMessage.transform.localPosition = Vector3.zero;
			tmpMenuMessage.transform.localScale = new Vector3(1,1,1);

			if(isWin){
				tmpMenuMessage.GetComponent<BaseMenuMessage>().SetupMessage("YOU WIN");
			}else{
				tmpMenuMessage.GetComponent<BaseMenuMessage>().SetupMessage("YOU LOSE");
			}
			// The client waits one second longer than the server before reloading the current
			// scene.
			if(BaseGameData.isServer)
				yield return new WaitForSeconds(1);
			else
				yield return new WaitForSeconds(2);
			Destroy(tmpMenuMessage);

			Application.LoadLevel(Application.loadedLevel);
		}
	}
	/// <summary>
	/// One hero display slot in the versus menu. It is serializable, so the array is filled in the
	/// Inspector.
	/// </summary>
	[System.Serializable]
	public class MenuJewelFighterData{
		public Image imgCharacter;
		public Text labelCharacterName;
		public Text labelCharacterContent;
		public int onlineIndexImageHero;
	}
}
