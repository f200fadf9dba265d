/*
 * Shows a card-payment menu built from a prefab and runs the purchase. ShowMenu instantiates the
 * prefab and takes its labels by index, and button clicks are routed by button name. Purchase
 * starts varInAppPurchase, waits a fixed time, then moves any credited amount into
 * BaseGameData.money and saves. isPurchasing keeps the menu from closing, or from starting a
 * second purchase, while one is running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace BaseGame{
public class BaseOnlineMenuInAppPurchase:MonoBehaviour{
	//*properties
	public GameObject gameObjectMenu;
	
	public BaseInAppPurchase varInAppPurchase;
	
	private GameObject thisMenu;
	
	private GameObject[] buttons;
	private Text masothecao;
	private Text serialthecao;
	private Text nhamang;
	private Text status;
	
	private BaseOnlineMenuShop varMenuShop;
	
	private bool isPurchasing=false;
	//*method
	public void ShowMenu(BaseOnlineMenuShop getMenuShop){
		if(thisMenu!=null){
			GameObject.Destroy(thisMenu);
		}
		thisMenu=Instantiate(gameObjectMenu,Vector3.zero,Quaternion.identity) as GameObject;
		BaseMenuGameObject tmpMenuGameObject=thisMenu.GetComponent<BaseMenuGameObject>();
		
		buttons=tmpMenuGameObject.listButton;
		// Label order in the prefab is fixed: 0 is the card code, 1 the serial, 2 the vendor and 3
		// the status.
		masothecao=tmpMenuGameObject.listLabel[0];
		serialthecao=tmpMenuGameObject.listLabel[1];
		nhamang=tmpMenuGameObject.listLabel[2];
		status=tmpMenuGameObject.listLabel[3];
		
		varMenuShop=getMenuShop;
		
		for(int i=0;i<buttons.Length;i++){
			// Copied into a local inside each iteration so each listener keeps its own button's
			// name.
			string tmpButtonName=buttons[i].name;
			buttons[i].GetComponent<Button>().onClick.AddListener(()=>{ClickButton(tmpButtonName);});
		}
	}
	private void ClickButton(string button){
		Debug.Log(button);
		switch(button){
		case "ButClose":
			if(!isPurchasing){
				CloseMenu();
			}
			break;
		case "ButGui":
			if(!isPurchasing){
				StartCoroutine(Purchase(masothecao.text,serialthecao.text,nhamang.text));
			}
			break;
			
		case "ButSMS":
			PurchaseSMS();
			break;
		}
	}
	
	private void CloseMenu(){
		GameObject.Destroy(thisMenu);
	}
	//*private
	
	string mobile="0900000123";
	//private
	void PurchaseSMS(){
		
		Application.OpenURL("sms:"+mobile);
	}
	
	private IEnumerator Purchase(string getMaSoTheCao,string getSerialTheCao,string getVendor){
		
		isPurchasing=true;
		
		status.text="dang thuc hien giao dich";
		
		varInAppPurchase.ResetMoney();
		varInAppPurchase.Purchase(getMaSoTheCao,getSerialTheCao,getVendor);
		// The amount is read once, after this fixed ten-second wait, so anything credited later is
		// not seen by this call.
		yield return new WaitForSeconds(10.0f);
		
		float tmpMoney=varInAppPurchase.GetMoney();
		if(tmpMoney>0){
			varInAppPurchase.ResetMoney();
			BaseGameData.money+=(int)Mathf.Round(tmpMoney);
			BaseGameData.SaveGame();
			
			status.text="thuc hien giao dich thanh cong";
		}
		else{
			varInAppPurchase.ResetMoney();
			
			BaseGameData.SaveGame();
			status.text="thuc hien giao dich khong thanh cong";
		}
		yield return new WaitForSeconds(2.0f);
		if(varMenuShop!=null){
			varMenuShop.UpdateItem(string.Empty);
		}
		isPurchasing=false;
		
		// The menu is only hidden here; the next ShowMenu destroys it before building a new one.
		thisMenu.SetActive(false);
	}
}
}
