/*
 * Plays the attached audio source when SoundEvent is called, if one exists.
 */
using UnityEngine;

public class SoundListener : MonoBehaviour {
	public void SoundEvent()
	{
		if(null != audio)
			audio.Play();
	}
}
