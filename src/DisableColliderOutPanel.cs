/*
 * Disables the colliders of scroll items outside the visible part of a clipped UIPanel. Each
 * LateUpdate compares the panel's clip offset with the last one seen. Only when it has moved does
 * it enable each collider lying between the two marker transforms on the scroll axis and disable
 * the rest.
 */
using UnityEngine;

/// <summary>
/// 禁用panel外的button
/// </summary>
public class DisableColliderOutPanel : MonoBehaviour
{
    public UIPanel panel;

    public Transform topOrLeft;

    public Transform bottomOrRight;

    public Collider[] items;
    /// <summary>
    /// Selects the axis: x with topOrLeft as the left edge, or y with topOrLeft as the top edge.
    /// </summary>
    public bool isHorizontal;

    protected float previousX, previousY;
    public DisableColliderOutPanel()
    {

    }
	// Use this for initialization
	void Start ()
    {
        // Start seeds these with the clip size (z, w), while LateUpdate compares them with the
        // clip center (x, y). The first check runs whenever the center differs from these values.
        previousX=panel.clipRange.z;
        previousY = panel.clipRange.w;
    }

    void LateUpdate()
    {
        if (isHorizontal)
        {
            if (previousX != panel.clipRange.x)
            {
                foreach (var col in items)
                {
                    // An item lying exactly on either marker counts as inside.
                    if (col.transform.position.x >= topOrLeft.position.x
                        && col.transform.position.x <= bottomOrRight.position.x)
                    {
                        if (!col.enabled)
                        {
                            col.enabled = true;
                        }
                    }
                    else
                    {
                        if (col.enabled)
                        {
                            col.enabled = false;
                        }

                    }
                }

                previousX = panel.clipRange.x;
            }
        }
        else
        {
            if (previousY != panel.clipRange.y)
            {
                foreach (var col in items)
                {
                    // World y grows upward, so inside means at or below topOrLeft and at or above
                    // bottomOrRight. Example: with markers at y 1 and -1, an item at 0.5 is
                    // enabled and an item at -1.2 is disabled.
                    if (col.transform.position.y <= topOrLeft.position.y
                        && col.transform.position.y >= bottomOrRight.position.y)
                    {
                        if (!col.enabled)
                        {
                            col.enabled = true;
                        }
                    }
                    else
                    {
                        if (col.enabled)
                        {
                            col.enabled = false;
                        }

                    }
                }

                previousY = panel.clipRange.y;
            }
        }

        
    }
}
