using UnityEngine;

/// <summary>
/// Drops the copper of a fallen enemy as a pick-up where it fell.
/// </summary>
public class LootCtrl : MonoBehaviour {

    public static LootCtrl self;

    // A pick-up on the loot layer (10) with a collider.
    public Loot copperPre;

    void Awake() {
        self = this;
    }

    public void AddCopper(Transform from, int count) {
        Loot loot = (Loot)Instantiate(copperPre, from.position, Quaternion.identity);
        loot.transform.parent = transform;
        loot.count = count;
    }
}
