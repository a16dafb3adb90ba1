/*
 * Drives the end-of-level screen. It shows the score for the current mode, pays out currency on a
 * win, advances the unlock counter, and picks between the rate prompt and the plain dialogue.
 * Mode, LevelEnd, level and unlock numbers come from PlayerPrefs, and "critter" and "wild" keep
 * separate keys. Buttons play a click through the main camera's AudioSource, then load a scene or
 * open a link.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class LevelCompleteScript : MonoBehaviour 
{
	public AudioClip clickSound;
	public GameObject homeButton;
	public GameObject RefreshButton;
	public GameObject NextButton;
	
	public GameObject RateDialog;
	public GameObject RateDialogYesButton;
	public GameObject RateDialogNoButton;
	public Text score; 
	public GameObject overText;
	public GameObject CompleteText;
	public GameObject dialogue;
	public GameObject Loading;
    public Text Curency_Text;
    public float Given_Currency;

    void Awake()
	{
		// Time.timeScale persists across scene loads, so this restores normal speed whatever the
		// last scene set.
		Time.timeScale = 1;
	}
	// Use this for initialization
	
	void Start () 	
	{
        // Any other mode string, including an unset one, leaves the score text as it is.
        switch (PlayerPrefs.GetString("Mode"))
        {
            case "critter":
                score.text = PlayerPrefs.GetInt("ScoreValue_critters").ToString();
                break;

            case "wild":
                score.text = PlayerPrefs.GetInt("ScoreValue").ToString();
                break;
        }
        Curency_Text.text=PlayerPrefs.GetFloat("total_cash").ToString();
        // Any LevelEnd value other than "GameOver", including none, counts as a win.
        if (PlayerPrefs.GetString("LevelEnd").Equals ("GameOver")) 
		{
			overText.SetActive (true);
			CompleteText.SetActive (false);
			NextButton.SetActive(false);
		}
		else 
		{
            // The reward is added before the text is refreshed, so the second write shows the new
            // total.
            PlayerPrefs.SetFloat("total_cash",PlayerPrefs.GetFloat("total_cash")+Given_Currency);
            PlayerPrefs.Save();
            Curency_Text.text=PlayerPrefs.GetFloat("total_cash").ToString();

			overText.SetActive(false);
			CompleteText.SetActive (true);
			NextButton.SetActive(true);

            switch (PlayerPrefs.GetString("Mode"))
            {
                case "critter":
                    // The counter only advances when the level just finished is the highest
                    // unlocked, so replaying an old level gives nothing. For example, counter 4
                    // and level 4 give 5, while level 2 leaves 4. The counter stops growing at 10.
                    if (PlayerPrefs.GetInt("unlocking_no_pref_criters") == PlayerPrefs.GetInt("Level_criters"))
                    {
                        if (PlayerPrefs.GetInt("unlocking_no_pref_criters") <= 9)
                        {
                            PlayerPrefs.SetInt("unlocking_no_pref_criters", PlayerPrefs.GetInt("unlocking_no_pref_criters") + 1);
                            PlayerPrefs.Save();
                            Debug.Log("insideeeeeee");
                        }
                        else
                        {
                            PlayerPrefs.SetInt("unlocking_no_pref_criters", 10);
                        }
                    }
                    break;

                case "wild":
                    if (PlayerPrefs.GetInt("unlocking_no_pref") == PlayerPrefs.GetInt("Level"))
                    {
                        if (PlayerPrefs.GetInt("unlocking_no_pref") <= 9)
                        {
                            PlayerPrefs.SetInt("unlocking_no_pref", PlayerPrefs.GetInt("unlocking_no_pref") + 1);
                            PlayerPrefs.Save();
                            Debug.Log("insideeeeeee");
                        }
                        else
                        {
                            PlayerPrefs.SetInt("unlocking_no_pref", 10);
                        }
                    }
                    break;
            }

        }

		Debug.Log ("pref" + PlayerPrefs.GetInt("Level"));

		Manage_Rate_Us();
	}

	public void homeButton_OnClickListener()
	{
        Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);

        Loading.SetActive(true);
		SceneManager.LoadScene("Home");
	}
	
	public void RefreshButton_OnClickListener()
	{
        Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);

        Loading.SetActive(true);
        // Reloads the gameplay scene of the current mode. With no known mode, nothing loads even
        // though the loading image is shown.
        switch (PlayerPrefs.GetString("Mode"))
        {
            case "critter":
                SceneManager.LoadScene("GamePlay");
                break;

            case "wild":
                SceneManager.LoadScene("Wild_Game");
                break;
        }
    }
	
	public void NextButton_OnClickListener()
	{
        Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);

        Debug.Log("im");
		Loading.SetActive(true);
        // Next leads to the car choice scene for either mode, not straight to the next level.
        SceneManager.LoadScene("CarChooseScene 1");
    }
	
	public void RateDialogYesButton_YesButton_OnClickListener()
	{
        Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);

        // The link comes from AdNetwork, so it can differ from the fixed store link in
        // PopUpButton.
        Application.OpenURL(AdNetwork.rateUsLink());
		PlayerPrefs.SetInt("rate",1);
		PlayerPrefs.Save();
		dialogue.SetActive(true);
		RateDialog.SetActive(false);
	}
	
	public void RateDialogNoButton_NoButton_OnClickListener()
	{
        Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);

        RateDialog.SetActive(false);
		dialogue.SetActive(true);
	}
	
	public void PopUpButton()
	{
        Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);

        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.sniper.hunting");
	}
	
	private void Manage_Rate_Us()
	{
		// Cycles 0, 1, 2, 0, and so on, so the rate dialog shows on the first of every three
		// results and the plain dialogue on the other two. A missing key reads 0, so the very
		// first result asks. Once Yes has saved "rate", the plain dialogue shows instead.
		switch (PlayerPrefs.GetInt("Rate_us_bool_manager")) 
		{
		case 0:

			// Both calls read the same flag, so exactly one of the two panels ends up active.
			RateDialog.SetActive (PlayerPrefs.GetInt("rate") != 1);
			dialogue.SetActive (PlayerPrefs.GetInt("rate") == 1);
			PlayerPrefs.SetInt("Rate_us_bool_manager",PlayerPrefs.GetInt("Rate_us_bool_manager")+1);
			break;

		case 1:
			Debug.Log("rate us");
			RateDialog.SetActive (false);
			dialogue.SetActive (true);
			PlayerPrefs.SetInt("Rate_us_bool_manager",PlayerPrefs.GetInt("Rate_us_bool_manager")+1);
			break;

		case 2:
			// Case 2 resets the counter before its branch runs. Any stored value above 2 matches
			// no case and is never changed.
			PlayerPrefs.SetInt("Rate_us_bool_manager",0);
			Debug.Log("rate us");
			RateDialog.SetActive (false);
			dialogue.SetActive (true);
			break;
			
		}

		Debug.Log ("rtttt" + PlayerPrefs.GetInt ("Rate_us_bool_manager"));
	}
}
