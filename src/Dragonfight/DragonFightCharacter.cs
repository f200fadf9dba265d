/*
 * Models one fighter in a two-sided dragon duel, along with the helper objects it owns.
 * SetupGameObject runs directly offline or through a buffered RPC online. It sets the team, facing
 * and stats from the shared save data, registers the fighter in
 * DragonFightGameData.gamePlay.characters, and may make it the main character linked to whichever
 * mini game is loaded. Attacks go through DragonFightCharacterAttack, which picks shots by
 * element, sends them over Photon when online or runs them locally, and falls back to a heal.
 * Damage arrives through Hit, which plays the hurt animation, lowers hp through AddHP and calls
 * Die at zero or below. The serializable helper classes each hold a back reference to a character
 * and run their timed effects as coroutines on it.
 */
using UnityEngine;
using BaseGame;
using Dynomite;
using DragonfightFindNumber;

namespace Dragonfight
{
    public class DragonFightCharacter : MonoBehaviour
    {
        public Transform thisTransform;
        public Transform imgObj;
        public Animator thisRender;
        public SpriteRenderer thisSpriteRenderer;

        /// <summary>
        /// Set to -1 for team 1 and 1 for any other team. It gives the sign of the sprite's x scale
        /// and is passed to every normal shot.
        /// </summary>
        [HideInInspector]
        public int faceDirection;
        [HideInInspector]
        public int teamID;
        [HideInInspector]
        public bool isDie;

        public TeamData teamData;

        /// <summary>
        /// These are defaults only. SetupGameObject overwrites maxHP, hp and damage from the save
        /// data's team.
        /// </summary>
        [HideInInspector]
        public float maxHP = 100;
        [HideInInspector]
        public float hp = 100;
        [HideInInspector]
        public float damage = 10;

        public DragonFightCharacterNetwork characterNetwork;

        public DragonFightCharacterAttack attack = new DragonFightCharacterAttack();
        public DragonFightCharacterAttackSpecial attackSpecial = new DragonFightCharacterAttackSpecial();
        public DragonFightCharacterAnimation animation = new DragonFightCharacterAnimation();
        public DragonFightCharacterInteraction interaction = new DragonFightCharacterInteraction();
        public DragonFightCharacterGamePlay characterGamePlay = new DragonFightCharacterGamePlay();

        public void SetupGameOnline(int getTeamID)
        {
            // AllBuffered makes Photon keep the call, so players who join later also run the setup
            // on their copy of this character.
            this.characterNetwork.photonView.RPC("SetupGameOnlineNetwork", PhotonTargets.AllBuffered, getTeamID);
        }

        [RPC]
        void SetupGameOnlineNetwork(int getTeamID)
        {
            SetupGameObject(getTeamID);
        }

