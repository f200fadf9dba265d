/*
 * Runs one farm battle scene as a Unity component, choosing at startup between an online match and
 * an offline match. An online match is handed to FWGamePlayOnline for both setup and per-frame
 * updates. Offline, Start seeds the wave manager, the starting solar and five starting animals,
 * then either begins a card level at once or opens the card menu and waits in state 2. Each
 * offline frame in state 0 advances the GUI and waves, drops sunshine or deals cards, checks for a
 * win or loss, and moves the time bar. The solar total, the state code and the list of live
 * animals are public fields that other components can change, and reaching state 3 stops all
 * offline updates.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using BaseGame;
using UnityEngine.UI;

namespace Farmwar
{
    public class FWGamePlay : MonoBehaviour
    {
        /// <summary>
        /// Shown by ShowAnnounce for a set time, then hidden again.
        /// </summary>
        public Text txtAnnounce;

        public FWGUIImpl guiImpl;
        public FWGUILogic guiLogic;
        public FWWaveManager waveManager;
        public FWMenuChooseCard fwMenuChooseCard;
        public FWGamePlayOnline fwGamePlayOnline;
        /// <summary>
        /// Indexed by slot: 1 opens on an offline level without cards, 4 on a win and 3 on a loss.
        /// </summary>
        public GameObject[] menus;
        [HideInInspector]
        public int modeChooseCard;

        [HideInInspector]
        public FWPlant selectedPlant;
        [HideInInspector]
        public List<GameObject> GridList;
        [HideInInspector]
        public GameObject[] arrayPlants;
        [HideInInspector]
        public int solarEnergy;
        [HideInInspector]
        public float startTime;
        [HideInInspector]
        public bool isClearPlant;
        /// <summary>
        /// Set by LoopMoveCamera while it pans; MoveCamera reads it to decide whether a running
        /// loop must be stopped first.
        /// </summary>
        private bool isMovingCamera;
        [HideInInspector]
        public int state;
        [HideInInspector]
        public float intervaltime_solar;
        [HideInInspector]
        public float lasttime_solar;
        [HideInInspector]
        public int numberSolarPutted;
        [HideInInspector]
        public bool isPlayingCard;
        /// <summary>
        /// Time the last card was dealt; starts at 0.
        /// </summary>
        private float lasttime_card;
        [HideInInspector]
        public bool isTouchAnimal;
        [HideInInspector]
        public bool isEndFlag;
        [HideInInspector]
        public int selection = -1;
        public Text txtSolar;
        public GameObject gameObjectData;
        public GameObject gameObjectBaseData;
        public Transform varCamera;
        public Image newCard;

        /// <summary>
        /// Seconds between dealt cards on card levels, set to 4 by startLevelCard.
        /// </summary>
        private float intervaltime_card;
        private int card_playing_number;
        /// <summary>
        /// Card ids for the current card level; entry 0 also fills a slot before the roll.
        /// </summary>
        private int[] card_playing_array;
        /// <summary>
        /// Cumulative roll thresholds matching card_playing_array entry by entry; the last is 100,
        /// so every roll from 0 to 99 finds a card.
        /// </summary>
        private int[] rnd_card_playing_array;
        /// <summary>
        /// Entries whose objects were destroyed are pruned by CheckGameOver before it counts what
        /// is left.
        /// </summary>
        public List<FWAnimal> animalArray = new List<FWAnimal>();

        // Use this for initialization
        void Start()
        {
            // Shared data is loaded and this instance stored in FWGameData.gamePlay before
            // SetMasks and the spawning below, which read FWGameData.
            FWGameData.InitGame(gameObjectBaseData, gameObjectData);
            FWGameData.gamePlay = this;

            SetMasks();

            guiImpl.StartGame();
            this.selection = -1;
            this.arrayPlants = new GameObject[50];

            // Online play allows 10 chosen cards and leaves the match flow to FWGamePlayOnline;
            // offline allows 8 and starts waves for the current mission and difficulty.
            if (BaseGameData.isPlayingOnline)
            {
                this.fwMenuChooseCard.maxCardCanChoose = 10;
                this.fwMenuChooseCard.StartGame(true, 2);

                this.fwGamePlayOnline.StartGame();
            }
            else
            {
                this.fwMenuChooseCard.maxCardCanChoose = 8;
                this.fwMenuChooseCard.StartGame(false, 0);

                this.waveManager.StartGame(FWGameData.currentMission, FWGameData.levelEasyNormalHard);

                this.StartGameOffline();
                
            }

        }

        /// <summary>
        /// Builds one-bit layer masks from layer names. enemyMask adds the Player1 and Player2
        /// bits, so for distinct layers 8 and 9 it holds 256 + 512 = 768. Being static, it only
        /// writes to FWGameData.
        /// </summary>
        public static void SetMasks()
        {
            FWGameData.gridMask = 1 << LayerMask.NameToLayer("Grid");
            FWGameData.enemyMask = 1 << LayerMask.NameToLayer("Player1");
            FWGameData.enemyMask += 1 << LayerMask.NameToLayer("Player2");
            FWGameData.shootMask = 1 << LayerMask.NameToLayer("Shoot");
        }

        /// <summary>
        /// Online, the whole frame goes to FWGamePlayOnline. Offline, only state 0 does work, in a
        /// fixed order: GUI, waves, LoopGame, CheckGameOver, then the time bar.
        /// </summary>
        void Update()
        {
            if (BaseGameData.isPlayingOnline)
            {
                this.fwGamePlayOnline.UpdateGameOnline();
            }
            else
            {
                switch (this.state)
                {
                    case 0:
                        this.guiImpl.UpdateGame();
                        this.waveManager.UpdateGame();
                        this.LoopGame();
                        this.CheckGameOver();
                        this.UpdateTimeGame();

                        break;

                    case 1:

                        break;

                    case 2:

                        break;

                    case 3:

                        break;
                }
            }
        }

        /// <summary>
        /// Fills menu slots 0 to 7 with card1 to card8 of the guide entry at getLevel; getLevel
        /// must be a valid index into guideLevels.
        /// </summary>
        private void GuideChooseCard(int getLevel)
        {
            this.guiImpl.SetupMenuCard(0, FWGameData.guideLevels[getLevel].card1);
            this.guiImpl.SetupMenuCard(1, FWGameData.guideLevels[getLevel].card2);
            this.guiImpl.SetupMenuCard(2, FWGameData.guideLevels[getLevel].card3);
            this.guiImpl.SetupMenuCard(3, FWGameData.guideLevels[getLevel].card4);
            this.guiImpl.SetupMenuCard(4, FWGameData.guideLevels[getLevel].card5);
            this.guiImpl.SetupMenuCard(5, FWGameData.guideLevels[getLevel].card6);
            this.guiImpl.SetupMenuCard(6, FWGameData.guideLevels[getLevel].card7);
            this.guiImpl.SetupMenuCard(7, FWGameData.guideLevels[getLevel].card8);
        }

        #region Gameplay in General

        /// <summary>
        /// Adds one sunshine's worth of solar, taken from FWGamePlayOnline online or from GetSolar
        /// offline, then plays sounds[1].
        /// </summary>
        public void AddSolar()
        {
            int getSolar;

            if (BaseGameData.isPlayingOnline)
            {
                getSolar = this.fwGamePlayOnline.GetSolar();
            }
            else
            {
                getSolar = this.GetSolar();
            }

            this.UpdateSolar(getSolar);

            this.solarEnergy = (this.solarEnergy > FWGameData.maxSolarEnergy) ? FWGameData.maxSolarEnergy : this.solarEnergy;
            BaseAudioManager.PlayAudioClip(FWGameData.objData.sounds[1], 1f);
        }

        /// <summary>
        /// Returns 25 offline, or the online amount when playing online.
        /// </summary>
        private int GetSolar()
        {
            int getSolar = 25;
            if (BaseGameData.isPlayingOnline)
            {
                getSolar = this.fwGamePlayOnline.GetSolar();
            }

            return getSolar;
         }


        /// <summary>
        /// Adds getSolar, which may be negative, caps the sum at maxSolarEnergy and shows it;
        /// calling with 0 just refreshes the text. With 480 solar and a cap of 500, adding 25 shows
        /// 500. No lower bound is applied here; UseSolar checks funds before paying.
        /// </summary>
        public void UpdateSolar(int getSolar)
        {
            this.solarEnergy += getSolar;
            this.solarEnergy = (this.solarEnergy > FWGameData.maxSolarEnergy) ? FWGameData.maxSolarEnergy : this.solarEnergy;
            this.txtSolar.text = this.solarEnergy + "";
        }

        /// <summary>
        /// Pays the cost of character getCharacter only if affordable. With 50 solar, a cost of 50
        /// passes and leaves 0, while a cost of 75 returns false and changes nothing.
        /// </summary>
        public bool UseSolar(int getCharacter)
        {
            if (this.solarEnergy >= FWGameData.characters[getCharacter].cost)
            {
                this.UpdateSolar(-FWGameData.characters[getCharacter].cost);
                return true;
            }

            return false;
        }

        private void UpdateTimeGame()
        {
            // Elapsed seconds times 0.002, so 100 seconds after startTime gives 0.2 and 500
            // seconds gives 1.
            this.guiImpl.timeGame.value = (Time.time - startTime) * 0.002f;
        }

        /// <summary>
        /// Routes spawning to FWGamePlayOnline online or to SpawnCharacter offline, and returns
        /// whatever object that path produced.
        /// </summary>
        public GameObject AddCharacter(int getTeamID, int getType, Vector3 getPosition, int getLayerCollider)
        {
            GameObject go = null;
            if (BaseGameData.isPlayingOnline)
            {
                go = this.fwGamePlayOnline.AddCharacter(getTeamID, getType, getPosition, getLayerCollider);
            }
            else
            {
                go = this.SpawnCharacter(getTeamID, getType, getPosition, getLayerCollider);
            }

            return go;
        }

        /// <summary>
        /// Takes a pooled object chosen by the character's typePrefab: 1 uses warriors[1] set up as
        /// an FWPlant, and 2 uses warriors[2] set up as an FWAnimal. Any other typePrefab spawns
        /// nothing and returns null, so callers must allow null.
        /// </summary>
        public GameObject SpawnCharacter(int getTeamID, int getType, Vector3 getPosition, int getLayerCollider)
        {

            GameObject go = null;
            if (FWGameData.characters[getType].typePrefab == 1)//PLANT
            {
                go = GameObjectPoolManager.pool.AddGameObject(FWGameData.objData.warriors[1], getPosition, Quaternion.identity);

                FWPlant fwPlant = go.GetComponent<FWPlant>();
                fwPlant.SetupGameObject(getTeamID, getType, getLayerCollider);
            }
            else if (FWGameData.characters[getType].typePrefab == 2)
            {
                go = GameObjectPoolManager.pool.AddGameObject(FWGameData.objData.warriors[2], getPosition, Quaternion.identity);
                FWAnimal fwAnimal = go.GetComponent<FWAnimal>();
                fwAnimal.SetupGameObject(getTeamID, getType, getLayerCollider);
            }

            return go;
        }

        #endregion

        #region Move Camera

        /// <summary>
        /// Pans toward the side the camera is not on: from x below 0 it heads right to posCamera,
        /// otherwise left to -posCamera. A call made mid-pan keeps the direction until the camera
        /// has crossed 0, then turns it back.
        /// </summary>
        public void MoveCamera()
        {
            if (!this.isMovingCamera)
            {
                if (varCamera.position.x < 0)
                {
                    StartCoroutine("LoopMoveCamera", 1);
                }
                else
                {
                    StartCoroutine("LoopMoveCamera", -1);
                }
            }
            else
            {
                // The loops are started by name, so StopCoroutine by name ends the old loop before
                // the new one turns the pan around.
                base.StopCoroutine("LoopMoveCamera");
                if (varCamera.position.x < 0)
                {
                    StartCoroutine("LoopMoveCamera", 1);
                }
                else
                {
                    StartCoroutine("LoopMoveCamera", -1);
                }
            }
        }

        /// <summary>
        /// Moves 100 units per second along x and snaps to the bound once it is passed; at 60
        /// frames per second each frame moves about 1.67 units. Clearing isMovingCamera ends the
        /// loop.
        /// </summary>
        IEnumerator LoopMoveCamera(int getDirection)
        {
            this.isMovingCamera = true;
            while (this.isMovingCamera)
            {
                if (getDirection > 0)
                {
                    this.varCamera.position += new Vector3(100, 0, 0) * Time.deltaTime;
                    if (this.varCamera.position.x > FWGameData.posCamera)
                    {
                        this.isMovingCamera = false;
                        this.varCamera.position = new Vector3(FWGameData.posCamera, this.varCamera.position.y, this.varCamera.position.z);
                    }
                }
                else if (getDirection < 0)
                {
                    this.varCamera.position += new Vector3(-100, 0, 0) * Time.deltaTime;
                    if (this.varCamera.position.x < -FWGameData.posCamera)
                    {
                        this.isMovingCamera = false;
                        this.varCamera.position = new Vector3(-FWGameData.posCamera, this.varCamera.position.y, this.varCamera.position.z);
                    }
                }

                // Waits one frame before the next step.
                yield return 0;
            }
        }

        #endregion

        #region Announce

        /// <summary>
        /// Calls overlap on one text object: the first timer to finish hides the text, whatever was
        /// shown last.
        /// </summary>
        public void AddAnnounce(string getText, float getDelay)
        {
            StartCoroutine(this.ShowAnnounce(getText, getDelay));
        }

        IEnumerator ShowAnnounce(string getText, float getDelay)
        {
            this.txtAnnounce.gameObject.SetActive(true);
            this.txtAnnounce.text = getText;
            yield return new WaitForSeconds(getDelay);
            this.txtAnnounce.gameObject.SetActive(false);
        }

        #endregion

        #region GamePlay Offline

        private void StartGameOffline()
        {
            //restart variables
            this.startTime = Time.time;

            // Starts with 50 solar; UpdateSolar(0) only puts that value on screen.
            this.solarEnergy = 50;
            this.UpdateSolar(0);
            this.intervaltime_solar = 5f;
            // Places five type-87 characters for team 1 at x = -32.6, one per row starting at
            // callAnimalStart in callAnimalStep steps, each on the collider layer FWGameData gives
            // for its y.
            for (int i = 0; i < 5; i++)
            {
                float getY = FWGameData.callAnimalStart + i * FWGameData.callAnimalStep;
                this.AddCharacter(1, 87, new Vector3(-32.6f, getY, 0.0f), FWGameData.GetLayerCollider(getY));
            }

            //Check if has card level
            if (FWGameData.currentMission == 10 || FWGameData.currentMission == 20 || FWGameData.currentMission == 30 || FWGameData.currentMission == 35 || FWGameData.currentMission == 40)
            {
                this.isPlayingCard = true;                
            }
            else
            {
                this.isPlayingCard = false;                
            }

            // A card level starts play at once in state 0 with its card table. Other missions stop
            // in state 2 with menus[1] open, and offline Update does nothing until state becomes
            // 0.
            if (this.isPlayingCard)
            {
                this.startLevelCard(FWGameData.currentMission);
                this.state = 0;
            }
            else
            {
                this.state = 2;
                this.menus[1].SetActive(true);
            }

            
        }

        /// <summary>
        /// Removes destroyed animals first; Unity's == null is true for destroyed objects, and i--
        /// rechecks the index the next entry slid into. A touch means a loss; otherwise the end
        /// flag plus an empty list means a win. Setting state to 3 before starting gameOver keeps
        /// later frames from starting it again.
        /// </summary>
        private void CheckGameOver()
        {
            for (int i = 0; i < this.animalArray.Count; i++)
            {
                if (this.animalArray[i] == null)
                {
                    this.animalArray.RemoveAt(i);
                    i--;
                }
            }

            if (isTouchAnimal && this.state == 0)
            {
                this.state = 3;
                StartCoroutine(this.gameOver("lose", false));
            }
            else if (this.isEndFlag && this.animalArray.Count == 0 && this.state == 0)
            {
                // Progress only moves when the player wins the newest unlocked mission. Missions
                // 4, 14 and 24 move it by two: winning mission 4 with 3 completed sets
                // completedMission to 5. Only this path shows a new card.
                if (FWGameData.currentMission == FWGameData.saveData.completedMission + 1)
                {
                    //save data
                    if (FWGameData.currentMission == FWGameData.saveData.completedMission + 1)
                    {
                        //check for unlock new card
                        if (FWGameData.currentMission == 4 || FWGameData.currentMission == 14 || FWGameData.currentMission == 24)
                        {
                            FWGameData.saveData.completedMission = FWGameData.saveData.completedMission + 2;
                        }
                        else
                        {
                            FWGameData.saveData.completedMission = FWGameData.saveData.completedMission + 1;
                        }

                        FWGameData.SaveGame();
                    }

                    this.state = 3;
                    StartCoroutine(this.gameOver("win", true));
                }
                else
                {
                    // Replaying an earlier mission wins without saving or showing a card.
                    this.state = 3;
                    StartCoroutine(this.gameOver("win", false));
                }
            }
        }

        /// <summary>
        /// On a win: sound, 1.5 s, the win menu with or without the new card, 2.5 s more, then back
        /// to FWMenuStart, 4 s in all. On a loss: sound, 2 s, then the loss menu stays up with no
        /// scene change.
        /// </summary>
        IEnumerator gameOver(string getResult, bool getIsNewCard)
        {
            if (getResult == "win")
            {
                BaseAudioManager.PlayAudioClip(FWGameData.objData.soundGameWin, 1f);
                yield return new WaitForSeconds(1.5f);
                this.menus[4].SetActive(true);
                if (getIsNewCard)
                {
                    this.newCard.gameObject.SetActive(true);
                    // The card image comes from slotLevelCard for the mission just won, used as an
                    // index into imgCards.
                    this.newCard.sprite = FWGameData.objData.imgCards[FWGameData.slotLevelCard[FWGameData.currentMission]];
                }
                else
                {
                    this.newCard.gameObject.SetActive(false);
                }
                yield return new WaitForSeconds(2.5f);
                Application.LoadLevel("FWMenuStart");
            }
            else
            {
                BaseAudioManager.PlayAudioClip(FWGameData.objData.soundGameLose, 1f);
                yield return new WaitForSeconds(2f);
                this.menus[3].SetActive(true);
            }
        }

        /// <summary>
        /// Card levels deal cards and hold solar at 1000, so any card costing up to 1000 passes
        /// UseSolar; other levels drop sunshine on a growing interval.
        /// </summary>
        private void LoopGame()
        {
            //Play Card....sometimes
            if (isPlayingCard)
            {
                solarEnergy = 1000;
                // Every 4 s one card goes to the first empty slot (idData 0) of the eight; if all
                // eight hold cards, nothing is dealt and the wait starts over.
                if (Time.time - lasttime_card > this.intervaltime_card)
                {
                    lasttime_card = Time.time;
                    //Set card to menu
                    for (int i = 0; i < 8; i++)
                    {
                        if (this.guiImpl.cards[i].idData == 0)
                        {
                            this.guiImpl.SetupMenuCard(i, this.card_playing_array[0]);//Puts default card
                            // The roll from 0 to 99 picks the first card whose threshold exceeds
                            // it. On level 10, a roll of 40 fails 15 but passes 60, so
                            // card_playing_array[1] is set; the chances there are 15, 45, 10, 25
                            // and 5 percent.
                            int rndCard = UnityEngine.Random.Range(0, 100);
                            for (int j = 0; j < this.card_playing_number; j++)
                            {
                                if (rndCard < this.rnd_card_playing_array[j])
                                {
                                    this.guiImpl.SetupMenuCard(i, this.card_playing_array[j]);
                                    break;
                                }
                            }
                            // Only one slot is filled per tick.
                            break;
                        }
                    }

                }

            }
            //Play sunshine
            if (Time.time - lasttime_solar > this.intervaltime_solar)
            {
                // Card levels skip drops, and lasttime_solar is not reset there, so the timing
                // test stays true on each of their frames.
                if (!isPlayingCard)
                {
                    this.numberSolarPutted++;
                    // Checks run on the count after incrementing. Drops 1 to 4 each follow a 5 s
                    // wait; the 4th sets 6 s for the waits after it, the 12th 7 s, the 19th 8 s
                    // and the 29th 9 s, which then holds.
                    if (this.numberSolarPutted == 29)
                    {
                        intervaltime_solar = 9f;
                    }
                    else if (this.numberSolarPutted == 19)
                    {
                        intervaltime_solar = 8f;
                    }
                    else if (this.numberSolarPutted == 12)
                    {
                        intervaltime_solar = 7f;
                    }
                    else if (this.numberSolarPutted == 4)
                    {
                        intervaltime_solar = 6f;
                    }
                    lasttime_solar = Time.time;
                    this.putSolarPower();
                }
            }
        }

        /// <summary>
        /// Random.Range with ints excludes its top, so x is -30 to -6 offline and on the server,
        /// and 5 to 29 for an online client. The sun starts at y 15 moving down at 5 and is given a
        /// floor at y 2.
        /// </summary>
        public void putSolarPower()
        {
            Vector3 pos = Vector3.zero;
            if (BaseGameData.isPlayingOnline)
            {
                if (BaseGameData.isServer)
                {
                    pos = new Vector3(UnityEngine.Random.Range(-30, -5), 15f, 0.0f);
                }
                else
                {
                    pos = new Vector3(UnityEngine.Random.Range(5, 30), 15f, 0.0f);
                }
            }
            else
            {
                pos = new Vector3(UnityEngine.Random.Range(-30, -5), 15f, 0.0f);
            }

            GameObject objSun = GameObjectPoolManager.pool.AddGameObject(FWGameData.objData.shoots[1], pos, Quaternion.identity);
            FWShoot fwShoot = objSun.GetComponent<FWShoot>();
            fwShoot.SetupGameObject(1);
            fwShoot.setV(new Vector3(0, -5f, 0));
            fwShoot.shootEntity.floorY = 2f;
        }
        #endregion

        /// <summary>
        /// Loads the card ids and cumulative thresholds for missions 10, 20, 30, 35 and 40; 35 and
        /// 40 use the same table. Any other level only sets the 4 s interval and leaves the arrays
        /// as they were.
        /// </summary>
        private void startLevelCard(int getLevel)
        {
            intervaltime_card = 4f;

            switch (getLevel)
            {
                case 10:
                    this.card_playing_number = 5;
                    this.card_playing_array = new int[this.card_playing_number];
                    this.rnd_card_playing_array = new int[this.card_playing_number];
                    this.card_playing_array[0] = 3;
                    this.card_playing_array[1] = 5;
                    this.card_playing_array[2] = 20;
                    this.card_playing_array[3] = 27;
                    this.card_playing_array[4] = 32;
                    this.rnd_card_playing_array[0] = 15;
                    this.rnd_card_playing_array[1] = 60;
                    this.rnd_card_playing_array[2] = 70;
                    this.rnd_card_playing_array[3] = 95;
                    this.rnd_card_playing_array[4] = 100;
                    break;

                case 20:
                    this.card_playing_number = 5;
                    this.card_playing_array = new int[this.card_playing_number];
                    this.rnd_card_playing_array = new int[this.card_playing_number];
                    this.card_playing_array[0] = 3;
                    this.card_playing_array[1] = 9;
                    this.card_playing_array[2] = 33;
                    this.card_playing_array[3] = 28;
                    this.card_playing_array[4] = 29;
                    this.rnd_card_playing_array[0] = 15;
                    this.rnd_card_playing_array[1] = 60;
                    this.rnd_card_playing_array[2] = 70;
                    this.rnd_card_playing_array[3] = 95;
                    this.rnd_card_playing_array[4] = 100;
                    break;

                case 30:
                    this.card_playing_number = 5;
                    this.card_playing_array = new int[this.card_playing_number];
                    this.rnd_card_playing_array = new int[this.card_playing_number];
                    this.card_playing_array[0] = 3;
                    this.card_playing_array[1] = 5;
                    this.card_playing_array[2] = 17;
                    this.card_playing_array[3] = 27;
                    this.card_playing_array[4] = 30;
                    this.rnd_card_playing_array[0] = 15;
                    this.rnd_card_playing_array[1] = 60;
                    // Level 30 shifts the weights to 15, 45, 20, 10 and 10 percent.
                    this.rnd_card_playing_array[2] = 80;
                    this.rnd_card_playing_array[3] = 90;
                    this.rnd_card_playing_array[4] = 100;
                    break;
                case 35:
                    this.card_playing_number = 5;
                    this.card_playing_array = new int[this.card_playing_number];
                    this.rnd_card_playing_array = new int[this.card_playing_number];
                    this.card_playing_array[0] = 4;
                    this.card_playing_array[1] = 14;
                    this.card_playing_array[2] = 20;
                    this.card_playing_array[3] = 27;
                    this.card_playing_array[4] = 32;
                    this.rnd_card_playing_array[0] = 15;
                    this.rnd_card_playing_array[1] = 60;
                    this.rnd_card_playing_array[2] = 70;
                    this.rnd_card_playing_array[3] = 95;
                    this.rnd_card_playing_array[4] = 100;
                    break;
                case 40:
                    this.card_playing_number = 5;
                    this.card_playing_array = new int[this.card_playing_number];
                    this.rnd_card_playing_array = new int[this.card_playing_number];
                    this.card_playing_array[0] = 4;
                    this.card_playing_array[1] = 14;
                    this.card_playing_array[2] = 20;
                    this.card_playing_array[3] = 27;
                    this.card_playing_array[4] = 32;
                    this.rnd_card_playing_array[0] = 15;
                    this.rnd_card_playing_array[1] = 60;
                    this.rnd_card_playing_array[2] = 70;
                    this.rnd_card_playing_array[3] = 95;
                    this.rnd_card_playing_array[4] = 100;
                    break;
            }
        }
    }
}
