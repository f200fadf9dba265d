/*
 * Static helpers shared by the games: slicing of integer arrays and lists, angle and time maths,
 * texture resizing and avatar string encoding. It also has wrappers that route instantiation and
 * online actions through Photon and the components held in BaseGameData.objData. Those wrappers
 * use objData without checking it, so BaseGameData.InitGame must run first.
 */
using System.Xml.Serialization;

using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using BaseGame;

namespace BaseGame
{
	public class BaseMathf
	{
		/// <summary>
		/// Returns degrees in (0, 360], measured from the negative x axis: (1, 0) gives 0 + 180 =
		/// 180, (0, 1) gives 270 and (-1, 0) gives 360.
		/// </summary>
		public static float GetAngleVector(Vector3 getVector)
		{
			return Mathf.Atan2(getVector.y, getVector.x) * 180 / Mathf.PI + 180;
		}

		/// <summary>
		/// Copies everything from getIndex to the end; an index past the length makes the array
		/// size negative, and the allocation throws.
		/// </summary>
		public static int[] Slice(int[] getArray, int getIndex)
		{
			int[] tmpArr = new int[getArray.Length - getIndex];
			for (int i = 0; i < tmpArr.Length; i++)
			{
				tmpArr[i] = getArray[i + getIndex];
			}
			return tmpArr;
		}
		
		/// <summary>
		/// Returns a copy without the getNumber elements that start at getIndex: for {5, 6, 7, 8,
		/// 9}, index 1 and number 2, the result is {5, 8, 9}.
		/// </summary>
		public static int[] Splice(int[] getArray, int getIndex, int getNumber)
		{
			int[] tmpArr = new int[getArray.Length - getNumber];
			for (int i = 0; i < tmpArr.Length; i++)
			{
				if (i < getIndex)
				{
					tmpArr[i] = getArray[i];
				}
				else if (i >= getIndex)
				{
					tmpArr[i] = getArray[i +  getNumber];
				}
			}
			return tmpArr;
		}
		
		/// <summary>
		/// List version of Slice; an index past the count skips the loop and returns an empty list
		/// instead of throwing.
		/// </summary>
		public static List<int> Slice(List<int> getArray, int getIndex)
		{
			List<int> tmpArr = new List<int>();
			for (int i = 0; i < getArray.Count - getIndex; i++)
			{
				tmpArr.Add(getArray[i + getIndex]);
			}
			return tmpArr;
		}
		
		public static List<int> Splice(List<int> getArray, int getIndex, int getNumber)
		{
			List<int> tmpArr = new List<int>();
			for (int i = 0; i < getArray.Count - getNumber; i++)
			{
				if (i < getIndex)
				{
					tmpArr.Add(getArray[i]);
				}
				else if (i >= getIndex)
				{
					tmpArr.Add(getArray[i +  getNumber]);
				}
			}
			return tmpArr;
		}
	}

	[System.Serializable]
	public class BaseCharacterAnimation
	{
		public virtual void ChangeState(int getState)
		{
		}
	}

	public class BaseUnity3D
	{
		public static GameObject Find(string getName)
		{
			return GameObject.Find(getName);
		}

		public static GameObject FindWithTag(string getName)
		{
			return GameObject.FindWithTag(getName);
		}

		/// <summary>
		/// Adds only a non-null item that is not already present, so the list never gains
		/// duplicates; a null list is ignored.
		/// </summary>
		public static void safeAdd<T>(List<T> getListObjects, T getObject)
		{
			if (getObject != null && getListObjects != null && getListObjects.Contains(getObject) == false)
			{
				getListObjects.Add(getObject);
			}
		}

		public static void safeRemove<T>(List<T> getListObjects, T getObject)
		{
			if (getObject != null && getListObjects != null && getListObjects.Contains(getObject) == true)
			{
				getListObjects.Remove(getObject);
			}
		}

		/// <summary>
		/// A string longer than getNumberReduce is cut to getNumberShow characters plus "...", so
		/// "abcdefghij" with 8 and 5 becomes "abcde...". getNumberShow must not exceed the length,
		/// or Substring throws.
		/// </summary>
		public static string ReduceString(string getString, int getNumberReduce, int getNumberShow)
		{
			if (getString.Length > getNumberReduce)
			{
				getString = getString.Substring(0, getNumberShow) + "...";
			}

			return getString;
		}

