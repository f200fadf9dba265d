/*
 * Implements the menu screens for one game and the character combat model for another. In the
 * GunBound namespace, the start menu initializes shared data, wires its buttons, and starts the
 * shop and weapon menus, which list every named item in GBGameData.items and sell them for
 * BaseGameData.money. In the Kungfu namespace, GameData loads character, skill and level tables
 * once into static lists, and Character takes its stats from those tables. CharacterTeam runs a
 * team's turn by having each member attack in sequence, and CharacterAttack drives the movement,
 * effect and damage coroutines. When playing online, attacks always go through CharacterNetwork
 * RPCs, while hits and deaths go through them only on the server, so all clients in the room run
 * the same state change; offline, the same *Network methods are called directly.
 */
using BaseGame;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;

namespace GunBound
{
    /// <summary>
    /// Shop menu that sells items from GBGameData.items, showing each item's owned count next to
    /// its name in a grid.
    /// </summary>
    public class GBMenuShop : BaseOnlineMenuShop
    {
        public GameObject menuInAppPurchase;
        public GameObject[] buttons;
        public UIDataGrid gridButtonShop;
        public Text txtMoney;

        /// <summary>
        /// Maps grid rows to item data: row i shows GBGameData.items[listItem[i].idData], so the
        /// grid index and the data index can differ.
        /// </summary>
        public List<JewItemMultiplayer> listItem = new List<JewItemMultiplayer>();

        /// <summary>
        /// Builds the rows, hooks up their click handlers and the menu's own buttons, then fills in
        /// money and counts; GBMenuStart calls it once from its Start.
        /// </summary>
        public void StartGame()
        {
            listItem = new List<JewItemMultiplayer>();
            int tmpNumberShow = 0;
            for (int i = 0; i < GBGameData.items.Count; i++)
            {
                // Items with an empty name are skipped, so they get no row. Example: names "A",
                // "", "B" give two rows, with idData 0 and 2 and nameButton 0 and 1.
                if (GBGameData.items[i].name != string.Empty)
                {
                    JewItemMultiplayer tmpItem = new JewItemMultiplayer();
                    tmpItem.nameButton = tmpNumberShow;
                    tmpNumberShow++;
                    tmpItem.idData = i;
                    listItem.Add(tmpItem);
                }
            }

            // The grid must create exactly listItem.Count buttons before the loop below indexes
            // gridButtonShop.listButtons by row.
            gridButtonShop.StartGame(listItem.Count);
            for (int i = 0; i < listItem.Count; i++)
            {
                UIDataGridItem tmpButton = gridButtonShop.listButtons[i].GetComponent<UIDataGridItem>();
                tmpButton.listStringItem[0].text = GBGameData.items[listItem[i].idData].name;
                // The button is named after its row index so that ClickButtonShop can parse it
                // back with int.Parse.
                tmpButton.listButton[0].name = i + string.Empty;
                // A per-iteration local is captured so each lambda keeps its own row name rather
                // than sharing the loop variable.
                string tmpButtonName = tmpButton.listButton[0].name;
                tmpButton.listButton[0].GetComponent<Button>().onClick.AddListener(() => ClickButtonShop(tmpButtonName));
            }

            for (int i = 0; i < buttons.Length; i++)
            {
                string tmpButtonName = buttons[i].name;
                buttons[i].GetComponent<Button>().onClick.AddListener(() => ClickButton(tmpButtonName));
            }

            // Fills in the money label and the owned counts before any purchase has happened.
            UpdateItem(string.Empty);
        }

        /// <summary>
        /// Handles the fixed menu buttons by their GameObject name; "ButBuy" opens the in-app
        /// purchase panel, and any other name does nothing.
        /// </summary>
        private void ClickButton(string button)
        {
            switch (button)
            {
                case "ButBuy":
                    menuInAppPurchase.SetActive(true);
                    break;
            }
        }

        /// <summary>
        /// Buys one unit of the clicked item if the player can afford it; otherwise nothing changes
        /// and no message is shown.
        /// </summary>
        private void ClickButtonShop(string button)
        {
            // The button name is the row index set in StartGame, which is mapped to the data index
            // through listItem.
            int tmpShopItemID = int.Parse(button);
            XmlGBItem tmpShopItem = GBGameData.items[listItem[tmpShopItemID].idData];
            // Money exactly equal to the price is enough. Example: money 100 and price 100 leaves
            // 0 and adds one to numberItem.
            if (BaseGameData.money >= tmpShopItem.price)
            {
                BaseGameData.money -= tmpShopItem.price;
                GBGameData.items[listItem[tmpShopItemID].idData].numberItem++;
                UpdateItem(tmpShopItem.name);
            }
        }

        /// <summary>
        /// Rewrites the money label and column 2 of every row from the shared data, so all rows
        /// reflect the current counts after any purchase.
        /// </summary>
        public override void UpdateItem(string getShopItem)
        {
            txtMoney.text = string.Empty + BaseGameData.money;
            for (int i = 0; i < listItem.Count; i++)
            {
                UIDataGridItem tmpButton = gridButtonShop.listButtons[i].GetComponent<UIDataGridItem>();
                tmpButton.listStringItem[2].text = GBGameData.items[listItem[i].idData].numberItem + string.Empty;
            }
        }
    }

