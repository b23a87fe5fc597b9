// Stand-in for the Unity engine's Animation (UnityEngine), for running the game's scripts without Unity.
// Plays placeholder clips by the clock only.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
    public class Animation : Behaviour, IEnumerable {
        List<AnimationState> states = new List<AnimationState>();

        public AnimationState this[string name] {
            get {
                foreach (AnimationState s in states)
                    if (s.name == name) return s;
                return null;
            }
        }

        public void AddClip(AnimationClip clip, string newName) {
            AnimationState s = this[newName];
            if (s == null) {
                s = new AnimationState();
                states.Add(s);
            }
            s.name = newName;
            s.clip = clip;
        }

        // Stops the others on its layer; a clip already playing is not rewound.
        public bool Play(string animation) {
            AnimationState s = this[animation];
            if (s == null) return false;
            foreach (AnimationState o in states)
                if (o != s && o.layer == s.layer) {
                    o.enabled = false;
                    o.time = 0;
                }
            if (!s.enabled) {
                s.enabled = true;
                s.time = 0;
            }
            return true;
        }

        // No blending: the same as Play.
        public void CrossFade(string animation, float fadeLength) {
            Play(animation);
        }

        public void Stop(string name) {
            AnimationState s = this[name];
            if (s == null) return;
            s.enabled = false;
            s.time = 0;
        }

        public IEnumerator GetEnumerator() {
            return states.ToArray().GetEnumerator();
        }

        internal void Advance(float dt) {
            foreach (AnimationState s in states) {
                if (!s.enabled) continue;
                s.time += dt * s.speed;
                if (s.time < s.length) continue;
                // Only Loop wraps here; every other wrap mode, PingPong and ClampForever included,
                // disables and rewinds the state at its end, whereas Unity plays PingPong back and
                // forth and holds the last frame for ClampForever.
                if (s.wrapMode == WrapMode.Loop) {
                    if (s.length > 0) s.time %= s.length;
                } else {
                    s.enabled = false;
                    s.time = 0;
                }
            }
        }
    }
}
