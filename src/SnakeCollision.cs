using UnityEngine;

public class SnakeCollision : MonoBehaviour {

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
		
				// A 4-unit ray straight ahead that tests only the "wild" layer, so objects on any
				// other layer are never hit.
				if (Physics.Raycast(transform.position, transform.TransformDirection (Vector3.forward),  out hit ,4, LayerMask.GetMask("wild")))
				{
					
					if(hit.collider.gameObject.tag =="prey" || hit.collider.gameObject.tag =="wild")
					{
						
						
						isColliding = true;
						if(isAttack)
						{
							if(hit.collider.gameObject.GetComponent<Health>()) {
								
								hit.collider.gameObject.GetComponent<Health>().decreaseHealth();}
							
							// One hit consumes the attack flag, so each time isAttack is set it
							// deals damage at most once.
							isAttack = false;
							}
						}
					else
					{
						isColliding = false;
						}
					}
				else
				{
					// A miss clears it too, so an attack with no prey ahead arms nothing.
					isColliding = false;
				}
		
		Debug.DrawRay(transform.position, transform.TransformDirection (Vector3.forward)  * 4, Color.red);
		
		}
	}