    /// <summary>
    /// Entry menu: initializes game data, routes the start buttons, and swaps between the panels in
    /// menus.
    /// </summary>
    public class GBMenuStart : MonoBehaviour
    {
        public GameObject gameObjectData;
        public GameObject gameObjectBaseData;
        public GameObject[] butStarts;
        public GameObject[] menus;

        /// <summary>
        /// Index of the panel meaning used by ChangeMenu: 0 from ButClose, 1 for the shop and 2 for
        /// the login gate, as chosen in ClickButton.
        /// </summary>
        private int typeMenu;
        public BaseMenuOption menuOption;
        public GBMenuShop menuShop;
        public GBMenuWeapon menuWeapon;
        public BaseOnlineMenuHighScore menuHighScore;
        public BaseOnlineMenuLogin menuLogin;

        /// <summary>
        /// Data must be initialized before the shop and weapon menus start, because their StartGame
        /// reads GBGameData.items.
        /// </summary>
        private void Start()
        {
            GBGameData.InitGame(gameObjectBaseData, gameObjectData);

            for (int i = 0; i < butStarts.Length; i++)
            {
                string tmpButtonName = butStarts[i].name;
                butStarts[i].GetComponent<Button>().onClick.AddListener(() => ClickButton(tmpButtonName));
            }

            menuShop.StartGame();
            menuWeapon.StartGame();
        }

        /// <summary>
        /// Dispatches a start-menu button by its GameObject name; unknown names only reach the log
        /// and the trailing ReportScore call.
        /// </summary>
        private void ClickButton(string button)
        {
            Debug.Log(button);
            switch (button)
            {
                case "ButStartAdventure":
                    Application.LoadLevel(BaseGameData.SceneNameGame);
                    break;
                case "ButStartMultiplayer":
                    // With no user name, multiplayer and the shop both redirect to panel 2 instead
                    // of proceeding.
                    if (BaseGameData.userName == string.Empty)
                    {
                        ChangeMenu(2);
                    }
                    else
                    {
                        // The online flag is set before the scene loads so that code running in
                        // the online scene sees it from the start.
                        BaseGameData.isPlayingOnline = true;
                        Application.LoadLevel(BaseGameData.SceneNameOnline);
                    }
                    break;
                case "ButStartShop":
                    if (BaseGameData.userName == string.Empty)
                    {
                        ChangeMenu(2);
                    }
                    else
                    {
                        ChangeMenu(1);
                    }
                    break;
                case "ButClose":
                    ChangeMenu(0);
                    break;
            }
            ReportScore();
        }

        public void ReportScore()
        {
        }

        /// <summary>
        /// Hides the panels first, then shows the requested one, so only one indexed panel from 1
        /// up stays visible.
        /// </summary>
        private void ChangeMenu(int getMenu)
        {
            DeActiveAllMenu();
            ActiveMenu(getMenu);
        }

        /// <summary>
        /// The loop starts at 1, so menus[0] is never hidden here; null slots are skipped.
        /// </summary>
        private void DeActiveAllMenu()
        {
            for (int i = 1; i < menus.Length; i++)
            {
                if (menus[i] != null)
                {
                    menus[i].SetActive(false);
                }
            }
        }

        /// <summary>
        /// getMenu must be a valid index into menus.
        /// </summary>
        private void ActiveMenu(int getMenu)
        {
            menus[getMenu].SetActive(true);
        }

        public void ShowMessage(string getMessage)
        {
        }
    }

    /// <summary>
    /// Weapon menu with the same behaviour as the shop: same item source, same purchase rule, same
    /// grid layout.
    /// </summary>
    public class GBMenuWeapon : BaseOnlineMenuShop
    {
        public GameObject menuInAppPurchase;
        public GameObject[] buttons;
        public UIDataGrid gridButtonShop;
        public Text txtMoney;

        public List<JewItemMultiplayer> listItem = new List<JewItemMultiplayer>();

        /// <summary>
        /// Builds one grid row for each named item in GBGameData.items and wires the row and menu
        /// buttons, as the shop menu does.
        /// </summary>
        public void StartGame()
        {
            listItem = new List<JewItemMultiplayer>();
            int tmpNumberShow = 0;
            for (int i = 0; i < GBGameData.items.Count; i++)
            {
                // Unnamed items get no row; idData keeps the original data index for lookups on
                // click.
                if (GBGameData.items[i].name != string.Empty)
                {
                    JewItemMultiplayer tmpItem = new JewItemMultiplayer();
                    tmpItem.nameButton = tmpNumberShow;
                    tmpNumberShow++;
                    tmpItem.idData = i;
                    listItem.Add(tmpItem);
                }
            }

            gridButtonShop.StartGame(listItem.Count);
            for (int i = 0; i < listItem.Count; i++)
            {
                UIDataGridItem tmpButton = gridButtonShop.listButtons[i].GetComponent<UIDataGridItem>();
                tmpButton.listStringItem[0].text = GBGameData.items[listItem[i].idData].name;
                // The row index becomes the button name and is parsed back in ClickButtonShop.
                tmpButton.listButton[0].name = i + string.Empty;
                // Captured per iteration so each listener passes its own row name.
                string tmpButtonName = tmpButton.listButton[0].name;
                tmpButton.listButton[0].GetComponent<Button>().onClick.AddListener(() => ClickButtonShop(tmpButtonName));
            }

            for (int i = 0; i < buttons.Length; i++)
            {
                string tmpButtonName = buttons[i].name;
                buttons[i].GetComponent<Button>().onClick.AddListener(() => ClickButton(tmpButtonName));
            }

            UpdateItem(string.Empty);
        }

