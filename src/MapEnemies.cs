/*
 * Turns on the pointer object for the target animal of the current wild level, read from the Level
 * key. For each entry of Enemies, it converts Level to a string and activates the entry whose name
 * matches that level's case. Entries are only ever activated, never deactivated.
 */
using UnityEngine;

public class MapEnemies : MonoBehaviour
{
	public GameObject [] Enemies;

	// Use this for initialization
	void Start ()
	{
		for(int i=0;i<Enemies.Length;i++)
		{
			// Levels outside 1 to 10, including an unset 0, match no case and activate nothing.
			// Levels 1 and 9, 2 and 8, and 3 and 10 share an animal.
			switch (PlayerPrefs.GetInt ("Level").ToString ())
			{
			case "1": 

				if(Enemies [i].gameObject.name.Equals("Rabit_Pointer"))
				{
			
				Enemies[i].SetActive(true);

				}
			break;
			
			case "2": 
				if(Enemies [i].gameObject.name.Equals("Chicken_Pointer"))
				{	
				
				Enemies[i].SetActive(true);
				}
			break;
				
			case "3": 
				if(Enemies [i].gameObject.name.Equals("Stag_Pointer"))
				{
	
				Enemies[i].SetActive(true);
				}
			break;

			case "4": 
				if(Enemies [i].gameObject.name.Equals("Sheep_Pointer"))
				{

				Enemies[i].SetActive(true);}
				break;

			case "5": 
				if(Enemies [i].gameObject.name.Equals("Goat_Pointer"))
				{
				
				Enemies[i].SetActive(true);}
				break;

			case "6": 
				if(Enemies [i].gameObject.name.Equals("Zebra_Pointer"))
				{
				
				Enemies[i].SetActive(true);}
				break;

			case "7": 
				if(Enemies [i].gameObject.name.Equals("Cow_Pointer"))
				{
				
				Enemies[i].SetActive(true);}
				break;

			case "8": 
				if(Enemies [i].gameObject.name.Equals("Chicken_Pointer"))
				{
				
				Enemies[i].SetActive(true);}
				break;

			case "9": 
				if(Enemies [i].gameObject.name.Equals("Rabit_Pointer"))
				{
				
				Enemies[i].SetActive(true);}
				break;

			case "10": 
				if(Enemies [i].gameObject.name.Equals("Stag_Pointer"))
				{
				
				Enemies[i].SetActive(true);}
				break;
			}

			}

	}
	


}
