/*
 * A tower that spawns toy robots instead of firing, keeping them in a list capped at maxCount.
 * UpdateState checks on a polling frame, Attack plays the sound and animation and schedules
 * CreateToyRobot after a short delay, and each robot gives its slot back through RemoveRobot.
 */
using UnityEngine;
using System.Collections.Generic;

public class T_ToyHouse : Tower {

    public ToyRobot robotPre;

    public int maxCount = 3;

    protected List<ToyRobot> robots = new List<ToyRobot>();
    //延迟生成机器人
    protected float delayTimeForCreateRobot = .2f;

    /// <summary>
    /// The update state.
    /// 每12帧处理一次
    /// </summary>
    protected override void UpdateState() {
        // The state is examined on one frame in twelve, so at 60 frames per second that is about
        // five times a second.
        if (Time.frameCount % 12 == 0) {
            switch (state) {
                case CharState.Death:
                    return;
                case CharState.Attack:
                    // The robots list only grows when CreateToyRobot runs, delayTimeForCreateRobot
                    // seconds after Attack.
                    if (IsATKTime() && robots.Count < maxCount) {//当Robot的数量小于个数限制时，生成新的机器人
                        Attack();
                        paramTime = Time.time;
                    }
                    break;
                default:
                    state = CharState.Attack;
                    break;
            }
        }
    }
    /// <summary>
    /// 调用生成机器人方法
    /// </summary>
    protected override void Attack() {

        if (soundATK != null) {
            audio.clip = soundATK;
            audio.Play();
        }
        //动画
        if (charAnim != null && charAnim.animation != null) {
            charAnim.RePlaceAnim("attack01", .2f);
        }
        Invoke("CreateToyRobot", delayTimeForCreateRobot);
    }
    /// <summary>
    /// 生成机器人
    /// </summary>
    protected ToyRobot CreateToyRobot() {
        // The robot starts as a child of the house, and ToyRobot.Init then moves it under the
        // house's parent.
        ToyRobot r = KMTools.AddChild<ToyRobot>(gameObject, robotPre, true, true, false);
        r.Init(this);
        robots.Add(r);
        return r;
    }
    /// <summary>
    /// 移除机器人
    /// </summary>
    public void RemoveRobot(ToyRobot robot) {
        if (robots.Contains(robot))
            robots.Remove(robot);
    }
}