        /// <summary>
        /// Both online and offline setup end here. It must run for each fighter before ShootNetwork
        /// can pick a target, because targets are read from the characters list this fills.
        /// </summary>
        public void SetupGameObject(int getTeamID)
        {
            teamID = getTeamID;
            // Team 1 faces -1. Every other team ID, including 0 or 2, faces 1.
            faceDirection = teamID == 1 ? -1 : 1;

            // Keeps the scale's magnitude and replaces only its sign. An x scale of 0.8 becomes
            // -0.8 for team 1 and stays 0.8 otherwise, however often this runs.
            this.imgObj.localScale = new Vector3(faceDirection * Mathf.Abs(this.imgObj.localScale.x), this.imgObj.localScale.y, this.imgObj.localScale.z);
            // The list fills in call order. ShootNetwork later picks targets by index 0 or 1, so
            // the setup order decides who sits at each index.
            DragonFightGameData.gamePlay.characters.Add(this);

            // Every character reads the same teamData, so both sides start with equal maxHP and
            // damage and share one list of character entries.
            teamData = DragonFightGameData.saveData.teamData;
            maxHP = teamData.maxHP;
            hp = teamData.maxHP;
            damage = teamData.damage;

            // Online, the character whose view is locally owned becomes the main character.
            // Offline, team 1 does.
            if (BaseGameData.isPlayingOnline)
            {
                if (this.characterNetwork.photonView.isMine)
                {
                    DragonFightGameData.gamePlay.mainCharacter = this;
                    // Dynomite is checked first. The find-number game is linked only when no
                    // Dynomite gameplay exists.
                    if(Dynomite.DynomiteGameData.gamePlay != null)
                    {
                        Dynomite.DynomiteGameData.gamePlay.dragon.character = this;
                    }
                    else if(DragonfightFindNumber.FindNumberDragonFightGameData.gamePlay != null)
                    {
                        DragonfightFindNumber.FindNumberDragonFightGameData.gamePlay.character = this;
                    }
                }
            }
            else
            {
                if(teamID == 1)
                {
                    DragonFightGameData.gamePlay.mainCharacter = this;
                    if(Dynomite.DynomiteGameData.gamePlay != null)
                    {
                        Dynomite.DynomiteGameData.gamePlay.dragon.character = this;
                    }
                    else if(DragonfightFindNumber.FindNumberDragonFightGameData.gamePlay != null)
                    {
                        DragonfightFindNumber.FindNumberDragonFightGameData.gamePlay.character = this;
                    }
                }
            }
        }

        public void SetupImageCharacter(int getTypeCharacter)
        {
            // getTypeCharacter indexes listImageCharacters directly, so it must lie within that
            // list's range.
            this.thisRender.runtimeAnimatorController = DragonFightGameData.objData.listImageCharacters[getTypeCharacter];
        }

        public void Attack(Vector3 getPosition,int getTypeElement)
        {
            this.attack.Attack(getPosition, getTypeElement);
        }

        /// <summary>
        /// DynomiteDragon.DropDragon calls this after each drop attack. It goes through AddHP, so
        /// the 50 is capped at maxHP.
        /// </summary>
        public void StealHP()
        {
            AddHP(50);
        }

        /// <summary>
        /// Positive values heal, capped at maxHP. Zero or negative values get the damage popup and
        /// sound, and hp has no lower bound here, which leaves the death check to Hit. Example:
        /// maxHP 100, hp 80, AddHP(50) gives 130, capped to 100.
        /// </summary>
        public void AddHP(float getHP)
        {
            // One popup spawns 0.8 units above the character on every call, before hp changes.
            GameObject tmpObjText = Instantiate(DragonFightGameData.objData.objPoint, thisTransform.position + new Vector3(0, 0.8f, 0), Quaternion.identity) as GameObject;
            BasePoint tmpBasePoint = tmpObjText.GetComponent<BasePoint>();

            hp += getHP;
            if (hp > maxHP)
            {
                hp = maxHP;
            }

            // Zero takes the else branch, so AddHP(0) shows the damage popup style.
            if (getHP > 0)
            {
                tmpBasePoint.setTypePoint(10, 3);
            }
            else
            {
                tmpBasePoint.setTypePoint(10, 4);

                // The sounds are the egg board's; the number board's scene has none.
                if (DynomiteGameData.objData != null && teamID == 2)
                {
                    // Team 2 hears the hurt sound. Every other team falls through to the bamboo
                    // sound below.
                    BaseAudioManager.PlayAudioClip(DynomiteGameData.objData.soundHurt, 1);
                }
                else if (DynomiteGameData.objData != null)
                {
                    BaseAudioManager.PlayAudioClip(DynomiteGameData.objData.soundBamboo, 1);
                }
            }

            // Refreshes the bar after every change, including a capped heal.
            characterGamePlay.ShowHP();
        }

        /// <summary>
        /// The order matters. The hurt animation starts first, then hp drops, and death is checked
        /// only after the drop, at hp 0 or below. For example, hp 10 hit for 10 reaches 0 and dies.
        /// </summary>
        public void Hit(float getDamage, int getTypeElement)
        {
            interaction.Hurt(getDamage,getTypeElement);
            AddHP(-getDamage);
            if (hp <= 0)
            {
                Die();
            }
        }

