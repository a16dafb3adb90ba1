/*
 * Handles the home screen's buttons: play, more apps, feedback mail, exit confirmation, rating and
 * privacy links. Most handlers first play clickSound through the main camera's AudioSource. Play
 * shows the loading image and an interstitial before loading the car choice scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class MainMenu : MonoBehaviour {
	public AudioClip clickSound;
	public GameObject playButton;
	public GameObject moreappsButton;
	
	public GameObject exitDialog;
	public GameObject exitDialogYesButton;
	public GameObject exitDialogNoButton;

	public GameObject loading;
	
	void OnApplicationQuit()
	{
		
	}
	
	void Awake () {
		// Time.timeScale persists across scene loads, so this restores normal speed whatever the
		// last scene set.
		Time.timeScale = 1;
		
		
	}
	
	
	// Use this for initialization
	void Start () {
		
		
	}
	
	
	public void PlayButton_OnClickListener()
	{
        Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);

		loading.SetActive(true);
        AdNetwork.Chartboost_Interstitial_Show();
        SceneManager.LoadScene("CarChooseScene 1");
    }
	
	public void MoreButton_OnClickListener()
	{
        Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);

		Application.OpenURL(AdNetwork.moreAppsLink());
	}
	
	public void FeedbackButton_OnClickListener()
	{
        Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);

		SendFeedbackMail();
	}
	
	public void Exit_YesButton_OnClickListener()
	{
        Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);

		// Application.Quit has no effect in the editor.
		Application.Quit();
	}
	public void Exit_NoButton_OnClickListener()
	{
        Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);

		// Only hides the dialog; nothing in this class shows it.
		exitDialog.SetActive(false);
		
	}
	
	
	public void SendFeedbackMail()
	{
		// Opens the default mail app with the subject prefilled.
		Application.OpenURL("mailto:support@studio.example?subject=Feedback");
	}
	
	public void PopUpButton()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.fish.hunter");
	}

	public void RateUS()
	{
		Application.OpenURL(AdNetwork.rateUsLink());
	}

	public void privacy_policy()
	{
        Application.OpenURL("http://studio.example/privacy.html");
	}

}