        private void ClickButton(string button)
        {
            switch (button)
            {
                case "ButBuy":
                    menuInAppPurchase.SetActive(true);
                    break;
            }
        }

        /// <summary>
        /// Deducts the price and adds one to the item's count only when money covers the price;
        /// otherwise the click has no effect.
        /// </summary>
        private void ClickButtonShop(string button)
        {
            int tmpShopItemID = int.Parse(button);
            XmlGBItem tmpShopItem = GBGameData.items[listItem[tmpShopItemID].idData];
            if (BaseGameData.money >= tmpShopItem.price)
            {
                BaseGameData.money -= tmpShopItem.price;
                GBGameData.items[listItem[tmpShopItemID].idData].numberItem++;
                UpdateItem(tmpShopItem.name);
            }
        }

        /// <summary>
        /// Refreshes the money label and the owned count in column 2 of each row from GBGameData.
        /// </summary>
        public override void UpdateItem(string getShopItem)
        {
            txtMoney.text = string.Empty + BaseGameData.money;
            for (int i = 0; i < listItem.Count; i++)
            {
                UIDataGridItem tmpButton = gridButtonShop.listButtons[i].GetComponent<UIDataGridItem>();
                tmpButton.listStringItem[2].text = GBGameData.items[listItem[i].idData].numberItem + string.Empty;
            }
        }
    }
}

namespace Kungfu
{
    /// <summary>
    /// A fighter on a team: holds stats derived from the character table and level, applies
    /// incoming damage and healing, and dies by leaving its team's list.
    /// </summary>
    public class Character : MonoBehaviour
    {
        public Transform thisTransform;
        public Transform imgObj;
        public GameObject tombObj;
        public SpriteRenderer imgCharacter;
        public Sprite[] listImage;

        /// <summary>
        /// +1 or -1; multiplies the sprite's x scale so team 1 faces left and other teams face
        /// right.
        /// </summary>
        [HideInInspector]
        public int faceDirection;
        [HideInInspector]
        public int teamID;
        [HideInInspector]
        public CharacterTeam characterTeam;
        [HideInInspector]
        public int typePlayer;
        [HideInInspector]
        public int level;
        /// <summary>
        /// How many matching elemental tokens this character holds this turn; it selects the skill
        /// slot in listSkills and is reset by CharacterTeam.ClearElemental.
        /// </summary>
        [HideInInspector]
        public int numberElemental;
        [HideInInspector]
        public bool isDie;

        public CharacterNetwork characterNetwork;

        // INFO CHARACTER
        [HideInInspector]
        public float rankAttack = 1;
        [HideInInspector]
        public float maxHP = 1000;
        [HideInInspector]
        public float hp = 1000;
        [HideInInspector]
        public float damage = 10;
        [HideInInspector]
        public float armor = 1;
        [HideInInspector]
        public int elemental = 1;

        /// <summary>
        /// Slot i holds the skill for i elemental tokens; SetupGameObject fills slots 1 to 5 and
        /// slot 0 stays unset.
        /// </summary>
        [HideInInspector]
        public XmlSkill[] listSkills = new XmlSkill[6];
        public CharacterAttack attack = new CharacterAttack();
        public CharacterGui gui = new CharacterGui();

        /// <summary>
        /// Returns base damage, raised by the active skill's buffDamage when the character holds
        /// elemental tokens. Example: damage 10, numberElemental 2, buffDamage 0.5 gives 10 × 1.5 =
        /// 15.
        /// </summary>
        public float GetDamage()
        {
            float tmpDamage = damage;
            if (numberElemental > 0)
            {
                tmpDamage = damage * (1 + listSkills[numberElemental].buffDamage);
            }
            return tmpDamage;
        }

        /// <summary>
        /// AllBuffered makes Photon store the call, so players who join later also run the setup on
        /// this object.
        /// </summary>
        public void SetupGameOnline(int getTeamID, int getTypePlayer, int getLevelPlayer)
        {
            characterNetwork.photonView.RPC("SetupGameOnlineNetwork", PhotonTargets.AllBuffered, getTeamID, getTypePlayer, getLevelPlayer);
        }

        [RPC]
        private void SetupGameOnlineNetwork(int getTeamID, int getTypePlayer, int getLevelPlayer)
        {
            SetupGameObject(getTeamID, getTypePlayer, getLevelPlayer);
        }

