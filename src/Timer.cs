/*
 * Counts a level's time limit down on a UI Text and ends the level at zero. Start picks the limit
 * in whole minutes from the mode and level saved in PlayerPrefs and resets LevelEnd; Update ticks
 * the counters, redraws the text, and at zero writes the game-over keys and calls the controller
 * for the current mode.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class Timer : MonoBehaviour 
{
	float minutes;
	float seconds;
	float miliseconds;
	public GameObject game_Controller;

	void Start () 
	{
		// An unknown mode, or a level outside 1 to 10, leaves minutes at its default of 0.
		switch(PlayerPrefs.GetString("Mode")) 
		{
		case "critter": switch(PlayerPrefs.GetInt("Level_criters").ToString()) 
				{
					case "1": minutes =  	1f; 	break;
					case "2": minutes =  	2f; 	break;
					case "3": minutes =  	3f; 	break;
					case "4": minutes =  	3f; 	break;
					case "5": minutes =  	4f; 	break;
					case "6": minutes =  	4f; 	break;
					case "7": minutes =  	4f; 	break;
					case "8": minutes =  	4f; 	break;
					case "9": minutes =  	4f; 	break;
					case "10":minutes =  	4f; 	break;
					default : break;
				}				
				break;
		case "wild" : switch(PlayerPrefs.GetInt("Level").ToString()) 
				{
					case "1": minutes = 	3f; 	break;
					case "2": minutes = 	3f; 	break;
					case "3": minutes = 	3f; 	break;
					case "4": minutes = 	4f; 	break;
					case "5": minutes = 	4f; 	break;
					case "6": minutes = 	4f; 	break;
					case "7": minutes = 	5f; 	break;
					case "8": minutes = 	5f; 	break;
					case "9": minutes = 	5f; 	break;
					case "10": minutes = 	5f; 	break;
					default : break;
				}			
				break;
		default : break;
		}		

		PlayerPrefs.SetString("LevelEnd","empty");
		PlayerPrefs.Save();
	}

	void Update () 
	{
		
		// Trace with 3 minutes: the first frame finds miliseconds and seconds at 0, so the text
		// shows 2 : 59 and miliseconds is set to 100. It then falls by 100 per second of frame
		// time, so seconds drop about once a second.
		if(miliseconds <= 0) 
		{	if(seconds <= 0) 
			{ minutes -= 1; seconds = 59;} 
			else if(seconds >= 0) 
			{ seconds -= 1;	}
			miliseconds = 100;
		}
		miliseconds -= Time.deltaTime*100;
		GetComponent<Text>().text = string.Format("{0} : {1}" , minutes , seconds);

		// This test runs after the tick in the same frame, so the frame that reaches 0 : 0 ends
		// the level.
		if(minutes ==0 && seconds ==0) 
		{
			PlayerPrefs.SetString("LevelEnd","GameOver");
			PlayerPrefs.SetInt("timeUp",1);
			PlayerPrefs.Save();

			switch(PlayerPrefs.GetString("Mode")) 
			{
			case "critter":	 game_Controller.GetComponent<GameControllerScript>().LevelEndMessage("Time's Up! Mission Failed.");		break;
			case "wild":     game_Controller.GetComponent<GameManager>().TimesUpLevelFailed();		break;
			default  :       										break;
			}
		}
	}

	IEnumerator TimesUp_Delay() 
	{ 	yield return new WaitForSeconds(1f); PlayerPrefs.SetString("LevelEnd","GameOver"); PlayerPrefs.Save(); }
}
