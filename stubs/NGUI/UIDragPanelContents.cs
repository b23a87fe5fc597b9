// Stand-in for NGUI's UIDragPanelContents (NGUI 2.x), for running the game's scripts without Unity.
using UnityEngine;

public class UIDragPanelContents : MonoBehaviour {
    public UIDraggablePanel draggablePanel;

    // Dragging an item scrolls its panel.
    void OnDrag(Vector2 delta) {
        draggablePanel.Drag(delta);
    }
}
