/*
 * Shows a message dialog by cloning a menu prefab whose close, OK and cancel buttons destroy that
 * clone. SetupMenu must supply the prefab before cloning; the message goes into the clone's first
 * label, and non-cloning calls rewrite the latest clone's label.
 */
using UnityEngine;
using System;

namespace BaseGame
{
	public class BaseOnlineMenuCommon : MonoBehaviour
	{
		public BaseOnlineMenuCommonMessage menuMessage = new BaseOnlineMenuCommonMessage ();
	}

	[Serializable]
	public class BaseOnlineMenuCommonMessage
	{
		public void SetupMenu(GameObject getGameObject)
		{
			objMenu = getGameObject;
		}

		public void ShowMenuMessage (string getMessage, bool isClone)
		{
			if(isClone)
			{
				GameObject clone = (GameObject) GameObject.Instantiate(objMenu, Vector3.zero, Quaternion.identity);
				CreateMenu(clone);
			}
			
			if(txtMessage != null)
			{
				txtMessage.text = getMessage;
			}
		}

		void CreateMenu (GameObject getGameObject)
		{
			BaseMenuGameObject reference = getGameObject.GetComponent<BaseMenuGameObject> ();
			thisGameObject = getGameObject;
			buttons = reference.listButton;
			// The clone's BaseMenuGameObject must exist and list at least one label.
			txtMessage = reference.listLabel [0];
			for(int i = 0 ; i < buttons.Length ; i++) {
				// Copying the name keeps each listener tied to its own button.
				string tmpButtonName = buttons[i].name;
				// Resetting thisGameObject first makes CloseMenu destroy this clone even after
				// later clones replaced the field.
				buttons[i].GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => { thisGameObject = getGameObject; ClickButton(tmpButtonName); });
			}
		}
		
		void ClickButton (string button)
		{
			switch(button)
			{
			case "ButClose":
				CloseMenu ();
				break;
			case "ButOK":
				CloseMenu ();
				break;
			case "ButCancel":
				CloseMenu ();
				break;
			}
		}
		
		void CloseMenu ()
		{
			UnityEngine.Object.Destroy(thisGameObject);
		}
		
		#region Member names object
		public GameObject objMenu;
		GameObject thisGameObject;
		GameObject[] buttons;
		UnityEngine.UI.Text txtMessage;
		#endregion
	};
}
