using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class GameControllerScript : MonoBehaviour
{
	public AudioClip clickSound;
	public GameObject ObjectiveDialogue;
	public Text ObjectiveText;
	public GameObject PAuseBtn;
	public GameObject RestartBtn;
	public GameObject ResumeBtn;
	public GameObject HomeBtn;
	public GameObject PauseDialog;
	public GameObject MapImage;
	public GameObject Time_;
	public GameObject Score_;
	public GameObject AttackBtn;
	public GameObject Player;
	public GameObject JoyStick_obj;
	public GameObject Target;
	public GameObject Dialogue_;
	public GameObject TutorialDialogue;

	//	/Start with the objective dialogue and use restart button to replay the level and home btn to go restart the level and go to home screen 
	/// on button click reset all the main variables
	// Use this for initialization
	void Awake()
	{
		// Score is cleared on every load of this scene, including restarts from the pause menu.
		PlayerPrefs.SetInt("ScoreValue_critters",0);
		//Resetting the score of player
		PlayerPrefs.Save();
	}

	void Start()
	{
		// A missing key reads as 0, so the tutorial shows on the first run and never again once it
		// is saved as 1.
		if (PlayerPrefs.GetInt("Tutorial_critter") != 1)
		{
			//deactivate the objective panel until the tutorial panel is over.
			ObjectiveDialogue.SetActive(false);
			//show tutorial panel, which will teach the player about the game for one time.
			TutorialDialogue.SetActive(true);
			//set the tutorial pref to 1 which indicates tutorial level is completed and wont be visible.
			PlayerPrefs.SetInt("Tutorial_critter", 1);
			PlayerPrefs.Save();
		}
		else if ( PlayerPrefs.GetInt("Tutorial_critter") == 1)
		{
			//if the tutorial level is checked we willnot show the tutorial level
			TutorialDialogue.SetActive(false);
			// Time and pause stay hidden until the objective OK button is pressed, whichever panel
			// opens first.
			ObjectiveDialogue.SetActive(true);
		}
		//Deactivating time because we will activate it only after the start button is clicked on dialogue 
		Time_.SetActive(false);
		//Deactivating Pause button because we will activate it only after the start button is clicked on dialogue
		PAuseBtn.SetActive(false);




	}

	public void TutorialOk_Button()
	{
		//assign the sound
		Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);
		//deactivate the tutorial dialogue
		TutorialDialogue.SetActive(false);
		//show the objective panel.
		ObjectiveDialogue.SetActive(true);

	}
	//Ok btn on the dialogue to start speaking about the objective
	public void Objective_Dialog_okBtn_ClickListener()
	{
		//Show the score text panel
		Score_.SetActive(true);
		//show the time panel.
		Time_.SetActive(true);
		//show the Pause button.
		PAuseBtn.SetActive(true);
		//Hide the objective text
		ObjectiveText.text = string.Empty;
		//assigning the player controls and attck buttons on the screen.
		Player.GetComponent<PlayerScript1>().enabled = true;
		// Player input is enabled only here and on resume; before that the snake cannot be
		// steered.
		JoyStick_obj.SetActive(true);
		//show the map of playble area.
		MapImage.SetActive(true);
		AttackBtn.SetActive(true);
		// Levels 8, 9 and 10 hide both the target marker and the map; the same rule is repeated in
		// resume and must stay in step.
		if (PlayerPrefs.GetInt("Level_criters") == 8 || PlayerPrefs.GetInt("Level_criters") == 9 || PlayerPrefs.GetInt("Level_criters") == 10)
		{
			Target.SetActive(false);
			MapImage.SetActive(false);
		}
		else
		{
			Target.SetActive(true);
		}

		Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);
		//DEactivate the dialogue after clicking ok.
		ObjectiveDialogue.SetActive(false);
	}

	//Behaviour upon pause button click listner
	public void PauseBtnOnClickListener()
	{
		//To disbale fuctions of player
		Player.GetComponent<PlayerScript1>().enabled = false;
		//Show pause dialog panel
		PauseDialog.SetActive(true);
		//DEactivate the time
		Time_.SetActive(false);
		//DEactivate the score
		Score_.SetActive(false);
		//DEactivate the joystick controller
		JoyStick_obj.SetActive(false);
		// Time.timeScale = 0 below freezes physics and WaitForSeconds but not UI clicks, so the
		// buttons keep working.
		Target.SetActive(false);
		//desctivate the attack button
		AttackBtn.SetActive(false);
		//DEactivate the map image
		MapImage.SetActive(false);
		//Stoping unity time.
		Time.timeScale = 0;
		//play sound
        Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);
        // The ad is requested after the game is frozen, so it runs while gameplay is stopped.
        AdNetwork.Game_Over_Pause_Ads();
	}

	//upon restart botton click restart the same level again
	public void RestartBtnOnClickListener()
	{
		//play sound
		Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);
		// A restart from the pause dialog starts the level again at normal time.
		Time.timeScale = 1;
		//load the same level again.
		SceneManager.LoadScene("GamePlay");
	}

	//upon resume button click Dectivate the dialogue and continue the game from the point of pause 
	public void ResumeBtnOnClickListener()
	{		
		//resume play
		Time.timeScale = 1;
		//play sound
		Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);
		//make the player work.
		Player.GetComponent<PlayerScript1>().enabled = true;		
		//Deactivate pause panel
		PauseDialog.SetActive(false);
		//activate the time
		Time_.SetActive(true);
		//activate the score
		Score_.SetActive(true);

		// The map is switched on first and then hidden again for levels 8 to 10.
		MapImage.SetActive(true);
		//activate the attck button
		AttackBtn.SetActive(true);
		//enable tthe joystick contrller on client
		JoyStick_obj.SetActive(true);
		if (PlayerPrefs.GetInt("Level_criters") == 8 || PlayerPrefs.GetInt("Level_criters") == 9 || PlayerPrefs.GetInt("Level_criters") == 10)
		{
			Target.SetActive(false);
			MapImage.SetActive(false);
		}
		else
		{
			Target.SetActive(true);
		}

		
	}

	//bringing up the main menu of the game
	public void HomeBtnOnClickListener()
	{
		//play shound
		Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);
		//Go back to the home screen
		SceneManager.LoadScene("Home");
	}
	//upon death of the player or success of player in compeleting the level.
	public void LevelEndMessage(string value)
	{
		//Deactivate score
		Score_.SetActive(false);
		//Deactivate time
		Time_.SetActive(false);
		//Deactivate target
		Target.SetActive(false);
		//Deactivate attack button
		AttackBtn.SetActive(false);
		//Activate Dialogue
		Dialogue_.SetActive(true);
		// Pause is hidden so timeScale cannot be set to 0 during the delay, which would stall
		// WaitForSeconds and the scene change.
		PAuseBtn.SetActive(false);
		//Set Text on the dialogue 
		Dialogue_.GetComponentInChildren<Text>().text = value;
		//Stop the input
		Player.GetComponent<PlayerScript1>().enabled = false;
		//Deactivating joystick
		JoyStick_obj.SetActive(false);
		MapImage.SetActive(false);
		//Delay of loading of level.
		StartCoroutine(LevelEndDelay());
	}

	/// <summary>
	/// Waits 2 scaled seconds so the message can be read, then loads "LEvelEnd"; the name must
	/// match the build's scene exactly.
	/// </summary>
	IEnumerator LevelEndDelay()
	{
		yield return new WaitForSeconds(2);
		//loading of the leve end scene to see the score of teh player.
		SceneManager.LoadScene("LEvelEnd");
	}
}
