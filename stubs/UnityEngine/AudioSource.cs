// Stand-in for the Unity engine's AudioSource (UnityEngine), for running the game's scripts without Unity.
// No sound; it plays for the clip's length of real time.
namespace UnityEngine {
    public class AudioSource : Behaviour {
        public AudioClip clip;
        public bool loop;
        bool playing;
        double endTime;

        public bool isPlaying {
            get { return playing && (loop || Time.real < endTime); }
        }

        public void Play() {
            playing = clip != null;
            if (playing) endTime = Time.real + clip.length;
        }
    }
}
