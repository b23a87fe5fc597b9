// Stand-in for NGUI's UICheckbox (NGUI 2.x), for running the game's scripts without Unity.
using UnityEngine;

public class UICheckbox : MonoBehaviour {
    public bool isChecked { get; set; }

    void OnClick() {
        isChecked = !isChecked;
    }
}
