// Stand-in for the engine's standard look-at script: turns its object's heading toward the target.
using UnityEngine;

public class SmoothLookAt : MonoBehaviour
{
	public Transform target;

	void LateUpdate()
	{
		if (target)
		{
			Vector3 to = target.position - transform.position;
			transform.eulerAngles = new Vector3(0, Mathf.Atan2(to.x, to.z) * Mathf.Rad2Deg, 0);
		}
	}
}
