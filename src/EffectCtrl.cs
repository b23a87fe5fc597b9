using UnityEngine;

/// <summary>
/// Parent of the hit effects, made on first use in the running scene.
/// </summary>
public static class EffectCtrl {

    static Transform mSelf;

    public static Transform self {
        get {
            // A parent left from an earlier scene reads as null once destroyed, so a new one is made.
            if (mSelf == null) {
                mSelf = new GameObject("EffectCtrl").transform;
            }
            return mSelf;
        }
    }
}
