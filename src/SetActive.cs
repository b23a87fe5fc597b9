using UnityEngine;
/// <summary>
/// set active for event
/// </summary>
public class SetActive : MonoBehaviour
{
	public GameObject target ;

	public bool isActive;


	void Update()
	{
		// The target's active state is set again every frame, so any outside change to it is
		// undone.
		if(target && target.activeSelf != isActive)
			target.SetActive(isActive);
	}
}
