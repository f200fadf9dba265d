/*
 * A clickable number tile for the dragon-fight board. It shows its number at a random rotation,
 * pulses when clicked and, once checked, turns on a marker colored by team. Online, setup and
 * checking go through buffered Photon RPCs, so every client applies them, including players who
 * join later. Offline, the same handlers run directly.
 */
using BaseGame;
using FindNumber;
using UnityEngine;
using System.Collections;

namespace DragonfightFindNumber
{
	public class FindNumberDragonFightNumber : MonoBehaviour
	{
		public Transform 	thisTransform;
		public UnityEngine.UI.Text txtNumber;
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
				// AllBuffered runs the handler on every client, the sender included, so each
				// client advances its own counter once.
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
			// mats is indexed by team ID, so it needs entries at 1 and 2 for the online teams.
			renderCheck.sharedMaterial = mats [getTeamID];
			
			// This increment is what lets the next number in the sequence be accepted.
			FindNumberDragonFightGameData.gamePlay.currentCheckeNumber ++;
		}
	}
}