        /// <summary>
        /// Joins the team, orients the sprite, derives stats for the given type and level, and
        /// loads the skill slots; GameData.gamePlay and its teams must exist first.
        /// </summary>
        public void SetupGameObject(int getTeamID, int getTypePlayer, int getLevelPlayer)
        {
            teamID = getTeamID;
            GameData.gamePlay.listTeams[teamID].AddCharacter(this);
            characterTeam = GameData.gamePlay.listTeams[teamID];

            // Team 1 faces -1; Mathf.Abs keeps the flip correct even if the scale was already
            // negative.
            faceDirection = (getTeamID == 1) ? -1 : 1;
            imgObj.localScale = new Vector3(faceDirection * Mathf.Abs(imgObj.localScale.x), imgObj.localScale.y, imgObj.localScale.z);

            typePlayer = getTypePlayer;
            level = getLevelPlayer;
            // Each levelled stat is computed by GameDesign.GetValueLevel from the table's base
            // value, per-level value and level.
            damage = GameDesign.GetValueLevel(GameData.characters[typePlayer].damage, GameData.characters[typePlayer].levelDamage, level);
            elemental = GameData.characters[typePlayer].typeElemental;
            armor = GameDesign.GetValueLevel(GameData.characters[typePlayer].armor, GameData.characters[typePlayer].levelArmor, level);
            // hp and maxHP use the same formula, so a character starts at full health.
            hp = GameDesign.GetValueLevel(GameData.characters[typePlayer].hp, GameData.characters[typePlayer].levelHP, level);
            maxHP = GameDesign.GetValueLevel(GameData.characters[typePlayer].hp, GameData.characters[typePlayer].levelHP, level);
            rankAttack = GameData.characters[typePlayer].rankAttack;
            gui.ShowLevel();

            for (int i = 1; i < listSkills.Length; i++)
            {
                // For each slot, every skill is scanned; if several match the type and slot, the
                // last one in GameData.skills wins.
                for (int j = 0; j < GameData.skills.Count; j++)
                {
                    if (GameData.skills[j].character == typePlayer && GameData.skills[j].numberElemental == i)
                    {
                        listSkills[i] = GameData.skills[j];
                    }
                }
            }
            gui.ShowElemental();

            // AVATAR
            imgCharacter.sprite = listImage[typePlayer];
        }

        /// <summary>
        /// Online, only the server starts a hit and it is sent by RPC to all clients; a non-server
        /// client ignores the call. Offline, the hit is applied directly.
        /// </summary>
        public void Hit(float getDamage, int getTypeElement)
        {
            if (BaseGameData.isPlayingOnline)
            {
                if (BaseGameData.isServer)
                {
                    characterNetwork.Hit(getDamage, getTypeElement);
                }
            }
            else
            {
                HitNetwork(getDamage, getTypeElement);
            }
        }

        /// <summary>
        /// Applies a hit locally after armor and element are taken into account; HP of exactly 0
        /// does not kill, only a value below 0 does.
        /// </summary>
        public void HitNetwork(float getDamage, int getTypeElement)
        {
            float tmpDamageLoss = GetHPLoss(getDamage, getTypeElement);
            this.hp += -tmpDamageLoss;
            gui.ShowHP();
            if (hp < 0)
            {
                Die();
            }
        }

        /// <summary>
        /// Follows the same routing as Hit: server-only over RPC online, direct when offline.
        /// </summary>
        public void Die()
        {
            if (BaseGameData.isPlayingOnline)
            {
                if (BaseGameData.isServer)
                {
                    characterNetwork.Die();
                }
            }
            else
            {
                DieNetwork();
            }
        }

        /// <summary>
        /// Removal from the team list shifts the indexes of later members, which is why attack
        /// coroutines look their target up again before striking.
        /// </summary>
        public void DieNetwork()
        {
            characterTeam.listCharacters.Remove(this);
            imgObj.gameObject.SetActive(false);
            tombObj.SetActive(true);
            isDie = true;
        }

        /// <summary>
        /// The loss is worked out by GameDesign.GetLossHP from the raw damage, this character's
        /// armor, and the attacker's and this character's elements.
        /// </summary>
        public float GetHPLoss(float getDamage, int getTypeElement)
        {
            return GameDesign.GetLossHP(getDamage, armor, getTypeElement, elemental);
        }

        /// <summary>
        /// Heals by a fraction of max HP, capped at maxHP. Example: maxHP 1000 and ratio 0.1 adds
        /// 100; at hp 950 the result is 1000.
        /// </summary>
        public void AddHP(float getRatioHP)
        {
            this.hp += maxHP * getRatioHP;
            if (hp > maxHP)
            {
                hp = maxHP;
            }
            // The popup shows the full heal amount with type 3, even when the cap cut it short.
            ShowPointDebug(thisTransform.position, maxHP * getRatioHP, 3);
        }

        /// <summary>
        /// Spawns a point popup at the position; the amount is truncated to int before display.
        /// </summary>
        public void ShowPointDebug(Vector3 getPosition, float getDamage, int getTypeElement)
        {
            GameObject tmpPoint = Instantiate(GameData.objData.objPoint, getPosition, Quaternion.identity) as GameObject;
            tmpPoint.GetComponent<BaseGame.BaseDebugPoint>().setTypePoint((int)getDamage, getTypeElement);
        }
    }

    /// <summary>
    /// Per-character UI labels and health bar, reading values from parentCharacter.
    /// </summary>
    [Serializable]
    public class CharacterGui
    {
        public Character parentCharacter;
        public Image spriteElemental;
        public Text labelHP;
        public Text labelLevel;
        public Slider barHeath;

