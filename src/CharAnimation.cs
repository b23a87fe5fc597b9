using UnityEngine;

/// <summary>
/// Plays the clips of a LifeBody on the same object, keeps their speed at the body's speedScale
/// and lets subclasses set layer and wrap mode per clip by name. A body may have no Animation.
/// </summary>
public class CharAnimation : MonoBehaviour {

    protected LifeBody target;

    protected float speedScale = 1;

    void Awake() {
        target = GetComponent<LifeBody>();
    }

    void Start() {
        if (animation) {
            foreach (AnimationState s in animation) {
                SetUpByName(s.name);
            }
        }
    }

    void Update() {
        UpdateState();
    }

    protected virtual void UpdateState() {
        if (target.baseStat.speedScale != speedScale) {
            SetAnimSpeed(target.baseStat.speedScale);
        }
    }

    /// <summary>
    /// Clips keep their own layer and wrap mode unless a subclass sets them here.
    /// </summary>
    protected virtual void SetUpByName(string name) {
    }

    protected void SetAnimSpeed(float speed) {
        speedScale = speed;
        if (animation) {
            foreach (AnimationState s in animation) {
                s.speed = speed;
            }
        }
    }

    protected void AnimSetting(string name, int layer, WrapMode mode) {
        animation[name].layer = layer;
        animation[name].wrapMode = mode;
    }

    /// <summary>
    /// Fades to name; a clip already playing goes on without restarting.
    /// </summary>
    public void RePlaceAnim(string name, float fadeLength) {
        animation.CrossFade(name, fadeLength);
    }

    /// <summary>
    /// Starts an attack clip from its beginning and returns it, so callers can time by its length.
    /// </summary>
    public AnimationState ATKAnim(string name, float fadeLength) {
        animation.Stop(name);
        animation.CrossFade(name, fadeLength);
        return animation[name];
    }

    public void PlayDeadAnim() {
        PlayAfterStop("dead");
    }

    /// <summary>
    /// Plays name again from its beginning.
    /// </summary>
    public void PlayAfterStop(string name) {
        animation.Stop(name);
        animation.Play(name);
    }
}
