/*
 * Routes UI button clicks and left mouse clicks into the fishing game. StartGame registers
 * listeners keyed by each button's GameObject name. UpdateGame turns a click that hits the GUI
 * layer into a claw action or a cannon shot, depending on FishJoyGameData.gamePlay.state: 1 for
 * the claw and 2 for the cannon, as set by the ButCannon toggle. Special-shot items keep
 * fractional stock in items[].number, which AddGold raises from collected gold and UseItem lowers
 * by one, and UpdateItemNumber redraws the counter and gauge after each change. Buttons do nothing
 * until StartGame has run.
 */
using UnityEngine;

using UnityEngine.UI;

using BaseGame;

namespace FishJoy{
public class FishJoyInputManager : MonoBehaviour  {

	public Camera raycastCam;
	
	public GameObject[] buttons;
	
	public GameObject[] menus;
	
	private Vector3 orginPoint = new Vector3 (Screen.width / 2, Screen.height / 2, 0);
	
	private Vector2 screenTouch;
	
	private Vector3 positionTouch;
	
	private Ray ray;
	
	private RaycastHit gridHit;

	public ItemSkillNumber[] items;
	
	public Text textCoin;
	
	public GameObject rodGun;
	public FishJoyPlayer fishPlayer;
    public FishJoyMinerRod minerRod;
    private bool isMobilePlatform;
	/*init game*/
	public void StartGame ()
	{
		int buttonSize = buttons.Length;
		for (int i = 0; i < buttonSize; i++) {
			string tmpButtonName = buttons [i].name;
			// Each closure keeps its own copy of the name declared inside the loop, so every
			// listener reports its own button rather than the last one.
			buttons [i].GetComponent<Button> ().onClick.AddListener (() => OnClick (tmpButtonName));
		}
		int itemSize = items.Length;
		// Item button names double as indices: OnClickItem parses the name with int.Parse, so the
		// button of items[2] must be named "2", and a non-numeric name throws on click.
		for (int i = 0; i < itemSize; i++) {
			string tmpButtonName = items [i].button.name;
			items [i].button.GetComponent<Button> ().onClick.AddListener (() => OnClickItem (tmpButtonName));
		}
		UpdateItemNumber ();
	}
	
	/*click item*/
	private void OnClickItem (string button)
	{
		int index = int.Parse (button);
        Debug.Log("shoot : " + FishJoyGameData.specials[items[index].idData].shoot);
		// Only shoot values 8 to 11 change the cannon, and any other value leaves typeShoot as it
		// was. fishPlayer.power is not set here; Fire reads power back from cannon.power.
		switch (FishJoyGameData.specials[items[index].idData].shoot) {
			case 8:
				fishPlayer.typeShoot = 8;
				fishPlayer.cannon.SetPower (fishPlayer.typeShoot);
				break;
			case 9:
				fishPlayer.typeShoot = 9;
				fishPlayer.cannon.SetPower (fishPlayer.typeShoot);
				break;
			case 10:
				fishPlayer.typeShoot =10;
				fishPlayer.cannon.SetPower (fishPlayer.typeShoot);
				break;
			case 11:
				fishPlayer.typeShoot = 11;
				fishPlayer.cannon.SetPower (fishPlayer.typeShoot);
				break;
		}
	}
	
	/*click button*/
	private void OnClick (string button)
	{
		switch (button) {
		case "ButCannon":
            // The cannon/claw toggle is ignored while the claw is out (minerRod.state 1), so the
            // mode cannot switch mid-grab.
            if (minerRod.state == 0)
            {
                rodGun.SetActive(!rodGun.activeSelf);
                if (rodGun.activeSelf)
                {
                    FishJoyGameData.gamePlay.state = 1;
                }
                else
                {
                    FishJoyGameData.gamePlay.state = 2;
                }
            }
			break;
		case "ButMinus":
			fishPlayer.typeShoot -= 1;
			if (fishPlayer.typeShoot < 1) {
				fishPlayer.typeShoot = 1;
			}
			fishPlayer.power = fishPlayer.typeShoot;
			fishPlayer.cannon.SetPower (fishPlayer.typeShoot);
			break;
		case "ButPlus":
			fishPlayer.typeShoot++;
			// Normal levels stop at 7, so ButPlus from a special type such as 10 falls back to 7.
			if (fishPlayer.typeShoot > 7) {
				fishPlayer.typeShoot = 7;
			}
			fishPlayer.power = fishPlayer.typeShoot;
			fishPlayer.cannon.SetPower (fishPlayer.typeShoot);
			break;
		case "ButClose":
			// menus[0] and menus[1] are the two panels opened through ActiveMenu by these indices,
			// and closing either restarts the gold level.
			menus [0].SetActive (false);
			FishJoyGameData.gamePlay.StartLevelGold ();
			break;
		case "ButPlayAgain":
			menus [1].SetActive (false);
			FishJoyGameData.gamePlay.StartLevelGold ();
			break;
		default:
			break;
		}
	}
	