        /// <summary>
        /// Hides the sprite instead of destroying the object, so Relive can show it again. The game
        /// is told through PlayerDie only after the death effect is spawned.
        /// </summary>
        void Die()
        {
            isDie = true;
            Instantiate(DragonFightGameData.objData.objDie, thisTransform.position, Quaternion.identity);
            imgObj.gameObject.SetActive(false);
            DragonFightGameData.gamePlay.PlayerDie();
        }

        /// <summary>
        /// Only re-enables the sprite object that Die hid. hp is restored separately by
        /// DragonFightCharacterGamePlay.Reset.
        /// </summary>
        public void Relive()
        {
            imgObj.gameObject.SetActive(true);
        }
    }

    [System.Serializable]
    public class DragonFightCharacterGamePlay
    {
        public DragonFightCharacter parentCharacter;
        public Transform barHeath;
        
        public void ShowHP()
        {
            // The bar's x scale becomes hp as a percentage of maxHP. hp 25 of maxHP 100 gives 25,
            // and full health gives 100. y and z are kept.
            barHeath.localScale = new Vector3(parentCharacter.hp / parentCharacter.maxHP * 100, barHeath.localScale.y, barHeath.localScale.z);
        }

        public void Win()
        {
            parentCharacter.animation.ChangeState(DragonFightCharacterAnimation.CharaterState.Win);
        }

        public void Lose()
        {
            parentCharacter.animation.ChangeState(DragonFightCharacterAnimation.CharaterState.Lose);
        }

        /// <summary>
        /// Sets hp back to maxHP and the state to Idle. The bar changes only when ShowHP next runs.
        /// </summary>
        public void Reset()
        {
            parentCharacter.animation.ChangeState(DragonFightCharacterAnimation.CharaterState.Idle);
            parentCharacter.hp = parentCharacter.maxHP;
        }
    }

    #region Character Interaction

    [System.Serializable]
    public class DragonFightCharacterInteraction
    {
        public DragonFightCharacter parentCharacter;
        
        /// <summary>
        /// Runs LoopHurt as a coroutine on the character's MonoBehaviour, because this plain
        /// serializable class cannot start coroutines itself.
        /// </summary>
        public void Hurt(float getDamage, int getTypeElement)
        {
            parentCharacter.StopCoroutine("LoopHurt");
            parentCharacter.StartCoroutine(LoopHurt(getTypeElement));
        }

        /// <summary>
        /// Element 2 shows the water tint, 5 the ice tint, and any other value the plain red hurt.
        /// After one second of scaled game time the state returns to Idle, so the wait holds while
        /// Time.timeScale is 0.
        /// </summary>
        System.Collections.IEnumerator LoopHurt(int getTypeElement)
        {
            if (getTypeElement == 2)//water
            {
               parentCharacter.animation.ChangeState(DragonFightCharacterAnimation.CharaterState.HurtWater);
            }
            else if (getTypeElement == 5)//ice
            {
                parentCharacter.animation.ChangeState(DragonFightCharacterAnimation.CharaterState.HurtIce);
            }
            else
            {
                parentCharacter.animation.ChangeState(DragonFightCharacterAnimation.CharaterState.Hurt);
            }
            yield return new WaitForSeconds(1f);
            parentCharacter.animation.ChangeState(DragonFightCharacterAnimation.CharaterState.Idle);
        }
    }

    #endregion

    #region Character Dynomite

    [System.Serializable]
    public class DynomiteDragon
    {
        public DragonFightDynomiteGamePlay gamePlay;

        [HideInInspector]
        public DragonFightCharacter character;

        /// <summary>
        /// Needs character, which SetupGameObject assigns only for the main character. The attack
        /// is fired before the 50 hp gain.
        /// </summary>
        public void DropDragon(Vector3 getPosition, int getTypeElement)
        {
            this.character.Attack(getPosition,getTypeElement);
            this.character.StealHP();
        }
    }

