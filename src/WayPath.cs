/*
 * Moves and turns this object toward a target node of a WayPoints path each frame and steps to the
 * next node when it comes near. Start picks the first node, by name match when isCustomStart is
 * set. setNewPath resets to node 0 but pauses following; setCustomStartNode picks a node and
 * resumes it.
 */
using UnityEngine;

public class WayPath : MonoBehaviour
{
	public Transform objectToMoveTowards;
	public WayPoints	path;
	public float speed;
	public float turnSpeed;
	public int currentNodeIndex;
	private Transform currentNodeTrasform;
	public bool isCustomStart;
	private bool follow=true;
	// Use this for initialization
	void Start ()
	{
		Debug.Log ("TrainWayPointFollow starts");
		if (isCustomStart) {
			setCustomStartNode (objectToMoveTowards.gameObject);
		} else {
			// Without a custom start, objectToMoveTowards keeps whatever value it already holds;
			// only the index picks the node used for the arrival check.
			currentNodeTrasform = path.nodes [currentNodeIndex];
		}
	}
	
	void Update ()
	{

		// These animations are started again on every frame, based on the object's name.
		if (this.gameObject.name.Equals ("LION") || this.gameObject.name.Equals ("BEAR") || this.gameObject.name.Equals ("HIPPOPOTAMUS") || this.gameObject.name.Equals ("COW")) {
			this.gameObject.GetComponent<Animation> ().Play ("run");
		}

		if (this.gameObject.name.Equals ("Deer new2")) {
			this.gameObject.GetComponent<Animation> ().Play ("RunLoop");
		}
		if (this.gameObject.name.Equals ("Deer new2")) {
			this.gameObject.GetComponent<Animation> ().Play ("RunLoop");
		}
		if (this.gameObject.name.Equals ("RABBIT")) {
			this.gameObject.GetComponent<Animation> ().Play ("run");
		}
		if (follow) {
			// The turn fraction is clamped to 1, so a large turnSpeed or frame time snaps straight
			// to facing the target.
			float turningLerpRatio = Mathf.Clamp01 (turnSpeed * Time.deltaTime);
			transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (objectToMoveTowards.position - transform.position), turningLerpRatio);
			
			// keep walking forward:
			float moveLerpRatio = Mathf.Clamp01 (speed * Time.deltaTime);
			// The step is clamped too: with speed 5 at 0.02 s a frame it moves 0.1 units, and it
			// never moves more than 1 unit in a frame.
			transform.position += transform.forward * moveLerpRatio;
			
			// draw a debug line so we can see it in action:
			Debug.DrawLine (transform.position, objectToMoveTowards.position, Color.cyan);
			
			//check if next node need to be changed:
			checkAndChangeNextNode ();
		}
	}
	
	void checkAndChangeNextNode()
	{
		// Arrival is measured to the node at currentNodeIndex, within 2 units.
		if ((transform.position - path.nodes [currentNodeIndex].transform.position).magnitude < 2) {
			// An open path ends at its last node: following stops there.
			if (!path.isCircular && (path.nodes.Length - 1) == currentNodeIndex) {
				follow = false;
				return;
			}
			currentNodeIndex++;
			// On circular paths, once the last node is reached, the walk starts again at node 0.
			if (path.isCircular && path.nodes.Length == currentNodeIndex) {
				currentNodeIndex = 0;
				currentNodeTrasform = path.nodes [currentNodeIndex];

			}
			// The new target is the node just reached by the index, so the object heads on to the
			// next point.
			objectToMoveTowards = path.nodes [currentNodeIndex];
		}
	}

	public void setNewPath(WayPoints path_)
	{
		Debug.Log ("setting New Path for" + this.gameObject.name);
		path = path_;
		currentNodeIndex = 0;
		objectToMoveTowards = path.nodes [currentNodeIndex];
		currentNodeTrasform = path.nodes [currentNodeIndex];
		// Following stays off after a new path is set until setCustomStartNode turns it back on.
		follow = false;
	}


	public void setCustomStartNode(GameObject customStartNode)
	{
		Debug.Log ("setting new path with custom node");
		// Nodes are matched by name and the first match wins; with no match the index and target
		// are left as they were.
		for (int i=0; i<path.nodes.Length; i++) {
			if(customStartNode.name == path.nodes[i].name)
			{
				Debug.Log("---->customNodeIndex:"+i);
				currentNodeIndex=i;
				objectToMoveTowards=path.nodes[i];
				currentNodeTrasform= objectToMoveTowards.transform;
				break;
			}
		}
		// Following resumes even when no node matched.
		follow = true;
	}
}
