// Stand-in for HUDRoot of NGUI's "HUD Text" add-on, for running the game's scripts without Unity.
using UnityEngine;

public class HUDRoot : MonoBehaviour {
    public static GameObject go;

    void Awake() {
        go = gameObject;
    }
}
