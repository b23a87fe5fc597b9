using UnityEngine;


public class UITablePosCtrl : MonoBehaviour {
	UITable mTable; 
	Transform chile;
	void Awake()
	{
		mTable = this.GetComponent<UITable>();
	}
	void Update()
	{
		if(null==chile)
		{
			// Caches only the first child; reordering later does not change it.
			foreach (Transform tran in transform){
				chile = tran;
				break;
			}
		}
		if(null==mTable)
		{
			Object.Destroy(this);
		}
		else if(null!=chile)
		{
			// The table takes the child's position with x negated, e.g. child (50,10,0) gives
			// (-50,10,0).
			if(transform.localPosition.x != -chile.localPosition.x)
			{
				Vector3 localPos = chile.localPosition;
				localPos.x = - localPos.x;
				transform.localPosition = localPos;
			}
		}
	}
}
