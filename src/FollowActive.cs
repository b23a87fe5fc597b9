/*
 * Each late update, shows the target only while the enable object is active and the disable object
 * is not; any other combination hides it.
 */
using UnityEngine;

public class FollowActive : MonoBehaviour {
	public GameObject target;//跟随的目标
	public GameObject enableTarget;//激活的条件
	public GameObject disableTarget;//关闭的条件
	protected bool actEnable{get{return enableTarget.activeSelf;}}
	protected bool actDisable{get{return disableTarget.activeSelf;}}
	void Start()
	{
		// With any reference missing the component disables itself, so LateUpdate never runs
		// against a null object.
		if(null==target || null==enableTarget || null==disableTarget)
		{
			Debug.Log("target is null ");
			this.enabled = false;
		}
	}
	void LateUpdate () {
		Follow();
	}
	void Follow()
	{
		if(actEnable)
		{
			if(actDisable)//提示开
			{
				// SetActive is called only when the state must actually change.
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
			}
		}
	}
}
