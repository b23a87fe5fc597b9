/*
 * Sets up a fire projectile from its launcher's copied stats and target layers, schedules its
 * destruction, and runs ColliderEvent repeatedly until CancelInvokeColliderEvent fires after
 * canInvokeTime.
 */
using UnityEngine;

public class P_T_FireDragon : ProRangeAndInvokeRepeating {
	public override void Init (LifeBody parent, LifeBody t)
	{
		//初始化投射物
		this.parent = parent;
		baseStat = parent.baseStat.Copy ();
		isInit = true;
		Destroy (gameObject, destoryTime);
		targetLM = parent.targetLM;
		
		//判断是否为即时检查并开启延迟invoke
		if (repeatRate < 0) {
			// A negative rate becomes 0.2 s; zero passes through unchanged.
			repeatRate = 0.2f;
		}
		InvokeRepeating ("ColliderEvent", 0, repeatRate);
		
		Invoke ("CancelInvokeColliderEvent", canInvokeTime);
	}
}
