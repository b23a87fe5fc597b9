/*
 * On click, switches to the named scene through GM, then forces a garbage collection.
 */
using UnityEngine;

public class UIBtnLoadScene : MonoBehaviour {
	public string sceneName = string.Empty;
	void OnClick()
	{
		GM.GoToScene(sceneName);
        System.GC.Collect();
	}
}
