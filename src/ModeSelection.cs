using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class ModeSelection : MonoBehaviour
{
    public AudioClip Click_Sound;
    public GameObject Loading_image;

    void Awake()
    {
        
    }

    // Use this for initialization
    void Start()
    {
        // With no snake chosen yet, Snake_1 is, so that a level starts without a tap on a snake.
        if (!PlayerPrefs.HasKey("SelectedCArs"))
        {
            SnakeSelect("Snake_1");
        }

        
    }

    /// <summary>
    /// mod must be "critter" or "wild" to match the switch in delay and the other scenes. Any other
    /// value stays on the loading image.
    /// </summary>
    public void ModeSelect(string mod)
    {


        if (GetComponent<AudioSource>() != null)
        {
            GetComponent<AudioSource>().PlayOneShot(Click_Sound);
        }

        PlayerPrefs.SetString("Mode", mod);

        PlayerPrefs.Save();

        Loading_image.SetActive(true);
        StartCoroutine(delay());
        
    }

    /// <summary>
    /// snake must be "Snake_1" or "Snake_2", the names that the players' ActiveSnake reads.
    /// </summary>
    public void SnakeSelect(string snake)
    {
        PlayerPrefs.SetString("SelectedCArs", snake);
        PlayerPrefs.Save();
    }

    IEnumerator delay()
	{
		
		// The half-second wait lets the click sound play before it is stopped and the scene
		// changes.
		yield return new WaitForSeconds(0.5f);
        if (GetComponent<AudioSource>() != null)
        {
            GetComponent<AudioSource>().Stop();
        }
        AdNetwork.Show_Interstitials_Iron_nd_AdMob();

        switch (PlayerPrefs.GetString("Mode"))
        {
            case "critter":

                SceneManager.LoadScene("Levels_Criters");
                break;

            case "wild":

                SceneManager.LoadScene("Levels_Wild");
                break;
        }
    }
}