		/// <summary>
		/// Produces width%vheight%vbase64 of the PNG; base64 never contains '%', so splitting on
		/// the separator cannot cut into the image data.
		/// </summary>
		public static string AvatarToString(Texture2D getTextureUserAvatar)
		{
			byte[] bytes = getTextureUserAvatar.EncodeToPNG();
			string str_image = System.Convert.ToBase64String(bytes);
			
			str_image = getTextureUserAvatar.width + "%v" + getTextureUserAvatar.height + "%v" + str_image;

			return str_image;
		}

		public static Texture2D StringToAvatar(string getStringUserAvatar)
		{
			string[] sArray = getStringUserAvatar.Split(new string[]{"%v"}, StringSplitOptions.RemoveEmptyEntries);
			int w = int.Parse(sArray[0]);
			int h = int.Parse(sArray[1]);
			byte[] bytes = System.Convert.FromBase64String(sArray[2]);
			
			// The texture starts at the size stored under the avatarW and avatarH keys, and
			// LoadImage then fills it from the PNG bytes.
			Texture2D tmpTexture = new Texture2D(PlayerPrefs.GetInt("avatarW"), PlayerPrefs.GetInt("avatarH"));
			tmpTexture.LoadImage(bytes);
			
			return tmpTexture;
		}

		public static Texture2D ResizeTexture(Texture2D tex, int width, int height, int algo)
		{
			Texture2D output = new Texture2D(width, height);
			// Pixels are read from an instantiated copy of the source. Only algo 1 is handled; any
			// other value logs and returns the new texture unfilled.
			Texture2D outputNew = (Texture2D) UnityEngine.Object.Instantiate(tex, Vector3.zero, Quaternion.identity);
			
			float x_ratio, y_ratio, x_diff, y_diff;
			int x2, y2, x_Floor, y_Floor;
			int subAlgo = algo;
			float blue, red, green;
			float top, bottom;
			
			Color c1, c2, c3, c4;
			switch (subAlgo)
			{
			case 1:
				c1 = new Color();
				c2 = new Color();
				c3 = new Color();
				c4 = new Color();
				
				x_ratio = ((float) outputNew.width) / width;
				y_ratio = (outputNew.height) / (float)height;
				
				for (int x = 0; x < width; x++)
				{
					for (int y = 0; y < height; y++)
					{
						x_Floor = (int)Mathf.Floor(x*x_ratio);
						y_Floor = (int)Mathf.Floor(y*y_ratio);
						x2 = x_Floor + 1;
						if (x2 >= outputNew.width)
						{
							x2=x_Floor;
						}
						y2 = y_Floor + 1;
						if (y2 >= outputNew.height)
						{
							y2=y_Floor;
						}
						
						// Bilinear weights: shrinking width 3 to 2 gives x_ratio 1.5, so x = 1
						// mixes columns 1 and 2 half and half. x2 and y2 are held at the last
						// column or row.
						x_diff = (x * x_ratio) - x_Floor;
						y_diff = (y * y_ratio) - y_Floor;
						float red1 = 1-x_diff;
						float red2 = 1-y_diff;
						
						
						c1 = outputNew.GetPixel(x_Floor, y_Floor);
						c2 = outputNew.GetPixel(x2, y_Floor);
						c3 = outputNew.GetPixel(x_Floor, y2);
						c4 = outputNew.GetPixel(x2, y2);
						
						top = red1 * c1.b + x_diff * c2.b;
						bottom = red1 * c3.b + x_diff * c4.b;
						blue = red2 * top + y_diff * bottom;
						top = red1 * c1.g + x_diff * c2.g;
						bottom = red1 * c3.g + x_diff * c4.g;
						green = red2 * top + y_diff * bottom;
						top = red1 * c1.r + x_diff * c2.r;
						bottom = red1 * c3.r + x_diff * c4.r;
						red = red2 * top + y_diff * bottom;
						// Alpha is not carried over; new Color(r, g, b) makes each output pixel
						// opaque.
						output.SetPixel(x, y, new Color(red, green, blue));
					}
				}
				output.Apply();
				break;
				
			default:
				Debug.Log("not implemented");
				break;
				
			}
			return output;
		}

