/*
 * Holds the health of one animal and handles its death. Every decreaseHealth call takes
 * HealthFactor off a value that starts at 1 and shrinks the shared health bar to match. When
 * health drops below 0.1, the animal's movement scripts are removed, its death animation and sound
 * are played, GameManager is told which animal died, and the object is destroyed 2.7 seconds
 * later. Hits are ignored while the player's DieCheck is set and after the animal is dead.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Health : MonoBehaviour
{
    /// <summary>
    /// Share of the full bar lost per hit; with 0.25, health goes 1, 0.75, 0.5, 0.25, 0, so the
    /// fourth hit kills.
    /// </summary>
    public float HealthFactor;
    public Text GlobalName;
    /// <summary>
    /// Its x scale is set to the remaining health, so the bar length runs from 1 (full) toward 0.
    /// </summary>
    public GameObject HealthBarGlobal;
    public string DeathAnimationName;
    public string AttackAnimationName;
    public string IDleAnimationName;

    public GameObject Player_Main;
    public GameObject PlayerHealthBar;                                  // Player health Bar for times when animals will attack
    public float PlayerHealthDecreaseFactor;                            // Player health decrease rate

    public GameObject GameManager_;
    public SoundManager_ Sounds;                                        // Sounds of animals
    public GameObject[] AnimationSnakes;                                // Effects of killing animals
    /// <summary>
    /// Passed with the animal's name to the sound manager's AnimalDeathSound.
    /// </summary>
    public float AnimalDeathSoundDelay;																		// Delay of the death sound

    public GameObject AreaCollider;                 // For removing collider when lion is defeated who spawns on opposite of player view

    private Animation Anims;                        // Attacking animations
    private GameManager Game_Manager;
    private LevelAnimalAnimations Level_Animal_Animations_;
    private Animal_Initial Animal_Initial_;                             // For removing animation component from defeated animal
    private Animal_Initial2 Animal_Initial2_;                             // For removing animation component from defeated animal
    /// <summary>
    /// Starts at 1 for full health; once it is at or below 0.1 the guard in decreaseHealth ignores
    /// every further hit, so a death is reported only once.
    /// </summary>
    public float Health_Remaining=1;
    private PlayerScript player_Script_Instance;

    /// <summary>
    /// Caches components; the optional animal scripts are stored only when present, so the death
    /// code can skip the ones this animal lacks.
    /// </summary>
    void Start()
    {
        Anims = GetComponent<Animation>();
        Game_Manager = GameManager_.GetComponent<GameManager>();
        if (Player_Main != null)
        {
            player_Script_Instance = Player_Main.GetComponent<PlayerScript>();
        }
        if (GetComponent<LevelAnimalAnimations>())
        {
            Level_Animal_Animations_ = GetComponent<LevelAnimalAnimations>();
        }
        if (GetComponent<Animal_Initial2>())
        {
            Animal_Initial2_ = GetComponent<Animal_Initial2>();
        }
        if (GetComponent<Animal_Initial>())
        {
            Animal_Initial_ = GetComponent<Animal_Initial>();
        }
    }

    // Health remaining Reduction
    public void decreaseHealth()
    {
        // Uses the cached PlayerScript, so Player_Main must be assigned for hits to be processed.
        if (!player_Script_Instance.DieCheck)
        {
            if (Health_Remaining > 0.1f)
            {
                GlobalName.text = gameObject.name;
                Health_Remaining -= HealthFactor;
                HealthBarGlobal.transform.localScale = new Vector3(Health_Remaining, HealthBarGlobal.transform.localScale.y, 1);
                // Death branch, entered by the hit that takes health under 0.1.
                if (Health_Remaining < 0.1f || Health_Remaining == 0)
                {
                    gameObject.layer = 0;
                    // The movement and animation scripts are destroyed first so they stop driving
                    // the Animation component before the death clip is cross-faded.
                    if (Level_Animal_Animations_)
                    {
                        Destroy(Level_Animal_Animations_);
                    }
                    if (Animal_Initial2_)
                    {
                        Destroy(Animal_Initial2_);
                    }
                    if (Animal_Initial_)
                    {
                        Destroy(Animal_Initial_);
                    }
                    Anims.CrossFade(DeathAnimationName);
                    if (this.gameObject.name.Equals("Zebra"))
                    {
                        // The zebra's death clip plays at double speed.
                        Anims[DeathAnimationName].speed = 2;
                    }
                    this.gameObject.tag = "Untagged";
                    this.gameObject.layer = 0;
                    HealthBarGlobal.transform.parent.gameObject.SetActive(false);
                    // The object's name is the key GameManager matches, so it must read exactly
                    // "Tiger", "Gorilla", "Zebra" and so on for the kill to count.
                    Game_Manager.IncreaseCountValue(this.gameObject.name);                        // Increase Objective Count value
                    Game_Manager.isEnemyDied = true;
                    Sounds.AnimalDeathSound(this.gameObject.name, AnimalDeathSoundDelay);                                    // Play death sound
                    StartCoroutine(Snakes_Animation());
                    Debug.Log("health");
                    if (AreaCollider != null)
                    {
                        Destroy(AreaCollider);
                    }
                    // The 2.7-second delay lets the death animation and the snake coroutine run
                    // before removal.
                    Destroy(this.gameObject, 2.7f);                                          // destroy this object
                }
            }
        }
    }
    // Stopping snake animations after killing animal
    IEnumerator Snakes_Animation()
    {
        // 2.6 seconds is just under the 2.7-second destroy delay, so this coroutine on the same
        // object gets to run before the object is destroyed.
        yield return new WaitForSeconds(2.6f);
        foreach (GameObject anim in AnimationSnakes)
        {
            // Entries already destroyed compare equal to null in Unity and are skipped.
            if (anim != null)
            {
                Destroy(anim.gameObject.GetComponent<BasicAnimatorController>());
            }
        }
    }
}
