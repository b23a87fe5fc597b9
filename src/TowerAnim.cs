/*
 * Animation setup for towers: playback speed follows the owner's speedScale, and clips named
 * attack, dead or idle are set to play once.
 */
using UnityEngine;

public class TowerAnim : CharAnimation {

    protected override void UpdateState() {
        if (target.baseStat.speedScale != speedScale)
            SetAnimSpeed(target.baseStat.speedScale);
    }
    
    protected override void SetUpByName(string name) {
        if (name.Length < 1) return;
        
        // The tests run in this order, so a name containing both attack and idle gets the attack
        // settings.
        if (name.Contains("attack")) {
            AnimSetting(name, 1, WrapMode.Once);
        } else if (name.Contains("dead")) {
            AnimSetting(name, 4, WrapMode.Once);
        } else if (name.Contains("idle")) {
            AnimSetting(name, 0, WrapMode.Once);
        }
    }
}
