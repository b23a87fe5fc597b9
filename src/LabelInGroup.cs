using UnityEngine;

/// <summary>
/// A widget group (award icon, get-button) whose label the code fills in.
/// </summary>
public class LabelInGroup : MonoBehaviour {
    public UILabel labTarget;
}