        public void ShowElemental()
        {
        }

        public void ShowLevel()
        {
            labelLevel.text = parentCharacter.level + string.Empty;
        }

        /// <summary>
        /// The bar value is hp/maxHP; after death hp can be below 0, so the label and ratio may
        /// show a negative value.
        /// </summary>
        public void ShowHP()
        {
            labelHP.text = "HP: " + (int)parentCharacter.hp + "/" + (int)parentCharacter.maxHP;
            barHeath.value = parentCharacter.hp / parentCharacter.maxHP;
        }
    }

    /// <summary>
    /// Runs one character's attack: approach or cast effect, skill effects, damage, target shake,
    /// return.
    /// </summary>
    [Serializable]
    public class CharacterAttack
    {
        public Character parentCharacter;
        public Character targetCharacter;

        /// <summary>
        /// Spawns a damage popup; the type argument is ignored and 0 is always passed on.
        /// </summary>
        public void ShowPointDebug(Vector3 getPosition, float getDamage, int getTypeElement)
        {
            GameObject tmpPoint = UnityEngine.Object.Instantiate(GameData.objData.objPoint, getPosition, Quaternion.identity) as GameObject;
            tmpPoint.GetComponent<BaseGame.BaseDebugPoint>().setTypePoint((int)getDamage, 0);
        }

        /// <summary>
        /// Online, the attacker's current damage and element are sent by RPC so all clients run the
        /// same attack; offline the coroutine starts locally.
        /// </summary>
        public void Attack(int getTargetCharacterID)
        {
            if (BaseGameData.isPlayingOnline)
            {
                parentCharacter.characterNetwork.Attack(getTargetCharacterID, parentCharacter.numberElemental, parentCharacter.GetDamage(), parentCharacter.elemental);
            }
            else
            {
                AttackNetwork(getTargetCharacterID, parentCharacter.numberElemental, parentCharacter.GetDamage(), parentCharacter.elemental);
            }
        }

        public void AttackNetwork(int getTargetCharacterID, int getNumberElemental, float getDamage, float getElemental)
        {
            // The coroutine runs on the parent MonoBehaviour because this serializable class
            // cannot start coroutines itself.
            parentCharacter.StartCoroutine(LoopRunAttack(getTargetCharacterID, getNumberElemental, getDamage, getElemental));
        }

        /// <summary>
        /// An index beyond the target team's current list ends the attack at once, with no movement
        /// or damage.
        /// </summary>
        private IEnumerator LoopRunAttack(int getTargetCharacterID, int getNumberElemental, float getDamage, float getElemental)
        {
            if (getTargetCharacterID < parentCharacter.characterTeam.targetTeam.listCharacters.Count)
            {
                Character tmpTargetCharacter = parentCharacter.characterTeam.targetTeam.listCharacters[getTargetCharacterID];
                Vector3 orginPosition = parentCharacter.thisTransform.position;
                // rankAttack 2 makes the attacker run to the target and back; any other value
                // casts effect 7 in place and waits half a second.
                if (parentCharacter.rankAttack == 2)
                {
                    yield return parentCharacter.StartCoroutine(MoveCharacter(parentCharacter, tmpTargetCharacter.thisTransform.position));
                }
                else
                {
                    UnityEngine.Object.Instantiate(GameData.objData.listEffects[7], parentCharacter.thisTransform.position, Quaternion.identity);
                    yield return new WaitForSeconds(0.5f);
                }
                // The target is found again by reference because members may have died and left
                // the list during the move or wait; -1 means the target is gone.
                getTargetCharacterID = parentCharacter.characterTeam.targetTeam.listCharacters.IndexOf(tmpTargetCharacter);
                if (getTargetCharacterID >= 0)
                {
                    // The damage and element applied are read from parentCharacter when each hit
                    // lands, not from the values passed into this coroutine.
                    yield return parentCharacter.StartCoroutine(SpecialAttack(getTargetCharacterID, getNumberElemental, getDamage, getElemental));
                }
                // The shake is started without waiting, so the return move runs at the same time.
                parentCharacter.StartCoroutine(ShakeCharacter(tmpTargetCharacter));

                if (parentCharacter.rankAttack == 2)
                {
                    yield return parentCharacter.StartCoroutine(MoveCharacter(parentCharacter, orginPosition));
                }
            }
        }

        /// <summary>
        /// Nudges the character 0.35 units, right when it stands at positive x and left otherwise,
        /// then restores it; the single loop pass takes 0.6 seconds.
        /// </summary>
        private IEnumerator ShakeCharacter(Character getCharacter)
        {
            Vector3 tmpOrginPosition = getCharacter.thisTransform.position;
            Vector3 tmpShift = Vector3.zero;
            for (int i = 0; i < 1; i++)
            {
                tmpShift.x = (getCharacter.thisTransform.position.x > 0) ? 0.35f : -0.35f;
                getCharacter.thisTransform.position = tmpOrginPosition + tmpShift;
                yield return new WaitForSeconds(0.3f);
                getCharacter.thisTransform.position = tmpOrginPosition;
                yield return new WaitForSeconds(0.3f);
            }
            getCharacter.thisTransform.position = tmpOrginPosition;
        }

