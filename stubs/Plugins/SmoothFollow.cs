// Stand-in for the SmoothFollow camera script (not its code): the camera stays behind and above its
// target and looks at it.
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
	public Transform target;
	public float distance = 10;
	public float height = 5;

	void LateUpdate()
	{
		if (target)
		{
			transform.position = target.position - target.forward * distance + Vector3.up * height;
			transform.LookAt(target);
		}
	}
}
