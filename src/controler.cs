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
				// SimpleMove applies gravity itself; the vertical axis moves forward or back.
				cc.SimpleMove(transform.forward*Input.GetAxis("Vertical")*MoveSpeed);
	}
}
