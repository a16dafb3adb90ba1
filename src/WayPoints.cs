/*
 * Collects its child transforms as an ordered list of path nodes and draws the route as magenta
 * lines. Because of ExecuteInEditMode, the lines are drawn in the editor too.
 */
using UnityEngine;

[ExecuteInEditMode]
public class WayPoints : MonoBehaviour 
{
		
	public Transform[] nodes;
	public bool isCircular;

	void Start()
	{
	
		// The array starts with this object's own transform, which the copy skips, keeping only
		// the descendants in hierarchy order.
		Transform[] trs = GetComponentsInChildren<Transform>();
		
		nodes = new Transform[trs.Length - 1];
		for(int i=0;i<nodes.Length;i++)
		{
			nodes[i]=trs[i+1];
		}
	}
	void Update()
	{
		for(int i=0;i<nodes.Length-1;i++)
		{
			// Subtracting Vector3.down raises each line one unit above the nodes.
			Debug.DrawLine(nodes[i].position-Vector3.down ,nodes[i+1].gameObject.transform.position- Vector3.down, Color.magenta );
			
		}
	}
}
