/*
 * Casts a 4-unit ray forward each frame against the "wild" layer to flag whether a "prey" or
 * "wild" tagged object is ahead. When an attack has been requested, it passes that object to the
 * foxcollision component on a parent.
 */
using UnityEngine;

public class SnakeCollision_Critter : MonoBehaviour {

	public bool isAttack;
	public bool isColliding;
	RaycastHit hit ;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
			
		CheckRay();	
	}
	
	void OnCollisionStay(Collision cols)
	{
		
	}
	
	
	void OnCollisionExit(Collision cols)
	{
		isColliding = false;
	}
	void CheckRay()
	{
		
		if (Physics.Raycast(transform.position, transform.TransformDirection (Vector3.forward),  out hit ,4, LayerMask.GetMask("wild")))
		{
			
			if(hit.collider.gameObject.tag =="prey" || hit.collider.gameObject.tag =="wild")
			{
				
				
				isColliding = true;
				// An attack fires only on a frame with a tagged hit in range; until then isAttack
				// stays set, so a later hit can still trigger it.
				if(isAttack)
				{
					Debug.Log("Atatck"+gameObject.name);
					// Clearing isAttack after the hand-off makes one request produce one
					// Collision_Action call.
					GetComponentInParent<foxcollision>().Collision_Action(hit.collider.gameObject);
					isAttack = false;

				}
			}
			else
			{
				isColliding = false;

				Debug.Log("NotCasting");


			}

		}else
		{
			isColliding = false;

		}
		Debug.DrawRay(transform.position, transform.TransformDirection (Vector3.forward)  * 4, Color.red);
		
	}
}
