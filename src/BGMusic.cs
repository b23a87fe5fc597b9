/*
 * Plays one of three background clips on the attached audio source, cycling by level index: 0 and
 * 3 pick clip 01, 1 and 4 pick clip 03, 2 and 5 pick clip 02.
 */
using UnityEngine;

public class BGMusic : MonoBehaviour {
	public AudioClip bgMusic01;
	public AudioClip bgMusic02;
	public AudioClip bgMusic03;
	
	// Use this for initialization
	void Start () {
		int levelIndex = GameCtrl.self.level.levelIndex;
		
		if(levelIndex % 3 == 0)
		{
			PlayAudio(bgMusic01);
		}
		else if((levelIndex+1) % 3 == 0)
		{
			PlayAudio(bgMusic02);
		}
		else
		{
			PlayAudio(bgMusic03);
		}
	}
	
	void PlayAudio(AudioClip clip)
	{
		audio.clip = clip;
		audio.Play();
	}
}
