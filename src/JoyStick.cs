/*
 * Drags this object inside a sphere of radius around its start position and reports the offset as
 * a stick value. Update feeds touches on Android and iPhone, or mouse button 0 elsewhere, into
 * down, drag and up handlers. Down fixes a camera-facing plane through the knob and records the
 * grab offset. Drag projects the pointer onto that plane and clamps the knob, and up snaps it
 * back. Start must run before any input, since it stores the rest position and the camera.
 */
using UnityEngine;



public class JoyStick : MonoBehaviour {

	private Vector3 oldPosition;
	public  float radius = 3f;
	public GameObject cameraObject;
	private Camera _camera;

	private float dist;
	private Vector3 v3Offset;
	private Plane plane;
	private float distanceOffset;

	public bool joystickEnabled = true;
	// Use this for initialization
	void Start () {
		oldPosition = transform.position;
		_camera =cameraObject.GetComponent<Camera>();

	}
	
	// Update is called once per frame
	private float fingerId = -1;
	private Ray ray;
	private RaycastHit hit;
	void Update () 
	{

		if (joystickEnabled) {
			if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
				for (int i = 0; i < Input.touchCount; i++) {
					ray = _camera.ScreenPointToRay (Input.GetTouch(i).position);
					if (Input.GetTouch (i).phase == TouchPhase.Began && Physics.Raycast (ray, out hit)) {
						if (hit.collider != null && hit.collider.transform == transform) {
							// Remembering the finger lets only the touch that began on this
							// collider drive drags and release. A value of -1 means no finger
							// holds the stick.
							fingerId=Input.GetTouch (i).fingerId;
							OnMouseDownEvent (Input.GetTouch(i).position);
						}
					}

					if (Input.GetTouch (i).phase == TouchPhase.Moved) {
						if (Input.GetTouch (i).fingerId == fingerId) {
							OnMouseDragEvent (Input.GetTouch(i).position);
						}
					}

					if (Input.GetTouch (i).phase == TouchPhase.Ended) {
						if (Input.GetTouch (i).fingerId == fingerId) {
							OnMouseUpEvent (Input.GetTouch(i).position);
							fingerId = -1;
						}
					}
				}

			} else {
				ray = _camera.ScreenPointToRay (Input.mousePosition);
				if (Input.GetMouseButtonDown (0)) {
					OnMouseDownEvent (new Vector2 (Input.mousePosition.x, Input.mousePosition.y));

				}
				if (Input.GetMouseButton (0)) {

					OnMouseDragEvent (new Vector2 (Input.mousePosition.x, Input.mousePosition.y));

				}
				if (Input.GetMouseButtonUp (0)) {
					OnMouseUpEvent (new Vector2 (Input.mousePosition.x, Input.mousePosition.y));
				}
			}
		}

	}

	public Vector3 GetPosition()
	{
		// Displacement is clamped to radius, so the result's length is at most 2. For example,
		// radius 3 and a 1.5 offset give 1.
		return (transform.position - oldPosition)/ radius * 2f;
	}

	void OnMouseDownEvent (Vector2 touch)
	{
		plane.SetNormalAndPosition (_camera.transform.forward, transform.position);

		Ray ray = _camera.ScreenPointToRay(touch);
		float dist2;
		plane.Raycast(ray, out dist2);
		// Keeping this offset stops the knob jumping to the pointer when it is grabbed off-centre.
		v3Offset = transform.position - ray.GetPoint(dist2);
	}


	void OnMouseDragEvent (Vector2 touch)
	{
		Ray ray = _camera.ScreenPointToRay(touch);
		float dist1;
		plane.Raycast(ray, out dist1);
		Vector3 v3Pos = ray.GetPoint(dist1);
		Vector3 v3 = v3Pos + v3Offset;
		Vector3 tmp1 = v3 - oldPosition;
		transform.position = oldPosition + Vector3.ClampMagnitude(tmp1, radius);
	}

	void OnMouseUpEvent (Vector2 touch)
	{
		transform.position = oldPosition;
	}
}
