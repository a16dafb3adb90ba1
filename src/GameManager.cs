/*
 * Runs one level of the game: on Start it reads the "Level" number from PlayerPrefs, arms that
 * level's target animal and kill quota, and either shows a one-time tutorial or places the player
 * and schedules the objective dialog. Confirming the objective destroys the intro cameras, enables
 * the player and brings in the HUD a second later. Each animal death reported through
 * IncreaseCountValue adds score, saves it to PlayerPrefs and calls CheckLevelCompletion, which
 * either ends the level or plays a short slow-motion kill camera. The win and loss paths both stop
 * the player, hide the HUD, slow time to 0.2, record "LevelEnd" in PlayerPrefs and load the
 * LEvelEnd scene. Quotas and kill totals are static fields, so they outlive the scene; Start
 * resets only the totals.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{


    //--------------------     UIs     ---------------------
    public AudioClip clickSound;
    /// <summary>
    /// Made visible by DelayStrip after LevelStripDelay seconds and hidden again by its OK button.
    /// </summary>
    public GameObject ObjectiveDialogue; // Dialog box at Start of game
    /// <summary>
    /// Its first child Text receives the win or loss message from LevelEndMessageDisplay.
    /// </summary>
    public GameObject EndDialogue; // End message Dialog
    public GameObject PAuseBtn, PauseDialog; //pause dialog

    /// <summary>
    /// Time_ and Score_ are HUD groups that pause, resume, level end and ObjectiveItemsDelay switch
    /// on and off together.
    /// </summary>
    public GameObject Time_;
    public GameObject Score_;

    /// <summary>
    /// Placed at LevelPositions[Level - 1]; enabling or disabling its PlayerScript is how input is
    /// frozen and released.
    /// </summary>
    public GameObject Player_;                                                           // Player Scene object for handling which screen to view
    /// <summary>
    /// Whichever snake is active in the hierarchy picks the kill animation: Snake1_ cross-fades its
    /// legacy "attack" clip, Snake2_ is rescaled and gets the Animator trigger "Get_hit".
    /// </summary>
    public GameObject Snake1_, Snake2_;
    /// <summary>
    /// Kill and end sequences switch rendering from PlayerMainCam to PlayerSecondCam and play the
    /// second camera's Animation; ResetTargetAnimation switches back.
    /// </summary>
    public GameObject PlayerSecondCam, PlayerMainCam;
    /// <summary>
    /// JoyStick_obj_MAin is moved back to local zero after each kill camera so the stick starts
    /// centred.
    /// </summary>
    public GameObject JoyStick_obj,JoyStick_obj_MAin;
    public GameObject AttackBtn;
    public GameObject LifeBtn;
    public GameObject GlobaLife_;
    public GameObject RunPower, RunBtn;  // for handling Bonus timer
    public GameObject CamBtn;
    public GameObject MapMini;                                    // Mini Map object
    public GameObject Target;                                    // Target object
    public GameObject MainCanvas;
    /// <summary>
    /// Destroyed once, when the objective dialog is confirmed.
    /// </summary>
    public GameObject[] InitialCams;

    /// <summary>
    /// Kill quota per animal; SetObjectives sets only the current level's entry, the rest keep
    /// whatever static value they already had.
    /// </summary>
    public static int Objective_Tiger_Count=0, Objective_Gorrila_Count=0, Objective_Zabi_Count=0, Objective_Stag_Count=0,
                      Objective_Buffalo_Count=0, Objective_Giraf_Count=0, Objective_Hyena_Count=0, Objective_Croco_Count=0, Objective_Cheetah_Count=0;

    /// <summary>
    /// Kills per animal, raised by IncreaseCountValue and reset to 0 in Start.
    /// </summary>
    public static int total_Tiger_Count=0, total_Gorrila_Count=0, total_Zabi_Count=0, total_Stag_Count=0,
                    total_Buffalo_Count=0, total_Giraf_Count=0, total_Hyena_Count=0, total_Croco_Count=0, total_Cheetah_Count=0;

    /// <summary>
    /// Objectives_Count holds "/ quota" and Total_Objectives the current kills, so together they
    /// read like "1 / 2".
    /// </summary>
    public Text Objectives_Count, Total_Objectives, Start_Objective_Text;    // texts for counting Objectives

    public GameObject TArget_parent;                 // For setting different targets
    /// <summary>
    /// One target object per animal; SetObjectives activates only the current level's, and level 10
    /// hides their parent instead.
    /// </summary>
    public GameObject TigerTarget, GorrilaTarget, ZabiTarget, StagTarget, BuffaloTarget, GirafTarget, CrocoTarget, CheetahTarget, HyenaTarget;
    /// <summary>
    /// Minimap markers; ObjectiveItemsDelay activates every entry of every array, whatever the
    /// level.
    /// </summary>
    public GameObject[] TigerMaps, GorrilaMaps, ZabiMaps, StagMaps, BuffaloMaps, GirafMaps, HyenaMaps, CrocoMaps, CheetahMaps;

    /// <summary>
    /// Running score of this scene, copied into PlayerPrefs "ScoreValue" after every kill.
    /// </summary>
    private int ScoreValue;
    public Text flash_text;
    public Text scoretextmesh;
    /// <summary>
    /// Indexed by Level - 1, so entry 0 is the spawn point for level 1.
    /// </summary>
    public GameObject[] LevelPositions;

    public GameObject TutorialDialogue;

    /// <summary>
    /// Set to true by Health when an animal dies; nothing in this class sets it back to false.
    /// </summary>
    public bool isEnemyDied = false;
    /// <summary>
    /// Seconds before the objective dialog appears; level 10 never assigns it, so it stays 0 and
    /// the dialog comes up right away.
    /// </summary>
    private float LevelStripDelay;
    /// <summary>
    /// Start position of the score pop-up, restored before each replay so the animation always
    /// begins from the same spot.
    /// </summary>
    private Vector3 Flash_Tex_Pos;
    private AnimateText Flash_Script;

    public Color TextColor = Color.blue;

    void Start()
    {
        // game time 
        Time.timeScale = 1;

        // Level 10 completion reads this key, so a score left from an earlier run must not count.
        PlayerPrefs.SetInt("ScoreValue", 0);          // Setting the score manually  in playerprefs for initialization saftey
        // Set Objective and target for each level
        SetObjectives();
        // The totals are static and would otherwise carry kills from a previous play of the scene
        // into this level.
        total_Tiger_Count = 0;
        total_Gorrila_Count = 0;
        total_Zabi_Count = 0;
        total_Stag_Count = 0;
        total_Buffalo_Count = 0;
        total_Giraf_Count = 0;
        total_Hyena_Count = 0;
        total_Croco_Count = 0;
        total_Cheetah_Count = 0;

        scoretextmesh.text = "0";          // Initializing text with 0

        // Cached once so IncreaseCountValue can snap the pop-up back to this position.
        Flash_Tex_Pos = flash_text.transform.localPosition;
        Flash_Script = flash_text.GetComponent<AnimateText>();

        // When the tutorial is shown, enabling the level and scheduling the objective dialog wait
        // until TutorialOk_Button is pressed.
        if (PlayerPrefs.GetInt("Tutorial_Wild") != 1)                 // if tutorial is already shown then it will not appear 
        {
            TutorialDialogue.SetActive(true);

            PlayerPrefs.SetInt("Tutorial_Wild", 1);
            PlayerPrefs.Save();
        }
        else
        {
            TutorialDialogue.SetActive(false);

            EnableLevels();

            // Delay for message of the level
            ObjectiveStripDelay();
        }
    }
    /// <summary>
    /// Every pass of the loop activates the same child, index Level - 1 (Level 3 turns on child 2);
    /// Level must lie between 1 and the child count, otherwise GetChild and the LevelPositions
    /// lookup throw.
    /// </summary>
    void EnableLevels()
    {
        foreach (Transform child in transform)
        {
            transform.GetChild(PlayerPrefs.GetInt("Level") - 1).gameObject.SetActive(true);
        }

        // Player position and rotation according to Level number
        Player_.transform.position = LevelPositions[PlayerPrefs.GetInt("Level") - 1].gameObject.transform.position;
        // Rotation is taken as local Euler angles from the same spawn entry as the position.
        Player_.transform.localEulerAngles = LevelPositions[PlayerPrefs.GetInt("Level") - 1].gameObject.transform.localEulerAngles;
    }
    // Onclick listener of message when Level will start
    public void Objective_Dialog_okBtn_ClickListener()
    {
        // delay all objects for a sec
        StartCoroutine(ObjectiveItemsDelay());

        // Destroying all Camera at initial
        for (int x = 0; x < InitialCams.Length; x++)
        {
            // Runs when the objective dialog's OK is clicked; HUD items appear one second later
            // through ObjectiveItemsDelay, while the player and joystick are enabled immediately.
            Destroy(InitialCams[x].gameObject);
        }

        Player_.SetActive(true);
        // enabling Player script 
        Player_.GetComponent<PlayerScript>().enabled = true;
        //enabling joystick
        JoyStick_obj.SetActive(true);
        if (GetComponent<AudioSource>() != null)
        {
            GetComponent<AudioSource>().PlayOneShot(clickSound);
        }
        // Must run before ObjectiveItemsDelay finishes, because that coroutine looks up the fade
        // object this creates by its name "iTween Camera Fade".
        CamFade();

        ObjectiveDialogue.SetActive(false);
    }
    /// <summary>
    /// Does the same work as the no-tutorial branch of Start, after closing the tutorial.
    /// </summary>
    public void TutorialOk_Button()
    {
        if (GetComponent<AudioSource>() != null)        // Play Sound
        {
            GetComponent<AudioSource>().PlayOneShot(clickSound);
        }
        TutorialDialogue.SetActive(false);
        EnableLevels();
        
        // Delay for message of the level
        ObjectiveStripDelay();
    }

    private void ObjectiveStripDelay()
    {
        StartCoroutine(DelayStrip());
    }
    // Setting different targets for each level
    void SetObjectives()
    {
        // Only levels 1 to 10 are handled; any other value arms no target and leaves every quota
        // untouched.
        switch (PlayerPrefs.GetInt("Level"))
        {
            case 1:
                // Level 1 example: the objective dialog opens after 6 seconds, one tiger is the
                // quota, and the counter reads "/ 1".
                LevelStripDelay = 6;
                TigerTarget.SetActive(true);
                Objective_Tiger_Count = 1;
                Objectives_Count.text = "/ " + Objective_Tiger_Count.ToString();

                Start_Objective_Text.text = "This Tiger is going to attack \non your family! Protect them!!";
                break;
            case 2:
                LevelStripDelay = 2;
                GorrilaTarget.SetActive(true);
                Objective_Gorrila_Count = 2;
                Objectives_Count.text = "/ " + Objective_Gorrila_Count.ToString();

                Start_Objective_Text.text = "Gorillas are Attacking on your\n Friends!!! Go & Kill both of them.";
                break;
            case 3:
                LevelStripDelay = 5;
                CrocoTarget.SetActive(true);
                Objective_Croco_Count = 2;
                Objectives_Count.text = "/ " + Objective_Croco_Count.ToString();

                Start_Objective_Text.text = "Crocodiles are Attacking on young\nchildrens!!! Go & Kill both of them.";
                break;
            case 4:
                LevelStripDelay = 5;
                BuffaloTarget.SetActive(true);
                Objective_Buffalo_Count = 2;
                Objectives_Count.text = "/ " + Objective_Buffalo_Count.ToString();

                Start_Objective_Text.text = "Buffaloes are Destroying your\n Den!!! Go & Kill Both of Them.";
                break;
            case 5:
                LevelStripDelay = 5;
                HyenaTarget.SetActive(true);
                Objective_Hyena_Count = 2;
                Objectives_Count.text = "/ " + Objective_Hyena_Count.ToString();

                Start_Objective_Text.text = "Hyena is Damaging your Eggs!!!\nGo & Kill Hyenas.";
                break;
            case 6:
                LevelStripDelay = 3;
                // The "Stag" fields back the Gazelle objective, matching the "Gazelle" case in
                // IncreaseCountValue.
                StagTarget.SetActive(true);
                Objective_Stag_Count = 3;
                Objectives_Count.text = "/ " + Objective_Stag_Count.ToString();

                Start_Objective_Text.text = "Your Friends are Hungry!!!\nHunt 3 Gazelles for them!";
                break;
            case 7:
                LevelStripDelay = 3;
                ZabiTarget.SetActive(true);
                Objective_Zabi_Count = 3;
                Objectives_Count.text = "/ " + Objective_Zabi_Count.ToString();

                Start_Objective_Text.text = "Your Mates are Hungry!!!\nHunt 3 Zebras for them!";
                break;
            case 8:
                LevelStripDelay = 3;
                CheetahTarget.SetActive(true);
                Objective_Cheetah_Count = 2;
                Objectives_Count.text = "/ " + Objective_Cheetah_Count.ToString();

                Start_Objective_Text.text = "Cheetah has killed a Young Snake!!!\nGo and Kill 2 Cheetahs!";
                break;
            case 9:
                LevelStripDelay = 3;
                GirafTarget.SetActive(true);
                Objective_Giraf_Count = 2;
                Objectives_Count.text = "/ " + Objective_Giraf_Count.ToString();

                Start_Objective_Text.text = "Giraffe is Invading your Slithering\n Area!!! Go & Kill Giraffes.";
                break;
            case 10:
                    // Level 10 has no animal target; the goal is a score of 90, checked in
                    // CheckLevelCompletion.
                    TArget_parent.SetActive(false);
                Start_Objective_Text.text = "Get 90 Score to Stay Alive \nand to Complete Episode!!!";
                break;
        }
    }
    // Set Level Targets
    void CheckLevelCompletion()
    {
        // Compares the current level's kill total with its quota. Level 2 example: quota 2, first
        // gorilla kill gives 1 < 2 and plays the kill camera, the second gives 2 >= 2 and
        // completes the level.
        switch (PlayerPrefs.GetInt("Level"))
        {
            case 1:
                Total_Objectives.text = total_Tiger_Count.ToString();
                if (total_Tiger_Count >= Objective_Tiger_Count)
                {
                    LevelCompleted();
                }
                else
                {
                    // Any kill that leaves the quota unmet, including a kill of a different
                    // species, plays the slow-motion kill camera.
                    PlayTargetAnimation();
                }
                break;
            case 2:
                Total_Objectives.text = total_Gorrila_Count.ToString();
                if (total_Gorrila_Count >= Objective_Gorrila_Count)
                {
                    LevelCompleted();
                }
                else
                {
                    PlayTargetAnimation();
                }
                break;
            case 3:
                Total_Objectives.text = total_Croco_Count.ToString();
                if (total_Croco_Count >= Objective_Croco_Count)
                {
                    LevelCompleted();
                }
                else
                {
                    PlayTargetAnimation();
                }
                break;
            case 4:
                Total_Objectives.text = total_Buffalo_Count.ToString();
                if (total_Buffalo_Count >= Objective_Buffalo_Count)
                {
                    LevelCompleted();
                }
                else
                {
                    PlayTargetAnimation();
                }
                break;
            case 5:
                Total_Objectives.text = total_Hyena_Count.ToString();
                if (total_Hyena_Count >= Objective_Hyena_Count)
                {
                    LevelCompleted();
                }
                else
                {
                    PlayTargetAnimation();
                }
                break;
            case 6:
                Total_Objectives.text = total_Stag_Count.ToString();
                if (total_Stag_Count >= Objective_Stag_Count)
                {
                    LevelCompleted();
                }
                else
                {
                    PlayTargetAnimation();
                }
                break;
            case 7:
                Total_Objectives.text = total_Zabi_Count.ToString();
                if (total_Zabi_Count >= Objective_Zabi_Count)
                {
                    LevelCompleted();
                }
                else
                {
                    PlayTargetAnimation();
                }
                break;
            case 8:
                Total_Objectives.text = total_Cheetah_Count.ToString();
                if (total_Cheetah_Count >= Objective_Cheetah_Count)
                {
                    LevelCompleted();
                }
                else
                {
                    PlayTargetAnimation();
                }
                break;
            case 9:
                Total_Objectives.text = total_Giraf_Count.ToString();
                if (total_Giraf_Count >= Objective_Giraf_Count)
                {
                    LevelCompleted();
                }
                else
                {
                    PlayTargetAnimation();
                }
                break;
            case 10:
                // Reads the score IncreaseCountValue saved just before this call; below 90 nothing
                // happens, so level 10 kills never play the kill camera.
                if (PlayerPrefs.GetInt("ScoreValue") >= 90)
                {
                    LevelCompleted();
                }
                break;
        }
    }
    // Increasing Objective Count according to which animal is killed
    public void IncreaseCountValue(string name)
    {
        // The name must match one of these strings exactly; any other name changes no count and no
        // score, but the pop-up, save and completion check below still run.
        switch (name)
        {
            case "Tiger":
                total_Tiger_Count++;
                ScoreValue = ScoreValue + Scoring.TigerScore;
                flash_text.text = "TIGER + " + Scoring.TigerScore;
                break;
            case "Gorilla":
                total_Gorrila_Count++;
                ScoreValue = ScoreValue + Scoring.GorrilaScore;
                flash_text.text = "GORILLA + " + Scoring.GorrilaScore;
                break;
            case "Crocodile":
                total_Croco_Count++;
                ScoreValue = ScoreValue + Scoring.crocoScore;
                flash_text.text = "Crocodile + " + Scoring.crocoScore;
                break;
            case "Buffalo":
                total_Buffalo_Count++;
                ScoreValue = ScoreValue + Scoring.BuffaloScore;
                flash_text.text = "Buffalo + " + Scoring.BuffaloScore;
                break;
            case "Hyena":
                total_Hyena_Count++;
                ScoreValue = ScoreValue + Scoring.HyenaScore;
                flash_text.text = "Hyena + " + Scoring.HyenaScore;
                break;
            case "Giraffe":
                total_Giraf_Count++;
                ScoreValue = ScoreValue + Scoring.GirafScore;
                flash_text.text = "Giraffe + " + Scoring.GirafScore;
                break;
            case "Zebra":
                total_Zabi_Count++;
                ScoreValue = ScoreValue + Scoring.zabiScore;
                flash_text.text = "Zebra + " + Scoring.zabiScore;
                break;
            case "Cheetah":
                total_Cheetah_Count++;
                ScoreValue = ScoreValue + Scoring.CheetahScore;
                flash_text.text = "Cheetah + " + Scoring.CheetahScore;
                break;
            case "Gazelle":
                total_Stag_Count++;
                ScoreValue = ScoreValue + Scoring.StagScore;
                flash_text.text = "Gazelle + " + Scoring.StagScore;
                break;
        }

        // animating score

        flash_text.transform.localPosition = Flash_Tex_Pos;
        // Re-enabling AnimateText and setting its alpha to 1 restarts the pop-up fully visible
        // from its start position.
        if (Flash_Script)
        {
            Flash_Script.enabled = true;
        }
        flash_text.GetComponent<AnimateText>().alphaValue = 1;

        scoretextmesh.text = ScoreValue.ToString();
        // Saved before CheckLevelCompletion because the level 10 rule reads the score from
        // PlayerPrefs, not from ScoreValue.
        PlayerPrefs.SetInt("ScoreValue", ScoreValue);
        PlayerPrefs.Save();
        
        // Clears the pop-up text after 0.5 seconds of scaled time; if a kill camera sets timeScale
        // to 0.2, that becomes about 2.5 real seconds.
        StartCoroutine(delay());
        CheckLevelCompletion();
    }

    // Fade effect when game is started
    void CamFade()
    {
        // Adds the iTween camera fade overlay, then fades the view in from an amount of 0.5.
        iTween.CameraFadeAdd();
        iTween.CameraFadeFrom(iTween.Hash("amount", 0.5));
    }
    // Disabling UIs according to control
    public void HideControls()             // For handling when Player sees himself through 3rd person view  or through public view
    {
        MainCanvas.SetActive(false);
        JoyStick_obj.SetActive(false);
    }
    // Pause button 
    public void PauseBtnOnClickListener()
    {
        // Pausing disables PlayerScript and hides the HUD; Time.timeScale is left as it is.
        Player_.GetComponent<PlayerScript>().enabled = false;
        PauseDialog.SetActive(true);
        Time_.SetActive(false);
        Score_.SetActive(false);
        JoyStick_obj.SetActive(false);
        Target.SetActive(false);
        LifeBtn.SetActive(false);
        GlobaLife_.SetActive(false);
        AttackBtn.SetActive(false);
        PAuseBtn.SetActive(false);
        RunPower.SetActive(false);
        RunBtn.SetActive(false);
        MapMini.SetActive(false);
        GetComponent<AudioSource>().PlayOneShot(clickSound);
        // Shows the ad from AdNetwork after the pause dialog is opened.
        AdNetwork.Game_Over_Pause_Ads();
    }
    public void RestartBtnOnClickListener()
    {
        if (GetComponent<AudioSource>() != null)
        {
            GetComponent<AudioSource>().PlayOneShot(clickSound);
        }
        // The "Mode" preference picks the scene to reload; any value other than "critter" or
        // "wild" loads nothing.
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
    /// <summary>
    /// Does not turn GlobaLife_ back on, which pause hid; Target comes back except on level 10.
    /// </summary>
    public void ResumeBtnOnClickListener()
    {
        if (GetComponent<AudioSource>() != null)
        {
            GetComponent<AudioSource>().PlayOneShot(clickSound);
        }
        Player_.GetComponent<PlayerScript>().enabled = true;
        PauseDialog.SetActive(false);
        Time_.SetActive(true);
        Score_.SetActive(true);
        JoyStick_obj.SetActive(true);
        LifeBtn.SetActive(true);
        AttackBtn.SetActive(true);
        PAuseBtn.SetActive(true);
        RunPower.SetActive(true);
        RunBtn.SetActive(true);
        MapMini.SetActive(true);
        if (PlayerPrefs.GetInt("Level") != 10)
        {
            Target.SetActive(true);
        }
    }
    
    
    public void HomeBtnOnClickListener()
    {
        if (GetComponent<AudioSource>() != null)
        {
            GetComponent<AudioSource>().PlayOneShot(clickSound);
        }
        SceneManager.LoadScene("Home");
    }
    /// <summary>
    /// Shared by both the win and loss paths to freeze the player and hide every HUD element,
    /// GlobaLife_ included.
    /// </summary>
    public void LevelEndMessage()
    {
        Player_.GetComponent<PlayerScript>().enabled = false;
        Score_.SetActive(false);
        Time_.SetActive(false);
        Target.SetActive(false);
        LifeBtn.SetActive(false);
        AttackBtn.SetActive(false);
        PAuseBtn.SetActive(false);
        RunPower.SetActive(false);
        RunBtn.SetActive(false);
        JoyStick_obj.SetActive(false);
        GlobaLife_.SetActive(false);
        MapMini.SetActive(false);
    }
    public void LevelCompleted()
    {
        LevelEndMessage();
        // The "LevelEnd" preference records the outcome, "complete" here and "GameOver" on both
        // failure paths.
        PlayerPrefs.SetString("LevelEnd", "complete");
        PlayerPrefs.Save();

        // The wait is in scaled time and timeScale drops to 0.2 right after, so the 2.5-second
        // delay lasts about 12.5 real seconds and the following 0.5 seconds about 2.5.
        StartCoroutine(LevelEndMessageDisplay("Congratulations...\nMission Completed!!!"));

        // Slow Motion
        Time.timeScale = .2F;

        if (Snake2_.activeInHierarchy)
        {
            // Snake2_ is enlarged to 8 on every axis for the cinematic; after a kill camera
            // ResetTargetAnimation sets it to (8, 8, 2.5).
            Snake2_.transform.localScale = new Vector3(8f, 8f, 8f);
        }

        PlayerMainCam.GetComponent<Camera>().enabled = false;
        PlayerSecondCam.GetComponent<Camera>().enabled = true;
        
        PlayerSecondCam.GetComponent<Animation>().Play();
        // Snake1_ is checked first, so if both snakes are active only Snake1_ plays its attack.
        if (Snake1_.activeInHierarchy)
        {
            Snake1_.GetComponent<Animation>().CrossFade("attack");
        }
        else if (Snake2_.activeInHierarchy)
        {
            Snake2_.GetComponent<Animator>().SetTrigger("Get_hit");
        }
    }
    /// <summary>
    /// Plays the same slow-motion camera and snake animation as a win, but hides the canvas,
    /// minimap and joystick instead of ending the level, and hands back control through
    /// ResetTargetAnimation.
    /// </summary>
    public void PlayTargetAnimation()
    {
        Player_.GetComponent<PlayerScript>().enabled = false;

        // Slow Motion
        Time.timeScale = .2F;

        if (Snake2_.activeInHierarchy)
        {
            Snake2_.transform.localScale = new Vector3(8f, 8f, 8f);
        }

        PlayerMainCam.GetComponent<Camera>().enabled = false;
        PlayerSecondCam.GetComponent<Camera>().enabled = true;

        PlayerSecondCam.GetComponent<Animation>().Play();
        if (Snake1_.activeInHierarchy)
        {
            Snake1_.GetComponent<Animation>().CrossFade("attack");
        }
        else if (Snake2_.activeInHierarchy)
        {
            Snake2_.GetComponent<Animator>().SetTrigger("Get_hit");
        }

        MainCanvas.SetActive(false);
        MapMini.SetActive(false);
        JoyStick_obj.SetActive(false);

        // Restores normal speed, cameras and controls once the kill camera has played.
        StartCoroutine(ResetTargetAnimation());
    }
    // Level Lost message
    public void LevelFailed()
    {
        // Unlike LevelCompleted, neither failure path plays a snake animation; only the camera
        // switch and slow motion run.
        LevelEndMessage();
        PlayerPrefs.SetString("LevelEnd", "GameOver");
        PlayerPrefs.Save();

        StartCoroutine(LevelEndMessageDisplay("You Lost Life!!!\nMission Failed."));

        if (Snake2_.activeInHierarchy)
        {
            Snake2_.transform.localScale = new Vector3(8f, 8f, 8f);
        }
   
        // slow moition
        Time.timeScale = .2F;
        PlayerMainCam.GetComponent<Camera>().enabled = false;
        PlayerSecondCam.GetComponent<Camera>().enabled = true;
        PlayerSecondCam.GetComponent<Animation>().Play();
    }
    public void TimesUpLevelFailed()
    {
        LevelEndMessage();
        PlayerPrefs.SetString("LevelEnd", "GameOver");
        PlayerPrefs.Save();

        StartCoroutine(LevelEndMessageDisplay("Time's Up!!!\nMission Failed."));

        if (Snake2_.activeInHierarchy)
        {
            Snake2_.transform.localScale = new Vector3(8f, 8f, 8f);
        }

        // slow moition
        Time.timeScale = .2F;
        PlayerMainCam.GetComponent<Camera>().enabled = false;
        PlayerSecondCam.GetComponent<Camera>().enabled = true;
        PlayerSecondCam.GetComponent<Animation>().Play();
    }
    /// <summary>
    /// Waits one second of scaled time, then fires Snake2_'s "Get_hit" trigger if that snake is
    /// active.
    /// </summary>
    IEnumerator AttackAnimations()
    {
        yield return new WaitForSeconds(1f);
        if (Snake2_.activeInHierarchy)
        {
            Snake2_.GetComponent<Animator>().SetTrigger("Get_hit");
        }
    }
    // Delaying message
    IEnumerator LevelEndMessageDisplay(string value)
    {
        // Shows the end dialog with the given text, then LevelEndDelay loads the level-end scene.
        yield return new WaitForSeconds(2.5f);
        EndDialogue.SetActive(true);
        EndDialogue.GetComponentInChildren<Text>().text = value;
        StartCoroutine(LevelEndDelay());
    }
    IEnumerator LevelEndDelay()
    {
        // Loads the scene while timeScale is still 0.2; Start puts it back to 1 whenever this
        // scene is loaded again.
        yield return new WaitForSeconds(.5f);
        SceneManager.LoadScene("LEvelEnd");
    }

    IEnumerator DelayStrip()
    {
        // Uses the per-level delay from SetObjectives, so SetObjectives must have run first, which
        // Start ensures.
        yield return new WaitForSeconds(LevelStripDelay);
        ObjectiveDialogue.SetActive(true);
    }
    IEnumerator ObjectiveItemsDelay()
    {
        // One second after the objective is confirmed, this brings in the HUD, the target display
        // (not on level 10) and all minimap markers.
        yield return new WaitForSeconds(1f);
        Time_.SetActive(true);
        Score_.SetActive(true);
        PAuseBtn.SetActive(true);
        AttackBtn.SetActive(true);
        LifeBtn.SetActive(true);
        if (PlayerPrefs.GetInt("Level") != 10)
        {
            Target.SetActive(true);
        }
        MapMini.SetActive(true);
        RunPower.SetActive(true);
        RunBtn.SetActive(true);

        for(int i=0; i<TigerMaps.Length; i++)
        {
            TigerMaps[i].gameObject.SetActive(true);
        }
        for (int i = 0; i < GorrilaMaps.Length; i++)
        {
            GorrilaMaps[i].gameObject.SetActive(true);
        }
        for (int i = 0; i < CrocoMaps.Length; i++)
        {
            CrocoMaps[i].gameObject.SetActive(true);
        }
        for (int i = 0; i < BuffaloMaps.Length; i++)
        {
            BuffaloMaps[i].gameObject.SetActive(true);
        }
        for (int i = 0; i < HyenaMaps.Length; i++)
        {
            HyenaMaps[i].gameObject.SetActive(true);
        }
        for (int i = 0; i < GirafMaps.Length; i++)
        {
            GirafMaps[i].gameObject.SetActive(true);
        }
        for (int i = 0; i < ZabiMaps.Length; i++)
        {
            ZabiMaps[i].gameObject.SetActive(true);
        }
        for (int i = 0; i < CheetahMaps.Length; i++)
        {
            CheetahMaps[i].gameObject.SetActive(true);
        }
        for (int i = 0; i < StagMaps.Length; i++)
        {
            StagMaps[i].gameObject.SetActive(true);
        }

        // GameObject.Find returns null when no active object has this name, so this line depends
        // on CamFade having created the fade object.
        GameObject.Find("iTween Camera Fade").SetActive(false);
    }

    IEnumerator delay()
    {
        // Scaled time, so slow motion stretches how long the pop-up text stays visible.
        yield return new WaitForSeconds(0.5f);
        flash_text.text = string.Empty;
    }
    IEnumerator ResetTargetAnimation()
    {
        // Runs in scaled time under the 0.2 set by PlayTargetAnimation, so 2.7 seconds here take
        // about 13.5 real seconds.
        yield return new WaitForSeconds(2.7f);

        // Normal Game Speed
        Time.timeScale = 1f;
        Player_.GetComponent<PlayerScript>().enabled = true;

        if (Snake2_.activeInHierarchy)
        {
            // Snake2_'s depth goes back to 2.5 while width and height stay at 8.
            Snake2_.transform.localScale = new Vector3(8f, 8f, 2.5f);
        }

        PlayerMainCam.GetComponent<Camera>().enabled = true;
        PlayerSecondCam.GetComponent<Camera>().enabled = false;
        MainCanvas.SetActive(true);
        JoyStick_obj.SetActive(true);
        MapMini.SetActive(true);
        JoyStick_obj_MAin.transform.localPosition = Vector3.zero;

    }
}