        /// <summary>
        /// Moves at 15 units per second along a straight line until the character passes the target
        /// on x, then snaps to the target exactly.
        /// </summary>
        private IEnumerator MoveCharacter(Character getCharacter, Vector3 getPosition)
        {
            Vector3 tmpVelocity = getPosition - getCharacter.thisTransform.position;
            tmpVelocity = tmpVelocity.normalized * 15;
            // The product is negative while the character is still short of the target on x.
            // Example: x -3 to 3 moves at +15 while (x - 3) × 15 < 0. Equal x values give 0 and
            // skip the loop.
            while ((getCharacter.thisTransform.position.x - getPosition.x) * tmpVelocity.x < 0)
            {
                getCharacter.thisTransform.position += tmpVelocity * Time.deltaTime;
                yield return 0;
            }
            getCharacter.thisTransform.position = getPosition;
        }

        /// <summary>
        /// Applies the skill buffs for the attacker's elemental count, then damages one target or
        /// several consecutive targets.
        /// </summary>
        private IEnumerator SpecialAttack(int getTargetCharacterID, int getNumberElemental, float getDamage, float getElemental)
        {
            int tmpIndex = 0;
            int tmpNumberTarget = 1;

            // SKILL
            if (parentCharacter.numberElemental > 0)
            {
                // HP
                if (parentCharacter.listSkills[parentCharacter.numberElemental].buffHP > 0)
                {
                    // A healing skill heals every member of the attacker's own team, the attacker
                    // included, by buffHP of their max HP.
                    for (int i = 0; i < parentCharacter.characterTeam.listCharacters.Count; i++)
                    {
                        parentCharacter.characterTeam.listCharacters[i].AddHP(parentCharacter.listSkills[parentCharacter.numberElemental].buffHP);
                    }
                }

                // NUMBER TARGET
                if (parentCharacter.listSkills[parentCharacter.numberElemental].numberTarget > 0)
                {
                    // A skill with numberTarget above 0 replaces the default of one target.
                    tmpNumberTarget = parentCharacter.listSkills[parentCharacter.numberElemental].numberTarget;
                }
            }

            Character tmpTargetCharacter;
            if (tmpNumberTarget == 1)
            {
                tmpTargetCharacter = parentCharacter.characterTeam.targetTeam.listCharacters[getTargetCharacterID];

                // Random.Range with int arguments excludes the upper bound, so one of effects 1 to
                // 5 is used.
                UnityEngine.Object.Instantiate(GameData.objData.listEffects[UnityEngine.Random.Range(1, 6)], tmpTargetCharacter.thisTransform.position, Quaternion.identity);
                // The popup value is computed before Hit, from the target's armor and the
                // attacker's element.
                ShowPointDebug(tmpTargetCharacter.thisTransform.position, tmpTargetCharacter.GetHPLoss(parentCharacter.GetDamage(), parentCharacter.elemental), 0);
                tmpTargetCharacter.Hit(parentCharacter.GetDamage(), parentCharacter.elemental);
            }
            else if (tmpNumberTarget >= 2 && tmpNumberTarget <= 5)
            {
                // Count is checked on every pass, because a hit can kill a target and remove it
                // from the list; the loop stops if the team is empty.
                for (int i = 0; i < tmpNumberTarget && parentCharacter.characterTeam.targetTeam.listCharacters.Count > 0; i++)
                {
                    tmpIndex = getTargetCharacterID + i;
                    // Targets wrap around the list. Example: 3 targets, index 2, 4 enemies gives
                    // indexes 2, 3 and 0.
                    tmpIndex = tmpIndex % parentCharacter.characterTeam.targetTeam.listCharacters.Count;
                    tmpTargetCharacter = parentCharacter.characterTeam.targetTeam.listCharacters[tmpIndex];

                    // Effect index is 6 or 7, since the upper bound is exclusive.
                    UnityEngine.Object.Instantiate(GameData.objData.listEffects[UnityEngine.Random.Range(6, 8)], tmpTargetCharacter.thisTransform.position, Quaternion.identity);
                    ShowPointDebug(tmpTargetCharacter.thisTransform.position, tmpTargetCharacter.GetHPLoss(parentCharacter.GetDamage(), parentCharacter.elemental), 0);
                    tmpTargetCharacter.Hit(parentCharacter.GetDamage(), parentCharacter.elemental);
                }
            }
            // Yielding once makes this an iterator, so LoopRunAttack can wait for it.
            yield return 0;
        }
    }

    /// <summary>
    /// One side in a fight: its members, the opposing team, the player's chosen target, a shared
    /// health pool and the heart elemental count.
    /// </summary>
    public class CharacterTeam
    {
        [HideInInspector]
        public int teamID;
        [HideInInspector]
        public CharacterTeam targetTeam;
        [HideInInspector]
        public Character targetCharacter;
        /// <summary>
        /// Marker object shown over the chosen target; it exists only while targetCharacter is set.
        /// </summary>
        private GameObject symbolTargetCharacter;
        public List<Character> listCharacters = new List<Character>();
        public Slider barHeath;
        /// <summary>
        /// Team-wide health pool, separate from the members' own hp and used only by Hit and
        /// ShowHP.
        /// </summary>
        private float maxHP = 10000;
        private float hp = 10000;