    #endregion

    #region Character Attack

    [System.Serializable]
    public class DragonFightCharacterAttack
    {
        public DragonFightCharacter targetCharacter;
        public DragonFightCharacter parentCharacter;

        /// <summary>
        /// Online, the choice is broadcast so every client runs SpecialNetwork. Offline, it runs
        /// directly. Either way, the effect is applied by SpecialNetwork.
        /// </summary>
        public void Special(int getType)
        {
            if (BaseGameData.isPlayingOnline)
            {
                parentCharacter.characterNetwork.Special(getType);
            }
            else
            {
                SpecialNetwork(getType);
            }
        }

        /// <summary>
        /// 0 spawns objEffect[6] at the character, 1 starts special 103 against targetCharacter,
        /// and 2 heals. Any other value does nothing.
        /// </summary>
        public void SpecialNetwork(int getType)
        {
            switch (getType)
            {
                case 0:
                    Object.Instantiate(DragonFightGameData.objData.objEffect[6], parentCharacter.thisTransform.position, Quaternion.identity);
                    break;
                case 1:
                    parentCharacter.attackSpecial.Attack(1, 103, parentCharacter, targetCharacter);
                    break;
                case 2://HEAL
                    // Heals a fifth of maxHP. With maxHP 100 and hp 90, this gives 110, which is
                    // capped to 100 below.
                    parentCharacter.hp += parentCharacter.maxHP * 0.2f;
                    if (parentCharacter.hp > parentCharacter.maxHP)
                    {
                        parentCharacter.hp = parentCharacter.maxHP;
                    }
                    parentCharacter.characterGamePlay.ShowHP();
                    Object.Instantiate(DragonFightGameData.objData.objEffect[8], parentCharacter.thisTransform.position, Quaternion.identity);
                    break;
            }
        }

        /// <summary>
        /// Shoots once for each team entry whose element equals getTypeElement, so duplicate
        /// elements shoot several times, and the last match's typeCharacter is kept. If nothing
        /// matches, or the matches have typeCharacter 0, tmpTypeCharacter stays 0 and the call
        /// becomes a heal through Special(2).
        /// </summary>
        public void Attack(Vector3 getPosition, int getTypeElement)
        {
            int tmpTypeCharacter = 0;
            // Every shot from this call carries the character's flat damage, whichever entry
            // matched.
            float tmpDamage = parentCharacter.damage;
            for (int i = 0; i < parentCharacter.teamData.listCharacterDatas.Count; i++)
            {
                if (getTypeElement == parentCharacter.teamData.listCharacterDatas[i].typeElemental)
                {
                    tmpTypeCharacter = parentCharacter.teamData.listCharacterDatas[i].typeCharacter;
                    if (BaseGameData.isPlayingOnline)
                    {
                        parentCharacter.characterNetwork.Shoot(getPosition, tmpTypeCharacter, getTypeElement, tmpDamage);
                    }
                    else
                    {
                        ShootNetwork(getPosition, tmpTypeCharacter, getTypeElement, tmpDamage);
                    }
                }
            }
            if (tmpTypeCharacter == 0)
            {
                Special(2);
            }
        }

        /// <summary>
        /// Spawns objShoot at getPosition and hands it the target, types, damage and the shooter's
        /// facing. Online, this runs on every client through the RPC.
        /// </summary>
        public void ShootNetwork(Vector3 getPosition,int getTypeCharacter,int getTypeElement, float getDamage)
        {
            GameObject tmpObjBoom = Object.Instantiate(DragonFightGameData.objData.objShoot, getPosition, Quaternion.identity) as GameObject;

            // The target is chosen once and cached. Team 1 aims at characters[1] and any other
            // team at characters[0], so both fighters must be registered first.
            if (targetCharacter == null)
            {
                if (parentCharacter.teamID == 1)
                {
                    targetCharacter = DragonFightGameData.gamePlay.characters[1];
                }
                else
                {
                    targetCharacter = DragonFightGameData.gamePlay.characters[0];
                }
            }
            tmpObjBoom.GetComponent<DragonFightShoot>().SetupGameObject(targetCharacter, getTypeCharacter, getTypeElement, getDamage, parentCharacter.faceDirection);
        }
    }

