using UnityEngine;

[RequireComponent(typeof(CharacterController))]
public class controler : MonoBehaviour {


	public float MoveSpeed;
	public float RotationSpeed;
	CharacterController cc;

	// Use this for initialization
	void Start () {
		cc = GetComponent<CharacterController>();
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(new Vector3(0,Input.GetAxis("Horizontal")*RotationSpeed*Time.deltaTime,0));
				// SimpleMove ignores the velocity's Y and applies gravity itself, so there is no
				// horizontal motion.
				cc.SimpleMove(Physics.gravity);
	}
}
