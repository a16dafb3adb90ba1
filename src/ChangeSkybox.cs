/*
 * Sets the scene's skybox once at start from a saved integer preference, whose key is chosen per
 * instance, and for one value also hides a light.
 */
using UnityEngine;

public class ChangeSkybox : MonoBehaviour
{

	public Material[] Sky;
	public string Pref_Name;
	public GameObject Light_;
	// Use this for initialization
	/// This script is used to change the sky box by attaching the sky box material to skybox component..
	void Start()
	{
		// A missing key reads as 0, and any value outside 1 to 10 leaves the skybox unchanged;
		// value n from 1 to 9 picks Sky[n - 1].
		if (PlayerPrefs.GetInt(Pref_Name) == 1)
		{
			RenderSettings.skybox=Sky[0];
		}
		else if (PlayerPrefs.GetInt(Pref_Name) == 2)
		{
			RenderSettings.skybox = Sky[1];
		}
		else if (PlayerPrefs.GetInt(Pref_Name) == 3)
		{
			RenderSettings.skybox = Sky[2];
		}
		else if (PlayerPrefs.GetInt(Pref_Name) == 4)
		{
			RenderSettings.skybox = Sky[3];
		}
		else if (PlayerPrefs.GetInt(Pref_Name) == 5)
		{
			RenderSettings.skybox = Sky[4];
			if (Light_)
			{
				Light_.SetActive(false);
			}
		}
		else if (PlayerPrefs.GetInt(Pref_Name) == 6)
		{
			RenderSettings.skybox = Sky[5];
		}	
		else if (PlayerPrefs.GetInt(Pref_Name) == 7)
		{
			RenderSettings.skybox = Sky[6];
		}	
		else if(PlayerPrefs.GetInt(Pref_Name)==8)
		{
			RenderSettings.skybox = Sky[7];
		}	
		else if(PlayerPrefs.GetInt(Pref_Name)==9)
		{
			RenderSettings.skybox = Sky[8];
		}	
		else if(PlayerPrefs.GetInt(Pref_Name)==10)
		{
			// Value 10 wraps back to the first material, the same as value 1.
			RenderSettings.skybox = Sky[0];
		}

	}

}