    [System.Serializable]
    public class DragonFightCharacterAnimation : BaseCharacterAnimation
    {
        public DragonFightCharacter characterManager;

        public Material[] materials;

        public Renderer[] renderStates;

        [HideInInspector]
        public int currentState;

        /// <summary>
        /// Values 1 to 6 match the case labels in ChangeState.
        /// </summary>
        public class CharaterState
        {
            public const int Idle = 1;
            public const int Win = 2;
            public const int Lose = 3;
            public const int Hurt = 4;
            public const int HurtIce = 5;
            public const int HurtWater = 6;
        }

        /// <summary>
        /// Acts only when the state differs, so a second Hurt while already in Hurt neither
        /// recolors nor restarts the shake. Idle, Win and Lose reset the tint to white. The three
        /// hurt states tint red, cyan or blue and start shakeHurt.
        /// </summary>
        public override void ChangeState(int getState)
        {
            if (getState != currentState)
            {
                currentState = getState;

                switch (currentState)
                {
                    case 1: characterManager.thisSpriteRenderer.color = Color.white; break;
                    case 2: characterManager.thisSpriteRenderer.color = Color.white; break;
                    case 3: characterManager.thisSpriteRenderer.color = Color.white; break;
                    case 4: characterManager.thisSpriteRenderer.color = Color.red; characterManager.StopCoroutine("shakeHurt"); characterManager.StartCoroutine(shakeHurt()); break;
                    case 5: characterManager.thisSpriteRenderer.color = Color.cyan; characterManager.StopCoroutine("shakeHurt"); characterManager.StartCoroutine(shakeHurt()); break;
                    case 6: characterManager.thisSpriteRenderer.color = Color.blue; characterManager.StopCoroutine("shakeHurt"); characterManager.StartCoroutine(shakeHurt()); break;
                }
            }
        } System.Collections.IEnumerator shakeHurt()
        {
            // Makes four left-right swings of 0.15 units, 0.03 s per side, about 0.24 s in total.
            // z is forced to 0 and x ends centred at 0.
            for (int i = 0; i < 4; i++)
            {
                characterManager.imgObj.localPosition = new Vector3(-0.15f, characterManager.imgObj.localPosition.y, 0);
                yield return new WaitForSeconds(0.03f);
                characterManager.imgObj.localPosition = new Vector3(0.15f, characterManager.imgObj.localPosition.y, 0);
                yield return new WaitForSeconds(0.03f);
            }
            characterManager.imgObj.localPosition = new Vector3(0f, characterManager.imgObj.localPosition.y, 0);
        }
    }

    #endregion

    #region Character Attack Special

    [System.Serializable]
    public class DragonFightCharacterAttackSpecial
    {
        public DragonFightCharacter gamePlayCharacter;

        public Transform thisTransform;

        int typePlayer;
        int faceDirection;
        DragonFightCharacter targetCharacter;
        DragonFightCharacter ownCharacter;

        /// <summary>
        /// Stores the owner's team and negated facing in fields that the shot helpers read. A
        /// second call overwrites them for any loop still running.
        /// </summary>
        public void Attack(int getNumShoot, int getTypeSpecial, DragonFightCharacter getOwnCharacter, DragonFightCharacter getTargetCharacter)
        {
            ownCharacter = getOwnCharacter;
            typePlayer = getOwnCharacter.teamID;
            // The facing is negated: a team 1 owner facing -1 gives +1 here.
            faceDirection = -getOwnCharacter.faceDirection;
            targetCharacter = getTargetCharacter;

            gamePlayCharacter.StartCoroutine(gameLoop(getTypeSpecial, getNumShoot));
        }

