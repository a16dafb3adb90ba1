using UnityEngine;

public class Cast_Ray : MonoBehaviour
{

	private RaycastHit hit;
	private bool IsOnWater;
	public string Swim_AnimName;
	public GameObject PArticles_;
	private Animation Anim_;


	// Use this for initialization
	void Start()
	{
		Anim_ = GetComponent<Animation>();
	}
	
	// Update is called once per frame
	void Update()
	{
		CheckRaycasting_();

	}

	/// This function is used to check whether raycast is hit on water surface or not
 
	/// <summary>
	/// Checks the raycasting.
	/// </summary>
	/// <returns><c>true</c> if player is on the water surface, <c>false</c> otherwise.</returns>
	public bool CheckRaycasting_()
	{


		Vector3 fwd = transform.position;
		Debug.DrawRay(fwd, transform.TransformDirection(Vector3.down) * 3, Color.red);

		// The ray starts at the pivot and reaches 3 units straight down in local space, so tilting
		// the snake tilts the probe too.
		if (Physics.Raycast(fwd, transform.TransformDirection(Vector3.down), out hit, 3.0f))
		{
			// Water is recognised only by the object name "WaterPlane"; renaming that object stops
			// swimming detection.
			if (hit.transform.gameObject.name.Equals("WaterPlane"))
			{
				IsOnWater = true;
				if (Anim_.IsPlaying(Swim_AnimName))
				{
					PArticles_.SetActive(true);
				}
				// Particles are switched on only while the swim clip is playing, yet the method
				// still reports water even when it is not.
				return true;
			}
			else
			{
				PArticles_.SetActive(false);
			}

		}
		else
		{
			PArticles_.SetActive(false);
			return false;
		}
		return false;

	}

	public void Swim()
	{
		Anim_.CrossFade(Swim_AnimName);
	}

}