        private int numberElementalHeart;

        /// <summary>
        /// Toggles the chosen target: selecting a new character moves the marker, and selecting the
        /// current one again clears the choice.
        /// </summary>
        public void ChooseTargetCharacter(Character getCharacter)
        {
            if (targetCharacter == null)
            {
                targetCharacter = getCharacter;
                symbolTargetCharacter = UnityEngine.Object.Instantiate(GameData.objData.objTargetCharacter, getCharacter.thisTransform.position, Quaternion.identity) as GameObject;
            }
            else
            {
                UnityEngine.Object.Destroy(symbolTargetCharacter);
                if (targetCharacter != getCharacter)
                {
                    targetCharacter = getCharacter;
                    symbolTargetCharacter = UnityEngine.Object.Instantiate(GameData.objData.objTargetCharacter, getCharacter.thisTransform.position, Quaternion.identity) as GameObject;
                }
                else
                {
                    targetCharacter = null;
                }
            }
        }

        /// <summary>
        /// Heals each member by 10% of max HP for each heart token, then runs the members' attacks
        /// in order. Example: two hearts heal 20%.
        /// </summary>
        public void Attack()
        {
            if (numberElementalHeart > 0)
            {
                for (int i = 0; i < listCharacters.Count; i++)
                {
                    listCharacters[i].AddHP(0.1f * numberElementalHeart);
                }
            }
            GameData.gamePlay.StartCoroutine(LoopAttack());
        }

        /// <summary>
        /// Each member attacks in turn, 0.7 seconds apart; after a final second the turn passes to
        /// the other team.
        /// </summary>
        private IEnumerator LoopAttack()
        {
            for (int i = 0; i < listCharacters.Count; i++)
            {
                // A random target index is the default; Random.Range(0, 0) returns 0 when the
                // target team is empty.
                int tmpTargetCharacterID = UnityEngine.Random.Range(0, targetTeam.listCharacters.Count);

                // A chosen target overrides the random pick only while it is still in the target
                // team's list.
                if (targetCharacter != null)
                {
                    for (int j = 0; j < targetTeam.listCharacters.Count; j++)
                    {
                        if (targetCharacter == targetTeam.listCharacters[j])
                        {
                            tmpTargetCharacterID = j;
                        }
                    }
                }

                listCharacters[i].attack.Attack(tmpTargetCharacterID);
                yield return new WaitForSeconds(0.7f);
            }
            yield return new WaitForSeconds(1);
            GameData.gamePlay.gamePlayFight.ChangeActiveTeam();
        }

        public void AddCharacter(Character getCharacter)
        {
            listCharacters.Add(getCharacter);
        }

        /// <summary>
        /// Subtracts damage from the team pool and updates its bar; the element argument has no
        /// effect here.
        /// </summary>
        public void Hit(float getDamage, int getTypeElement)
        {
            Debug.Log("SHOW DAMAGE");
            hp += -getDamage;
            ShowHP();
        }

        public void ShowHP()
        {
            barHeath.value = hp / maxHP;
        }

        /// <summary>
        /// Resets all elemental counts so the next turn starts with no skills active.
        /// </summary>
        public void ClearElemental()
        {
            for (int i = 0; i < listCharacters.Count; i++)
            {
                listCharacters[i].numberElemental = 0;
            }
            numberElementalHeart = 0;
        }

        /// <summary>
        /// Each member whose element matches gains one token; type 6 also adds one heart, which
        /// heals the team on its next Attack.
        /// </summary>
        public void AddElemental(int getTypeElemental)
        {
            for (int i = 0; i < listCharacters.Count; i++)
            {
                if (listCharacters[i].elemental == getTypeElemental)
                {
                    listCharacters[i].numberElemental++;
                }
            }
            if (getTypeElemental == 6)
            {
                numberElementalHeart ++;
            }
        }
    }

    /// <summary>
    /// Photon relay for a Character: each public call becomes an RPC to all players, the sender
    /// included, and each handler calls the matching local method.
    /// </summary>
    public class CharacterNetwork : Photon.MonoBehaviour
    {
        public Character character;
        private Vector3 correctPlayerPos = Vector3.zero;

        void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
        {
        }

        public void Hit(float getDamage, int getTypeElement)
        {
            photonView.RPC("HitNetwork", PhotonTargets.All, getDamage, getTypeElement);
        }

        [RPC]
        public void HitNetwork(float getDamage, int getTypeElement)
        {
            character.HitNetwork(getDamage, getTypeElement);
        }

        public void Die()
        {
            photonView.RPC("DieNetwork", PhotonTargets.All);
        }

        [RPC]
        public void DieNetwork()
        {
            character.DieNetwork();
        }

        public void Attack(int getTargetCharacterID, int getNumberElemental, float getDamage, float getElemental)
        {
            photonView.RPC("AttackNetwork", PhotonTargets.All, getTargetCharacterID, getNumberElemental, getDamage, getElemental);
        }

