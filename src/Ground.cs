using UnityEngine;

/// <summary>
/// Marks a level's ground (layer 12, with a collider), which tower previews follow.
/// </summary>
public class Ground : MonoBehaviour {
}
