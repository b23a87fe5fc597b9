/*
 * Scales the attached widget to a label's size plus padding, on Start when isAuto is set. Without
 * a widget the component removes itself.
 */
using UnityEngine;

public class UIScaleToWidget : MonoBehaviour {
	private UIWidget mWidget{get{return this.GetComponent<UIWidget>();}}
	public UILabel target;
	public float xPadding = 20f;
	public float yPadding = 10;
	public int maxLineWidth = 531;
	public bool isAuto = true;
	
	void Start () {
		if(null==mWidget)
		{
			Debug.Log("null:");
			Object.Destroy(this);
			return;
		}
		if(isAuto)
			Init();
	}
	
	public void Init()
	{
		if(null!=target)
		{
			// Resetting lineWidth to zero measures the label unwrapped; only if wider than
			// maxLineWidth is it wrapped to that width.
			target.lineWidth = 0;
			if(target.relativeSize.x*target.transform.localScale.x > maxLineWidth){
			target.lineWidth = maxLineWidth;
				}
			Vector3 curSize = new Vector3(target.relativeSize.x * target.transform.localScale.x,target.relativeSize.y * target.transform.localScale.y,1f);
			// Example: a label measuring 300 by 40 with default padding gives a scale of 320 by
			// 50, and z becomes 1.
			mWidget.transform.localScale = new Vector3(xPadding,yPadding,0f) + curSize;
		}
	}
}
