/*
 * Runs the attack sequence when the player's character meets an object tagged "wild". It hides the
 * controls, slows time to 0.2, switches to a second animated camera and freezes the critter, then
 * uses delayed coroutines to play death animations and sounds, add score and restore gameplay.
 * Collision_Action(GameObject) starts the chain, and CollisionResult_Delay then starts the
 * parameterless Collision_Action, IncreaseCountValue and the sound and text-clearing delays.
 * Collided_Object and LastHitObject carry the critter between these steps, so a second hit before
 * the first finishes replaces them. The score lives in ScoreValue and in the PlayerPrefs key
 * ScoreValue_critters.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class foxcollision : MonoBehaviour {
	/// <summary>
	/// Name of the critter being handled; the sound and score switches compare it against fixed
	/// names.
	/// </summary>
	string LastHitObject;
	public Camera MainCam, SecondCam;
	public GameObject joystick1,joystick2;
    int ScoreValue = 0;
    public Text scoretextmesh,flash_text;
	public GameObject pauseBtn,AttackBtn,MAp_;
  	public AudioClip chickensound,frogSound,ratSound,SquirrelSound,SnakeAttackSound,SnakeAttackSound2;
  	public SetGameObjectives Set_Obj;
    public RuntimeAnimatorController Animtr_1, Animtr_2;
  	Animator anmtr_;
	GameObject Collided_Object;
    Vector3 Flash_Tex_Pos;
    AnimateText Flash_Script;
	// Use this for initialization
	void Start () {
        // Each scene run starts the stored score at 0, matching ScoreValue.
        PlayerPrefs.SetInt ("ScoreValue_critters",0);
        PlayerPrefs.Save ();
        // Saved so IncreaseCountValue can move the flash text back here before each animation.
        Flash_Tex_Pos = flash_text.transform.localPosition;
        Flash_Script = flash_text.GetComponent<AnimateText> ();
	}

	public void Collision_Action(GameObject cols) {
		if (cols.gameObject.tag == "wild") {
			MAp_.SetActive(false);
			AttackBtn.SetActive(false);
			pauseBtn.SetActive(false);
			gameObject.GetComponentInParent<PlayerScript1>().enabled = false;
			joystick1.GetComponent<Renderer>().enabled = false;
			joystick2.GetComponent<Renderer>().enabled = false;
			Collided_Object = cols.gameObject;
			// WaitForSeconds uses scaled time, so every delay started after this runs five times
			// longer in real time. For example, a 0.5 second wait takes 2.5 seconds.
			Time.timeScale = 0.2f;
            MainCam.enabled = false;
            SecondCam.enabled = true;
            SecondCam.GetComponent<Animation> ().Play ();
			// Retagging makes the "wild" check above fail for this critter on later calls, so it
			// is handled once.
			cols.tag = "Untagged";
			LastHitObject = cols.gameObject.name;
			cols.gameObject.transform.Find ("MappImage").gameObject.SetActive (false);
			if (cols.gameObject.name.Equals ("Chicken")) {
				cols.gameObject.GetComponent<RandomMove> ().enabled = false;
				cols.gameObject.GetComponent<Animation> ().CrossFade ("idleEat");
                Debug.Log ("chik");
			} else if (cols.gameObject.name.Equals ("Rabbit")) {
                cols.gameObject.GetComponent<RandomMove2> ().enabled = false;
				cols.gameObject.GetComponent<Animation> ().CrossFade ("idle1");
			} else {
				cols.gameObject.GetComponent<EnAn_critterBehavior> ().enabled = false;
				cols.gameObject.GetComponent<Animation> ().CrossFade ("move");
			}
            cols.gameObject.transform.LookAt(gameObject.transform);
            // Only "Snake_1" and "Snake_2" start CollisionResult_Delay. With any other stored
            // selection this call never reaches the death, scoring and restore steps.
            switch (PlayerPrefs.GetString("SelectedCArs"))
            {
                case "Snake_1":
                    gameObject.GetComponent<Animation>().Stop();
                    gameObject.GetComponent<Animation>().Play("attack");
                    gameObject.GetComponent<Animation>().PlayQueued("attack");
                    StartCoroutine(CollisionResult_Delay(0));
                    break;
                case "Snake_2":
                    anmtr_ = gameObject.GetComponent<Animator>();
                    anmtr_.runtimeAnimatorController = Animtr_2;
                    gameObject.transform.localEulerAngles = new Vector3(0, gameObject.transform.localEulerAngles.y, gameObject.transform.localEulerAngles.z);
                    // The attack uses scale 6. Collision_Action later restores Animtr_1 and scale
                    // (8, 8, 2.5).
                    gameObject.transform.localScale = new Vector3(6, 6, 6);
                    StartCoroutine(CollisionResult_Delay(0.5f));
                    break;
            }
            cols.gameObject.GetComponent<LookAt_>().LookAt_Calling(gameObject);
            cols.gameObject.GetComponent<LookAt_>().enabled = true;
            Debug.Log(cols.gameObject.name+cols.gameObject.transform.localRotation);
		}
	}

    IEnumerator CollisionResult_Delay(float time_)
    {
        yield return new WaitForSeconds(time_);
        if (Collided_Object.gameObject.name.Equals("Chicken"))
        {
            Collided_Object.gameObject.GetComponent<Animation>().CrossFade("death");
        }
        else if (Collided_Object.gameObject.name.Equals("Rabbit"))
        {
            Collided_Object.gameObject.GetComponent<Animation>().CrossFade("death");
        }
        else {
            Collided_Object.gameObject.GetComponent<Animation>().CrossFade("die");
        }
        Destroy(Collided_Object.GetComponent<LookAt_>());
        // Starts the restore step, which waits 1 scaled second before bringing back the cameras
        // and controls.
        StartCoroutine(Collision_Action());
        IncreaseCountValue();
		// Rabbit and Spider share the rat sound, and Turtle shares the frog sound. A name not
		// listed here plays no sound.
		switch(LastHitObject)
		{
		case "Rat":
		case "Rabbit":
		case "Spider":
			Camera.main.GetComponent<AudioSource>().PlayOneShot(ratSound);
			break;
		case "Chicken":
			Camera.main.GetComponent<AudioSource>().PlayOneShot(chickensound);
			break;
		case "Squirrel":
			Camera.main.GetComponent<AudioSource>().PlayOneShot(SquirrelSound);
			break;
		case "Frog":
		case "Turtle":
			Camera.main.GetComponent<AudioSource>().PlayOneShot(frogSound);
			break;
		}
		// The critter is removed 3 seconds later, so its death animation can play first.
		Destroy (Collided_Object, 3);
        StartCoroutine(SoundDelay(0.2f));
        // Clears the flash text after 0.5 seconds. IncreaseCountValue starts the same delay as
        // well.
        StartCoroutine(delay());
    }
    IEnumerator SoundDelay(float time_)
    {
        yield return new WaitForSeconds(time_);
        Camera.main.GetComponent<AudioSource>().PlayOneShot(SnakeAttackSound2);
    }
	void OnCollisionExit(Collision foxwith) {

	}

	/// <summary>
	/// Undoes the Snake_2 attack setup and the control hiding done by Collision_Action(GameObject).
	/// </summary>
	IEnumerator Collision_Action()
	{
        yield return new WaitForSeconds(1.0f);
        switch (PlayerPrefs.GetString("SelectedCArs"))
        {
            case "Snake_2":
                anmtr_ = gameObject.GetComponent<Animator>();
                anmtr_.runtimeAnimatorController = Animtr_1;
                gameObject.transform.localScale = new Vector3(8, 8, 2.5f);
                break;
        }
        gameObject.transform.localRotation = Quaternion.identity;
		MainCam.enabled = true;
		SecondCam.enabled = false;
		AttackBtn.SetActive (true);
		// The map stays hidden when the stored level "Level_criters" is 8, 9 or 10.
		if (PlayerPrefs.GetInt ("Level_criters") != 8 && PlayerPrefs.GetInt ("Level_criters") != 9
		   && PlayerPrefs.GetInt ("Level_criters") != 10) {
			MAp_.SetActive (true);
		}
		gameObject.GetComponentInParent<PlayerScript1>().enabled = true;
		joystick1.GetComponent<Renderer>().enabled = true;
		joystick2.GetComponent<Renderer>().enabled = true;
		pauseBtn.SetActive (true);
	}

    void IncreaseCountValue()
    {
        // Each known name adds one to its static count in SetGameObjectives and adds its Scoring
        // value. An unknown name changes neither, but the display is still refreshed and saved
        // below.
        switch (LastHitObject)
        {
            case "Chicken":
                SetGameObjectives.total_Chicken_Count++;
                ScoreValue += Scoring.ChickenScore;
                flash_text.text = "CHICKEN + "+Scoring.ChickenScore;
                break;
            case "Frog":
                SetGameObjectives.total_Frog_Count++;
                ScoreValue += Scoring.FrogScore;
                flash_text.text = "Frog + " + Scoring.FrogScore;
                break;
            case "Squirrel":
                SetGameObjectives.total_Squirrel_Count++;
                ScoreValue += Scoring.SquirrelScore;
                flash_text.text = "Squirrel + " + Scoring.SquirrelScore;
                break;
            case "Turtle":
                SetGameObjectives.total_Turtule_Count++;
                ScoreValue += Scoring.TurtuleScore;
                flash_text.text = "Turtle + " + Scoring.TurtuleScore;
                break;
            case "Rat":
                SetGameObjectives.total_Rat_Count++;
                ScoreValue += Scoring.RatScore;
                flash_text.text = "Rat + " + Scoring.RatScore;
                break;
            case "Rabbit":
                SetGameObjectives.total_Rabi_Count++;
                ScoreValue += Scoring.RabiScore;
                flash_text.text = "Rabbit + " + Scoring.RabiScore;
                break;
            case "Spider":
                SetGameObjectives.total_Spider_Count++;
                ScoreValue += Scoring.SpiderScore;
                flash_text.text = "Spider + " + Scoring.SpiderScore;
                break;
        }
        // Resetting the position and alpha replays the flash text animation from its start on each
        // kill.
        flash_text.transform.localPosition = Flash_Tex_Pos;
        if (Flash_Script)
            Flash_Script.enabled = true;
        flash_text.GetComponent<AnimateText>().alphaValue = 1;
        scoretextmesh.text = ScoreValue.ToString();
        // Saving here keeps ScoreValue_critters equal to ScoreValue after every kill.
        PlayerPrefs.SetInt("ScoreValue_critters", ScoreValue);
        PlayerPrefs.Save ();
        Debug.Log(ScoreValue+"scorepref"+PlayerPrefs.GetInt("ScoreValue_critters"));
        StartCoroutine(delay());
        // Runs after the counts and score are updated, so CheckLevelCompletion sees the current
        // kill.
        if (Set_Obj) {
			Set_Obj.CheckLevelCompletion();
		}
    }

    IEnumerator delay() {
        yield return new WaitForSeconds (0.5f);
        flash_text.text = string.Empty;
    }
}
