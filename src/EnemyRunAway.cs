using UnityEngine;
using UnityEngine.AI;

public class EnemyRunAway : MonoBehaviour
{

	public GameObject player;
	// the object that the Ai should use to run away from
	
	private NavMeshAgent myNMagent;
	// for use to make our AI move
	
	private float multiplyBy = 1f;
	// the distance we should run away from the target
	
	void Start()
	{
		myNMagent = GetComponent<NavMeshAgent>();
	}
	
	void Update()
	{
		// Facing away from the player, then pitch is zeroed so the animal stays upright on slopes.
		transform.rotation = Quaternion.LookRotation(transform.position - player.transform.position);
		transform.localEulerAngles = new Vector3(0, transform.localEulerAngles.y, transform.localEulerAngles.z);
		// this will hopefully make our AI gameObject face away from the target
		
		Vector3 runTo = transform.position + transform.forward * multiplyBy;
		// this will make our AI decide on a location to run to in the opposite
		// direction that the player is located
		
		NavMeshHit Hit;
		// The return value is ignored; if no NavMesh point lies within 5 units, Hit.position stays
		// at its default and the agent heads there.
		NavMesh.SamplePosition(runTo, out Hit, 5, 1 << NavMesh.GetNavMeshLayerFromName("Default"));
		// one of the fuctions needed to make the NavMeshAgent work
		// il always be Vector3, Nav hit, the radius you want, then mask:
		// which is a way of saying which types of walkables you want the NavMeshAgent to walk on
		
		myNMagent.SetDestination(Hit.position);
		// make the NavMeshAgent move

	}

}
