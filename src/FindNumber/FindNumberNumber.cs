/*
 * A clickable number tile for the find-number game. It shows its number at a set rotation, pulses
 * when clicked and, once checked, shows a marker in the team's material and reports to the
 * find-number gameplay. Online, setup and checking are sent as buffered Photon RPCs so all
 * clients, late joiners included, apply them. Offline, the handlers run directly.
 */
using BaseGame;
using UnityEngine;
using System.Collections;

namespace FindNumber
{
	public class FindNumberNumber : MonoBehaviour
	{
		public Transform 	thisTransform;
		public TextMesh 	txtNumber;
		[HideInInspector]
		public int 			number;

		public Transform 	imgObj;

		[HideInInspector]
		public bool 		isCheckedNumber; 
		private bool 		isActionClickNumber; 

		public GameObject	gameObjectCheck;
		public Renderer 	renderCheck;

		public Material[]	mats;

		public PhotonView	photonView;


		public void CreateNumber(int getNumber, float getAngle)
		{
			isCheckedNumber = false;
			isActionClickNumber = false;

			number = getNumber;
			txtNumber.text = number + string.Empty;
			imgObj.localEulerAngles = new Vector3 (0, 0, getAngle);
		}

		public void CheckNumber(int getTeamID)
		{
			if (BaseGameData.isPlayingOnline) {
				// AllBuffered runs the handler on every client, the sender included.
				photonView.RPC("CheckNumberNetwork", PhotonTargets.AllBuffered, getTeamID);
			} else {
				CheckNumberNetwork(getTeamID);
			}
		}

		public void ClickNumber()
		{
			// The guard stops a second pulse from saving the enlarged scale as the one to restore.
			if (!isActionClickNumber) {
				StartCoroutine (ActionClickNumber ());
			}
		}

		private IEnumerator ActionClickNumber()
		{
			isActionClickNumber = true;
			Vector3 tmpOrgin = imgObj.localScale;
			// Grows to 1.5 times the saved scale for 0.2 seconds, then restores it.
			imgObj.localScale = tmpOrgin * 1.5f;
			yield return new WaitForSeconds(0.2f);
			imgObj.localScale = tmpOrgin;
			isActionClickNumber = false;
		}

		public void SetupGameOnline(int getNumber, float getAngle)
		{
			photonView.RPC("SetupGameOnlineNetwork", PhotonTargets.AllBuffered, getNumber, getAngle);
		}

		[RPC]
		private void SetupGameOnlineNetwork(int getNumber, float getAngle)
		{
			CreateNumber (getNumber, getAngle);
		}

		[RPC]
		public void CheckNumberNetwork(int getTeamID)
		{
			isCheckedNumber = true;

			gameObjectCheck.SetActive (true);
			// mats is indexed by team ID, so it needs an entry for each team ID passed in.
			renderCheck.sharedMaterial = mats [getTeamID];

			// Reports which number was taken and by which team. The gameplay decides what follows.
			FindNumberGameData.gamePlay.UpdateCheckedNumberOnline (number, getTeamID);
		}
	}
}
