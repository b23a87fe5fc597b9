/*
 * Opens the assigned panel through MenuCtrl on click, then deactivates each panel in hideLowPanel.
 * ExecuteInEditMode makes the component also run in the editor.
 */
using UnityEngine;


[ExecuteInEditMode]
public class BtnGoToPanel : MonoBehaviour
{

    public GameObject toPanel;

    /// <summary>
    /// 隐藏层次比较低的panel列表
    /// </summary>
    public System.Collections.Generic.List<GameObject> hideLowPanel=new System.Collections.Generic.List<GameObject>();

	void OnClick ()
    {
        MenuCtrl.self.ToPanel(toPanel, true);

        for (int i = 0; i < hideLowPanel.Count; i++)
        {
            KMTools.SetActive(hideLowPanel[i], false);
        }
	}
}
