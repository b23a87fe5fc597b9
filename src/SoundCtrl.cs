using UnityEngine;

/// <summary>
/// Plays one-off menu sounds through the AudioSource on its object.
/// </summary>
public class SoundCtrl : MonoBehaviour {
    public static SoundCtrl self;

    void Awake() {
        self = this;
    }

    public void PlayAudio(AudioClip clip) {
        audio.clip = clip;
        audio.Play();
    }
}
