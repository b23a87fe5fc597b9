using UnityEngine;

/// <summary>
/// Parent of the projectiles in flight, made on first use in the running scene.
/// </summary>
public static class ProjectileCtrl {

    static Transform mSelf;

    public static Transform self {
        get {
            // A parent left from an earlier scene reads as null once destroyed, so a new one is made.
            if (mSelf == null) {
                mSelf = new GameObject("ProjectileCtrl").transform;
            }
            return mSelf;
        }
    }
}