        [RPC]
        public void AttackNetwork(int getTargetCharacterID, int getNumberElemental, float getDamage, float getElemental)
        {
            character.attack.AttackNetwork(getTargetCharacterID, getNumberElemental, getDamage, getElemental);
        }
    }

    /// <summary>
    /// Static data shared across the game: scene objects, design helpers, save data and the tables
    /// loaded from XML.
    /// </summary>
    public class GameData
    {
        public static ObjData objData;
        public static GamePlay gamePlay;
        public static GameDesign gameDesign = new GameDesign();
        public static SaveData saveData = new SaveData();

        public static List<XmlCharacter> characters = new List<XmlCharacter>();
        public static List<XmlSkill> skills = new List<XmlSkill>();
        public static List<XmlLevel> levels = new List<XmlLevel>();

        public static int levelDungeon;

        /// <summary>
        /// Runs only once per process thanks to BaseGameData.isInitGame; later calls from other
        /// scenes do nothing.
        /// </summary>
        public static void InitGame(string getNameGame, GameObject getGameObjectBaseData, GameObject getGameObjectData)
        {
            if (!BaseGameData.isInitGame)
            {
                BaseGameData.isInitGame = true;

                // INIT BASE DATA
                BaseGameData.InitGame(getNameGame, getGameObjectBaseData);
                // The data object must be created before LoadXml, which reads its text assets.
                GameObject tmpDataObj = UnityEngine.Object.Instantiate(getGameObjectData, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                objData = tmpDataObj.GetComponent<ObjData>();

                // Local XML is loaded first so the tables are filled even if the remote config
                // never arrives.
                LoadXml();
                LoadConfig();
                InitSaveData();
                LoadGame();
            }
        }

        /// <summary>
        /// Each text asset is parsed as a full container, but only its matching list is kept.
        /// </summary>
        public static void LoadXml()
        {
            characters = BaseGame.BaseXmlContainer.LoadFromText<XmlContainer>(objData.xmlCharacterTextAsset.text).characters;
            skills = BaseGame.BaseXmlContainer.LoadFromText<XmlContainer>(objData.xmlSkillTextAsset.text).skills;
            levels = BaseGame.BaseXmlContainer.LoadFromText<XmlContainer>(objData.xmlLevelTextAsset.text).levels;
        }

        public static void SaveGame()
        {
            BaseGameData.SaveGame();
        }

        public static void LoadGame()
        {
            BaseGameData.LoadGame();
        }

        public static void LoadConfig()
        {
            // The callback is set before the three requests, so every response goes through
            // LoadConfigFinish.
            BaseGameData.objData.saveGame.FinishLoadConfig = LoadConfigFinish;
            BaseGameData.objData.saveGame.LoadConfig("character");
            BaseGameData.objData.saveGame.LoadConfig("skill");
            BaseGameData.objData.saveGame.LoadConfig("level");
        }

        /// <summary>
        /// Each table is replaced only when the response has entries for it, so a reply that holds
        /// only characters leaves skills and levels as they were.
        /// </summary>
        public static void LoadConfigFinish(string getData)
        {
            XmlContainer tmpContainer = BaseGame.BaseXmlContainer.LoadFromText<XmlContainer>(getData);

            if (tmpContainer.characters.Count > 0)
            {
                characters = tmpContainer.characters;
            }

            if (tmpContainer.skills.Count > 0)
            {
                skills = tmpContainer.skills;
            }

            if (tmpContainer.levels.Count > 0)
            {
                levels = tmpContainer.levels;
            }
        }
        
        /// <summary>
        /// Creates a new team with five CharacterData entries built from fixed arguments; this runs
        /// before LoadGame.
        /// </summary>
        public static void InitSaveData()
        {
            saveData.teamData = new TeamData();
            saveData.teamData.listCharacterDatas = new List<CharacterData>();
            saveData.teamData.listCharacterDatas.Add(new CharacterData(1));
            saveData.teamData.listCharacterDatas.Add(new CharacterData(2));
            saveData.teamData.listCharacterDatas.Add(new CharacterData(5));
            saveData.teamData.listCharacterDatas.Add(new CharacterData(11));
            saveData.teamData.listCharacterDatas.Add(new CharacterData(12));
        }
    }

    /// <summary>
    /// One row of the character table; the attribute names are the names used in the XML, and
    /// SetupGameObject reads these fields.
    /// </summary>
    public class XmlCharacter
    {
        [XmlAttribute("ID")]
        public int ID;

        [XmlAttribute("Character")]
        public string character;

        /// <summary>
        /// Element type used for elemental matching in CharacterTeam.AddElemental and in damage
        /// calculation.
        /// </summary>
        [XmlAttribute("Type")]
        public int typeElemental;

        [XmlAttribute("HP")]
        public float hp;

        [XmlAttribute("Damage")]
        public float damage;

        [XmlAttribute("Armor")]
        public float armor;

        [XmlAttribute("LevelHP")]
        public float levelHP;

        [XmlAttribute("LevelDamage")]
        public float levelDamage;

        [XmlAttribute("LevelArmor")]
        public float levelArmor;

        /// <summary>
        /// A value of 2 makes the character run up to its target before striking; any other value
        /// attacks from where it stands.
        /// </summary>
        [XmlAttribute("RankAttack")]
        public float rankAttack;
    }
}
