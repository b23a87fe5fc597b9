/*
 * Mirrors the target's activeSelf onto each direct child of this object, checked every frame in
 * LateUpdate. isTargetActive remembers the last state applied, so the children are switched only
 * when the target's state changes, not every frame.
 */
using UnityEngine;

//代码用途：当目标物体显示的时候，将本物体的子物体也显示；目标隐藏时一并隐藏
//使用方式：挂到物体身上，指定目标物体
public class AutoActive : MonoBehaviour
{
    public GameObject target;

    private bool isTargetActive;

    // The opposite of the target's state, so the first LateUpdate puts the children in step.
    void Start()
    {
        isTargetActive = !target.activeSelf;
    }

    void LateUpdate()
    {
        if (target.activeSelf)
        {
            if (!isTargetActive)
            {
                // Only direct children are visited; deeper descendants follow their parent's
                // active state.
                foreach (Transform t in transform)
                {
                    KMTools.SetActive(t.gameObject, true);
                }

                isTargetActive = true;
            }
        }
        else
        {
            if (isTargetActive)
            {
                foreach (Transform t in transform)
                {
                    KMTools.SetActive(t.gameObject, false);
                }

                isTargetActive = false;
            }
        }
    }
}
