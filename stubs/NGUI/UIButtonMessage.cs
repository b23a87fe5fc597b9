// Stand-in for NGUI's UIButtonMessage (NGUI 2.x), for running the game's scripts without Unity:
// a click on the button sends functionName to target.
using UnityEngine;

public class UIButtonMessage : MonoBehaviour {
    public GameObject target;
    public string functionName;

    void OnClick() {
        target.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
    }
}
