/*
 * Shared level component that finds its Ground among its children at Start when none is assigned.
 * It hands out enemy spawn positions either at random or cycling through the list in order.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class _Level_Base : MonoBehaviour
{
    // character
    public Transform charStartPos;

    // ground
    public Ground ground;

    public List<Transform> enemyCreatePos = new List<Transform>();
    /// <summary>
    /// Index of the next point OrderPos returns. With 3 points, it yields 0, 1, 2, 0, and so on.
    /// </summary>
    protected int order = 0;

    void Start()
    {
        if (ground == null)
        {
            ground = transform.GetComponentInChildren<Ground>();
        }

        if (ground == null)
        {
            Debug.LogError("the ground is null");
        }
    }

    public Vector3 RandomPos()
    {
        // The integer Random.Range excludes its maximum, so any index from 0 to Count-1 can be
        // picked.
        return enemyCreatePos[Random.Range(0, enemyCreatePos.Count)].position;
    }

    public Vector3 OrderPos()
    {
        Vector3 pos = enemyCreatePos[order].position;

        ++order;
        if (order >= enemyCreatePos.Count)
        {
            order = 0;
        }

        return pos;
    }
}
