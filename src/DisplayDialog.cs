/*
 * Shows dialog text with a typewriter reveal. A click during the reveal skips it, and a later
 * click continues the dialog.
 */
using UnityEngine;

public class DisplayDialog : MonoBehaviour {
	public UILabel mLabel;
	private TypewriterEffect typewriter{	get{return this.GetComponentInChildren<TypewriterEffect>();}}
	private string toText;
	
	void OnClick()
	{
		if(null != typewriter)//关闭文字效果
		{
			Destroy(typewriter);
			// Restores the full string kept by DisplayText, since the reveal was stopped part way.
			mLabel.text = toText;
		}
		else
		{
			ActionBase.Instance.BtnContinueByDialog();
		}
	}
	
	public void DisplayText(string text)
	{
		toText = text;
		mLabel.enabled = false;
		mLabel.text = text;
		TypewriterEffect typewriterEffect = mLabel.gameObject.AddComponent<TypewriterEffect>();
		typewriterEffect.charsPerSecond = 20;
		mLabel.enabled = true;
	}
}
