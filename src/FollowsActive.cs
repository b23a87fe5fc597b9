/*
 * Applies a show/hide rule over groups. The enable side holds if any listed object or any direct
 * child of a listed parent is active, and the disable side is worked out the same way. The target
 * is shown only when enable holds and disable does not. The rule is re-checked every third frame.
 */
using UnityEngine;

public class FollowsActive : MonoBehaviour {
	public GameObject target;//跟随的目标
	public GameObject[] enableTargets;//激活的条件
	public GameObject[] disableTargets;//关闭的条件
	public GameObject[] enableTargetsParent;//只检查子物体状态的父物体
	public GameObject[] disableTargetsParent;//只检查子物体状态的父物体
	protected bool actEnable
	{
		get
		{
			foreach(GameObject go in enableTargets)
			{
				if(go.activeSelf) return true;
			}
			foreach(GameObject fGo in enableTargetsParent)
			{
				// Only direct children are checked, and the parent's own active state is ignored.
				foreach(Transform tran in fGo.transform)
				{
					if(tran.gameObject.activeSelf) return true;
				}
			}
			return false;
		}
	}
	protected bool actDisable
	{
		get
		{
			foreach(GameObject go in disableTargets)
			{
				if(go.activeSelf) return true;
			}
			foreach(GameObject fGo in disableTargetsParent)
			{
				foreach(Transform tran in fGo.transform)
				{
					if(tran.gameObject.activeSelf) return true;
				}
			}
			return false;
		}
	}

	void LateUpdate () {
		// Runs on frames 0, 3, 6 and so on, so a change can take up to two extra frames to show.
		if(Time.frameCount%3==0)
			Follow();
	}
	void Follow()
	{
		if(actEnable)
		{
			if(actDisable)//提示开
			{
				if(target.activeSelf)
				{
					KMTools.SetActive(target,false);
				}
			}
			else
			{
				if(!target.activeSelf)
				{
					KMTools.SetActive(target,true);
				}
			}
		}
		else
		{
			if(target.activeSelf)
			{
				KMTools.SetActive(target,false);
				Debug.Log("hide");
			}
		}
	}
}
