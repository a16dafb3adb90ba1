using UnityEngine;

/// <summary>
/// Faces a target given through LookAt_Calling, which must run before the first Update.
/// </summary>
public class LookAt_ : MonoBehaviour {

	private GameObject object_;
	// Use this for initialization
	void Start () 
	{
	
	}

	public void LookAt_Calling(GameObject gameobject_)
	{
		object_ = gameobject_;
	}

	// Update is called once per frame
	void Update () 
	{
	
		gameObject.transform.LookAt (object_.transform);
		// Zeroes the X angle so the object never tilts up or down.
		gameObject.transform.localEulerAngles = new Vector3(0,gameObject.transform.localEulerAngles.y, gameObject.transform.localEulerAngles.z);

	}
}