		public static GameObject InstantiateOnline(GameObject getGameObject, Vector3 getPosition, Quaternion getRotation)
		{
			GameObject tmpGameObject;
			if (BaseGameData.isPlayingOnline == true)
			{
				// Photon creates the object from the prefab's name, so that name must match a
				// prefab Photon can load; group 0 is used.
				tmpGameObject = PhotonNetwork.Instantiate(getGameObject.transform.name, getPosition, getRotation, 0);
			}
			else
			{
				tmpGameObject = UnityEngine.Object.Instantiate(getGameObject, getPosition, getRotation) as GameObject;
			}

			return tmpGameObject;
		}

		public static void ActionQuickPlay(int getIndexRoom)
		{
			// Checks the server connection first, then whether this build supports online play,
			// and only then leaves any current room before quick play.
			if (BaseGameData.objData.login.IsConnectServer() == true)
			{
				if (BaseGameData.objData.login.isSupportOnline)
				{
					BaseUnity3D.ResetMultiplayer();
					BaseGameData.objData.onlineMenuRoom.ActionQuickPlay(getIndexRoom);
				}
				else
				{
					BaseGameData.objData.menuCommon.menuMessage.ShowMenuMessage("Upgrade to new version to play online...", true);
				}
			}
			else
			{
				BaseGameData.objData.menuCommon.menuMessage.ShowMenuMessage("Disconnect to Server...", true);
			}
		}

		public static void ResetMultiplayer()
		{
			// Leaves the room only while joining, joined or connected to the game server; the
			// friend and room menus are refreshed in every case.
			if (PhotonNetwork.connectionStateDetailed == PeerState.Joining || PhotonNetwork.connectionStateDetailed == PeerState.Joined
			    || PhotonNetwork.connectionStateDetailed == PeerState.ConnectedToGameserver)
			{
				PhotonNetwork.LeaveRoom();
			}
			
			BaseGameData.objData.friend.RefreshGame();
			BaseGameData.objData.onlineMenuRoom.RefreshGame();
		}

		public static void ResetGamePlay()
		{
			BaseGameData.objData.googleMobileAds.HideBanner();
			BaseGameData.objData.googleMobileAds.RequestBannerInterstitial();
		}

		public static void UpdateOnline(UnityEngine.UI.Text getLabelNetworkStatus)
		{
			BaseGameData.objData.onlineMenuRoom.UpdateGame();
			BaseGameData.objData.onlineMenuRoom.UpdateNetworkStatus(getLabelNetworkStatus);
			BaseGameData.objData.friend.UpdateNumberFriendRequest();
			BaseGameData.objData.login.UpdateOnlineStatus();
		}

		public static GameObject LoadLogo(GameObject getLogo)
		{
			return UnityEngine.Object.Instantiate(getLogo, Vector3.zero, Quaternion.identity) as GameObject;
		}

		public static int GetTime()
		{
			int time = 0;
			
			System.DateTime DtNow = System.DateTime.Now;
			// Packs local time into seconds, counting each year as 12 months and each month as 30
			// days.
			time = ((((DtNow.Year * 12 + DtNow.Month) * 30 + DtNow.Day) *24 + DtNow.Hour) * 60 + DtNow.Minute) * 60 + DtNow.Second;
			
			return time;
		}

		public static IEnumerator Move(Transform getTransform, Vector3 getOrgin, Vector3 getDestination, float getTime)
		{
			getTransform.position = getOrgin;
			
			// The factor 2 makes the move take about half of getTime: moving from 0 to 10 on x
			// over 2 seconds runs at 10 units per second and arrives after about 1 second.
			Vector3 tmpSpeed = 2 * (getDestination - getOrgin)/ getTime;
			while ((getTransform.position - getDestination).sqrMagnitude > 0.1f)
			{
				getTransform.position = getTransform.position + tmpSpeed * Time.deltaTime;
				yield return 0;
			}
			
			getTransform.position = getDestination;
		}
	}
}
