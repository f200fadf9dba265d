/*
 * Awake hooks up three menu buttons: battle loads KingdomRushLevel, castle loads
 * KingdomMenuCastleGame, and the online button's handler has an empty body.
 */
using UnityEngine;
using UnityEngine.UI;

namespace KingdomRush{
public class MenuManager : MonoBehaviour {

	public GameObject battleButton;
	public GameObject castleButton;
	public GameObject onlineButton;
	// Use this for initialization
	void Awake() 
	{
		// Button names are copied into locals at Awake, so each listener passes the name its
		// button had at that moment.
		var tmpButtonName1 = battleButton.name;
		battleButton.GetComponent<Button>().onClick.AddListener(()=>BattleButtonClick(tmpButtonName1));
		var tmpButtonName2 = castleButton.name;
		castleButton.GetComponent<Button>().onClick.AddListener(()=>CastleButtonClick(tmpButtonName2));
		var tmpButtonName3 = onlineButton.name;
		onlineButton.GetComponent<Button>().onClick.AddListener(()=>OnlineButtonClick(tmpButtonName3));
	}

	// Update is called once per frame
	void Update () 
	{
	
	}
	
	private void BattleButtonClick(string button)
	{
		Application.LoadLevel("KingdomRushLevel");
	}
	private void CastleButtonClick(string button)
	{
		Application.LoadLevel("KingdomMenuCastleGame");
	}
		private void OnlineButtonClick(string button)
	{
		
	}
}
}
