/*
 * Exposes flags, set when the class is first used, for running on Android or iOS (isPortable) and
 * on iOS alone.
 */
using UnityEngine;

public class GlobalManager : MonoBehaviour {

    public static bool isPortable = Application.platform == RuntimePlatform.Android ||
            Application.platform == RuntimePlatform.IPhonePlayer;
    public static bool isiOS = Application.platform == RuntimePlatform.IPhonePlayer;

	void Start () {
	
	}
}
