// Stand-in for hoMove, a waypoint mover (not its code): walks its waypoints in a loop at its speed
// until Pause stops it.
using UnityEngine;

public class hoMove : MonoBehaviour
{
	public Transform[] waypoints;
	public float speed = 5;
	private int current;
	private bool paused;

	void Update()
	{
		if (paused || waypoints == null || waypoints.Length == 0)
		{
			return;
		}
		Vector3 to = waypoints[current].position - transform.position;
		transform.position += Vector3.ClampMagnitude(to, speed * Time.deltaTime);
		if (to.magnitude <= speed * Time.deltaTime)
		{
			current = (current + 1) % waypoints.Length;
		}
	}

	public void Pause()
	{
		paused = true;
	}
}
