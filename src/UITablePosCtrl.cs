/*
 * Each frame, keeps this object's x at the negative of its first child's x. It removes itself if
 * there is no UITable.
 */
using UnityEngine;


public class UITablePosCtrl : MonoBehaviour {
	UITable mTable; 
	Transform child;
	void Awake()
	{
		mTable = this.GetComponent<UITable>();
	}
	void Update()
	{
		if(null==child)
		{
			foreach (Transform tran in transform){
				child = tran;
				break;
			}
		}
		if(null==mTable)
		{
			Object.Destroy(this);
		}
		else if(null!=child)
		{
			if(transform.localPosition.x != -child.localPosition.x)
			{
				// y and z are copied from the child too, so a child at (40,5,0) puts this object
				// at (-40,5,0).
				Vector3 localPos = child.localPosition;
				localPos.x = - localPos.x;
				transform.localPosition = localPos;
			}
		}
	}
}
