using UnityEngine;

/// <summary>
/// A copper pick-up. A click on it, or a collecting tower's CollectEvent, puts its copper into
/// the save.
/// </summary>
public class Loot : MonoBehaviour {

    public int count;

    void OnClick() {
        Collect();
    }

    public void CollectEvent(GameObject target) {
        Collect();
    }

    void Collect() {
        GM.AddCopper(count);
        GM.SavePlayerData();
        GUICtrl.self.CopperEvent(count);
        Destroy(gameObject);
    }
}
