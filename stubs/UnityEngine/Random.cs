// Stand-in for the Unity engine's Random (UnityEngine), for running the game's scripts without Unity.
namespace UnityEngine {
    public static class Random {
        static int mSeed = System.Environment.TickCount;
        static System.Random rng = new System.Random(mSeed);

        public static int seed {
            get { return mSeed; }
            set {
                mSeed = value;
                rng = new System.Random(value);
            }
        }

        // min inclusive, max exclusive; min when the range is empty.
        public static int Range(int min, int max) {
            return max > min ? rng.Next(min, max) : min;
        }
    }
}
