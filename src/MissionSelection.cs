/*
 * Drives the wild level-select screen: marks unlocked buttons and starts a chosen level if it is
 * unlocked. Start reads the unlock counter, writing 1 on first run, and hides the first child of
 * that many buttons. A tap stores the level and loads the wild gameplay scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MissionSelection : MonoBehaviour	
{

	public GameObject loadingImage;
	public AudioClip clickSound;
	
	public GameObject[] Buttons;

	public int unlocking_no;
	public GameObject BackButton;

	private int levelNum = 1;
	
	void OnApplicationQuit()
	{
		
	}
	
	// Use this for initialization
	void Start ()
	{
		
		if(PlayerPrefs.GetInt("unlocking_no_pref") == 0)
		{
			PlayerPrefs.SetInt("unlocking_no_pref",1);
			unlocking_no = PlayerPrefs.GetInt("unlocking_no_pref");
		}
		else 
		{
			unlocking_no = PlayerPrefs.GetInt("unlocking_no_pref");
		}
		
		unlockLevels(unlocking_no);
	}
	
	public void myBtnUpFunctions(int btn)
	{
		// Locked levels only log. For example, counter 3 lets buttons 1 to 3 through and ignores
		// 4.
		if(PlayerPrefs.GetInt("unlocking_no_pref") >= btn)
		{

            Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);
			
			PlayerPrefs.SetInt("Level",btn);
			PlayerPrefs.Save();
			loadingImage.SetActive(true);
			SceneManager.LoadScene("Wild_Game");

		}
		Debug.Log("Button---Level_No."+btn+"----"+PlayerPrefs.GetInt("unlocking_no_pref"));
		
	}

	void myBtnDownFunctions(RaycastHit mhit)
	{
		
	}
	
	
	void levelSelect(int level)
	{
		levelNum = level+1;
		
	}
	void unlockLevels(int num)
	{	
		for (int i = 0; i<num;i++)
		{
			// Buttons needs at least as many entries as the counter, which can reach 10.
			Buttons[i].transform.GetChild(0).gameObject.SetActive(false);
		}
	}


	public void BackButton_OnClickListener()
	{
		loadingImage.SetActive(true);
        Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);
        SceneManager.LoadScene ("Home");
	}
}