        /// <summary>
        /// Only type 103 does anything. It makes one flash, then five volleys 0.2 s apart, each of
        /// three projectiles from thisTransform offset by faceDirection sideways and 1 up, 15 in
        /// all.
        /// </summary>
        System.Collections.IEnumerator gameLoop(int getTypeSpecial, int getNumShoot)
        {
            switch (getTypeSpecial)
            {
                case 103:
                    ShootFlash();
                    for (int i = 0; i < 5; i++)
                    {
                        shootTwistHalf(thisTransform.position + new Vector3(faceDirection, 1f, 0), 67, 22, -1, 3);
                        yield return new WaitForSeconds(0.2f);
                    }

                    break;
            }
        }

        void ShootFlash()
        {
            Object.Instantiate(DragonFightGameData.objData.objEffectBlack, Vector3.zero, Quaternion.identity);
        }

        /// <summary>
        /// Facing comes from the sign of thisTransform's x. Positive x scales the attached prefab
        /// by (1,1,1), and zero or negative x by (-1,1,1).
        /// </summary>
        void shootStand(bool getIsDirection, Vector3 getPositionShoot, int getTypeShoot, float getTimeDestruct, bool getIsFloor)
        {
            GameObject tmpObjShootEffect = Object.Instantiate(DragonFightGameData.objData.objShootEffect, getPositionShoot, Quaternion.identity) as GameObject;
            DragonFightNcAnimation jewEffectShoot = tmpObjShootEffect.GetComponent<DragonFightNcAnimation>();
            jewEffectShoot.setupNcAnimationStand(typePlayer, getTimeDestruct);
            jewEffectShoot.setupNcAnimationDestroy(-1, -1);
            DragonFightNcAttachPrefabs tmpAttachPrefabs = tmpObjShootEffect.GetComponent<DragonFightNcAttachPrefabs>();
            if (getIsDirection)
            {
                if (thisTransform.position.x > 0)
                {
                    tmpAttachPrefabs.attachWhenAwakeScale(getTypeShoot, getIsFloor, new Vector3(1, 1, 1));
                }
                else
                {
                    tmpAttachPrefabs.attachWhenAwakeScale(getTypeShoot, getIsFloor, new Vector3(-1, 1, 1));
                }
            }
            else
            {
                tmpAttachPrefabs.attachWhenAwake(getTypeShoot, getIsFloor);
            }
        }

        void shootTwistHalf(Vector3 getPositionShoot, int getTypeShoot, int getTypeShootDestroy, int getTypeShootDestroyGround, int getNumberShoot)
        {
            for (int i = 0; i < getNumberShoot; i++)
            {
                // Random.Range with int bounds excludes 130, so tmpV spans 0.9 to 5.805 and tmpS
                // spans 0.5 to 3.225.
                float tmpV = Random.Range(20, 130) / 100.0f * 4.5f;
                float tmpS = Random.Range(20, 130) / 100.0f * 2.5f;
                GameObject tmpObjShootEffect = Object.Instantiate(DragonFightGameData.objData.objShootEffect, getPositionShoot, Quaternion.identity) as GameObject;
                DragonFightNcAnimation tmpBoomAnimation = tmpObjShootEffect.GetComponent<DragonFightNcAnimation>();
                // Each projectile gets its own random values but the same vector (40 ×
                // faceDirection, 0, 0).
                tmpBoomAnimation.setupNcAnimationRound(typePlayer, new Vector3(40 * faceDirection, 0, 0), 1, tmpV, tmpS);
                tmpBoomAnimation.setupNcAnimationDestroy(getTypeShootDestroy, getTypeShootDestroyGround);
                DragonFightNcAttachPrefabs tmpBoomAttach = tmpObjShootEffect.GetComponent<DragonFightNcAttachPrefabs>();
                tmpBoomAttach.attachWhenAwake(getTypeShoot, false);
            }
        }
    }

    #endregion
}
