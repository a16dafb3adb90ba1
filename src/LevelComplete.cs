using UnityEngine;

public class LevelComplete : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		// Advances only when the finished level is the highest unlocked one, so replaying an
		// earlier level changes nothing.
		if(PlayerPrefs.GetInt("unlocking_no_pref") == PlayerPrefs.GetInt("Level"))
		{
			PlayerPrefs.SetInt("unlocking_no_pref",PlayerPrefs.GetInt("unlocking_no_pref")+1);
		}
		Debug.Log("logggggggggggggggggggggggggg"+PlayerPrefs.GetInt("Player_Preference"));


	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
