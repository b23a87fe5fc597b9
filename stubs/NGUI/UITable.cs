// Stand-in for NGUI's UITable (NGUI 2.x), for running the game's scripts without Unity.
using System.Collections.Generic;
using UnityEngine;

public class UITable : MonoBehaviour {
    public bool repositionNow;

    void LateUpdate() {
        if (repositionNow) {
            repositionNow = false;
            Reposition();
        }
    }

    // Lays the active children out in a column, top down, each as tall as its tallest widget.
    void Reposition() {
        List<Transform> children = new List<Transform>();
        foreach (Transform child in transform) {
            if (child.gameObject.activeSelf) children.Add(child);
        }
        float y = 0f;
        foreach (Transform child in children) {
            child.localPosition = new Vector3(0f, y, child.localPosition.z);
            float height = 0f;
            foreach (UIWidget w in child.GetComponentsInChildren<UIWidget>()) {
                height = Mathf.Max(height, w.relativeSize.y * w.transform.localScale.y);
            }
            y -= height;
        }
    }
}
