/*
 * Drives the critter level-select screen with its own keys, separate from the wild ones. Start
 * reads unlocking_no_pref_criters, writing 1 on first run, and hides the first child of that many
 * buttons. A tap on an unlocked level stores Level_criters and loads GamePlay.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MissionSelection_criters : MonoBehaviour	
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
		
		// A value of 0 means the key is unset, so level 1 is unlocked by default.
		if(PlayerPrefs.GetInt("unlocking_no_pref_criters") == 0)
		{
			PlayerPrefs.SetInt("unlocking_no_pref_criters",1);
			unlocking_no = PlayerPrefs.GetInt("unlocking_no_pref_criters");
		}
		else 
		{
			unlocking_no = PlayerPrefs.GetInt("unlocking_no_pref_criters");
		}
		
		unlockLevels(unlocking_no);
	}
	
	public void myBtnUpFunctions(int btn)
	{
		// Locked levels only log. For example, counter 2 accepts buttons 1 and 2 and ignores 3.
		if(PlayerPrefs.GetInt("unlocking_no_pref_criters") >= btn)
		{

            Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);
			
			PlayerPrefs.SetInt("Level_criters",btn);
			PlayerPrefs.Save();
			loadingImage.SetActive(true);
			SceneManager.LoadScene("GamePlay");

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
