/*
 * Holds static values shared across the level, plus small helper types. KingdomSV.StartGame clears
 * the waiting tower and the exit flag and builds the layer masks from layer names. It must run
 * before those masks are used. SV, Define, Shield and UpgOptions only hold data. AudioManager
 * plays a clip as a one-off sound object.
 */
using System;
using UnityEngine;

namespace KingdomRush
{
	/// <summary>
	/// Shared values: the tower waiting for a grid, the raycast masks and the exit flag.
	/// </summary>
	[Serializable]
	public class KingdomSV
	{
		public static GameObject selection;
		public static int gridMask;
		public static int towerMask;
		public static int enemyMask;
		public static int worldMask;
		public static int enemyLayer;
		public static bool showExit;

		public void StartGame()
		{
			selection = null;
			showExit = false;
			gridMask = LayerMask.GetMask("Grid");
			towerMask = LayerMask.GetMask("Player1");
			enemyLayer = LayerMask.NameToLayer("Player2");
			// The mask is made by shifting the layer index, e.g. layer 9 gives 512, a single-bit
			// mask for that layer.
			enemyMask = 1 << enemyLayer;
			worldMask = LayerMask.GetMask("Default");
		}
	}

	public class SV
	{
		public static bool control;
		/// <summary>
		/// This is set by a static initialiser when SV is first used, not by KingdomSV.StartGame.
		/// </summary>
		public static int worldMask = LayerMask.GetMask("Default");
	}

	public class Define
	{
		public enum AI { Idle, Move, Attack }
	}

	[Serializable]
	public class Shield
	{
		public enum RegenTypes { Flat, Percentage }

		public bool enabled;
		public UnityEngine.UI.Slider bar;
		public float value;
		public float maxValue;
		public float regenValue;
		public float delay;
		public float interval = 1;
		public RegenTypes regenType;
	}

	[Serializable]
	public class UpgOptions
	{
		public int typeTower;
		public float[] cost;
		public float[] sell;
	}

	public class AudioManager
	{
		public static void Play(AudioClip clip, Vector3 position)
		{
			Play(clip, position, 1f);
		}

		public static void Play(AudioClip clip, Vector3 position, float pitch)
		{
			if (clip == null)
			{
				return;
			}
			// Each call makes its own object with an AudioSource and destroys it after the clip's
			// length in seconds, so overlapping sounds don't cut each other off.
			GameObject tmpObject = new GameObject("Audio " + clip.name);
			tmpObject.transform.position = position;
			AudioSource tmpSource = tmpObject.AddComponent<AudioSource>();
			tmpSource.clip = clip;
			tmpSource.pitch = pitch;
			tmpSource.Play();
			GameObject.Destroy(tmpObject, clip.length);
		}
	}
}
