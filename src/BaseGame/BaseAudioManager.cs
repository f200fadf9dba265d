/*
 * Plays a clip once on a new temporary object, muted when the sound setting is off, and destroys
 * that object after the clip's length.
 */
using UnityEngine;

namespace BaseGame
{
	public class BaseAudioManager : MonoBehaviour
	{
		public static GameObject PlayAudioClip(AudioClip clip, float volume = 1.00f)
		{
			GameObject soundObj = new GameObject("Audio");
			AudioSource audioSource = soundObj.AddComponent<AudioSource>();
			AudioRolloffMode audioRolloff = new AudioRolloffMode();
			audioSource.rolloffMode = audioRolloff;
			audioSource.clip = clip;
			audioSource.volume = (BaseGameData.modeSound == true) ? volume : 0;
			audioSource.Play();
			Destroy(soundObj, clip.length);
			return soundObj;
		}
	}
}
