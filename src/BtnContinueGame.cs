/*
 * Forwards a click on this object to ActionBase's continue-by-click handler.
 */
using UnityEngine;

public class BtnContinueGame : MonoBehaviour {
	void OnClick()
	{
		ActionBase.Instance.BtnContinueByClick();
	}
}
