using UnityEngine;

/// <summary>
/// A potion lying in the battle: the hero drinks it when the player taps it, and gets back recover
/// HP or MP as pType says.
/// </summary>
public class Potion : MonoBehaviour {

    public PotionType pType;

    protected int recover;

    // Taps before Init are ignored.
    protected bool isInit;

    public void Init(int recover) {
        this.recover = recover;
        isInit = true;
    }

    void OnClick() {
        CollectEvent(GameCtrl.self.character.gameObject);
    }

    /// <summary>
    /// Only the hero can drink it; anything else that collects it is ignored.
    /// </summary>
    public virtual void CollectEvent(GameObject target) {
        if (isInit) {
            Char c = target.GetComponent<Char>();
            if (c) {
                c.Recover(pType, recover);
                Destroy(gameObject);
            }
        }
    }
}