	/*update game*/
	public void UpdateGame ()
	{
		UpdateControl ();
	}
	
	/*update controll input*/
	private void UpdateControl ()
	{
        if (isMobilePlatform)
        {
			if (Input.touchCount > 0) {
				if (Input.GetTouch (0).phase == TouchPhase.Began) {
				}
			}
        }
        else
        {
            // Only a fresh press of the left button counts, and only when RaycastGround hits the
            // GUI layer. A miss returns the x = -1000 marker and is ignored.
            if (Input.GetKeyDown("mouse 0"))
            {
               Vector2 positionTouch= RaycastGround();
               if (positionTouch.x != -1000)
               {
				   if(FishJoyGameData.gamePlay.state == 1){
						// In claw mode the first click launches the idle claw, and a click while
						// it is out asks for a bomb; ShootBomb decides whether one is actually
						// used.
						if (minerRod.state == 0)
						{
							minerRod.ShootRod();
						}else if (minerRod.state == 1)
						{
							minerRod.ShootBomb();
						}
				   }else if(FishJoyGameData.gamePlay.state == 2){
						// Special types need stock. The first item whose shoot matches typeShoot
						// decides: with less than one whole item (e.g. number 0.8) nothing fires
						// and the search stops. Otherwise one item is spent before the shot.
						if (fishPlayer.typeShoot >= 8 )
						{
							for (int i = 0; i < items.Length; i++)
							{
								if (FishJoyGameData.specials[items[i].idData].shoot == fishPlayer.typeShoot)
								{
									if (items[i].number >= 1)
									{
										UseItem(i);
										fishPlayer.Fire(new Vector3(positionTouch.x, positionTouch.y, 0));
									}
									break;
								}
							}
						}else
						{
							fishPlayer.Fire(new Vector3(positionTouch.x, positionTouch.y, 0));
						}
				   }
               }
            }
        }
    }
	
	/*get on mouse input*/
	Vector2 getMouseInput ()
	{
		// Maps the mouse from pixels around the screen centre to world units. With Screen.height
		// 1080 and FishJoyGameData.height 10, a pointer at the top edge gives y = (1080 − 540) × 2
		// × 10 / 1080 = 10.
		screenTouch =(Vector2)(Input.mousePosition - orginPoint) * 2 * FishJoyGameData.height / Screen.height;
		positionTouch.x = screenTouch.x;
		positionTouch.y = screenTouch.y;
		positionTouch.z = 0f;
		return positionTouch;
	}
	
	/*raycast gest touch on screen*/
	private Vector2 RaycastGround ()
	{
		ray = raycastCam.ScreenPointToRay (Input.mousePosition);
		// Casts from raycastCam up to 300 units against BaseGameData.guiMask only, and the hit
		// point's x and y become the world target.
		if (Physics.Raycast (ray, out gridHit, 300, BaseGameData.guiMask)) {
			return new Vector2 (gridHit.point.x, gridHit.point.y);
		}
		return new Vector2 (-1000, 0);
	}

	public void ActiveMenu(int getMenu)
	{
		menus[getMenu].SetActive(true);
	}
	//--up date coin
	public void SendEventUpdateCoin(int getCoin)
	{
		textCoin.text = getCoin + string.Empty;
	}
	
	private void UpdateItemNumber ()
	{
		int itemSize = items.Length;
		for (int i = 0; i < itemSize; i++) {
			// number is fractional: the text shows its whole part and the gauge fills with 1 minus
			// the fraction, so 2.3 shows "2" with fillAmount 0.7.
			items [i].txtNumber.text = (int)items [i].number + string.Empty;
			items [i].guiState.fillAmount = 1 - items [i].number + (int)items [i].number;
		}
	}
	
	public void UseItem (int getIndexItem)
	{
		items [getIndexItem].number -= 1;
		UpdateItemNumber ();
	}
	
	public void AddGold (int getGold)
	{
		for (int i = 0; i < items.Length; i++) {
			// Each item gains gold × levelGold ÷ its special's price, computed in float because of
			// the 1f factor. For example, 50 gold at levelGold 2 toward a price of 200 adds 0.5.
			items [i].number += 1f * getGold * FishJoyGameData.gamePlay.levelGold / FishJoyGameData.specials [items [i].idData].price;
		}
		UpdateItemNumber ();
	}
	
	public UnityEngine.UI.Text txtGoldTarget;
	public UnityEngine.UI.Text txtGoldCollect;
	public UnityEngine.UI.Text txtGoldTime;
}
}
