using UnityEngine;

public class ChangeSkin : MonoBehaviour
{
	public GameObject Snake_Body;
	public Material[] texts;
	public GameObject[] Dialogues_;
	// Use this for initialization
	void Start()
	{
		// Only a first visit starts with no skin; a saved skin stays for later visits.
		if (!PlayerPrefs.HasKey("SkinColor"))
		{
			PlayerPrefs.SetString("SkinColor",string.Empty);
		}
	}
	

	/// This function is used to change the Snake skin 
	/// <summary>
	/// Changes the skin.
	/// </summary>
	/// <param name="name">Name.</param>
	public void ChangeSkin_(GameObject name)
	{
		for (int i = 0; i < texts.Length; i++)
		{
			if (name.name.Equals(texts[i].name))
			{
				
				// Skins are matched by material name, so a button's GameObject name must equal a
				// material name exactly.
				Snake_Body.GetComponent<Renderer>().material = texts[i];
				//Change the material of the Snake(Player)
				PlayerPrefs.SetString("SkinColor",texts[i].name);  
				//Save the current skin in Player PRiferences So that the skin stays same through out the life of game.
				PlayerPrefs.Save();
			}
			
		}
		// Dialogues are hidden even when no material matched the button name.
		foreach(GameObject ob in Dialogues_)
		{
			//Deactivate the dialogues of the enemies in skin shope 
			ob.gameObject.SetActive(false);
		}
	}


	/// This function is used to change the snake skin temporary without saving it.


	/// <summary>
	/// Temps the change skin_.
	/// </summary>
	/// <param name="name">Name.</param>
	public void TempChangeSkin_(GameObject name)
	{
		// Preview only: nothing is written to PlayerPrefs, so the choice is lost unless
		// ChangeSkin_ is later called.
		for (int i = 0; i < texts.Length; i++)
		{
			if (name.name.Equals(texts[i].name))
			{				
				Snake_Body.GetComponent<Renderer>().material = texts[i];
			}
			
		}

	}
}
