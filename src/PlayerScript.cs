/*
 * Drives the player snake and the enemy animals near it. Start picks the snake model, skin and
 * camera views from saved preferences. Each Update then scans for enemies on a layer mask, walks
 * them toward the player, lets them attack and shows their health bar, then turns joystick input
 * into CharacterController movement with gravity and animation. Snake1 is animated through a
 * legacy Animation component and Snake2 through an Animator, so every animation step branches on
 * PlayerObject. The attack and run buttons start coroutines that reopen their cooldown flags
 * later, and enemy hits shrink a health bar until Die ends the run.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
/// <summary>
/// This attribute guarantees the CharacterController that Start fetches.
/// </summary>
[RequireComponent(typeof(CharacterController))]
public class PlayerScript : MonoBehaviour
{
    public GameObject moveJoystickObject;
    private JoyStick moveJoystick;
    GameObject PlayerObject;
    public GameObject Snake1, Snake2;
    public float speed = 5.0F;
    public float jumpSpeed = 1.0F;
    private bool canJump = true;
    float finalSpeed;
    private Vector3 moveDirection = Vector3.zero;
    CharacterController character;
    private Vector3 velocity = Vector3.zero;

    public float radius = 5.0F;
    /// <summary>
    /// Layer mask for the OverlapSphere enemy scan in Update; only colliders on these layers are
    /// treated as enemies.
    /// </summary>
    int zmask = 512;

    /// <summary>
    /// Index into camerass used by switchcamra; it starts at 0, so the first call moves to the
    /// second view.
    /// </summary>
    int currentindexcamra;

    public GameObject[] Snake1Views;
    public GameObject[] Snake2Views;

    /// <summary>
    /// Whatever the inspector holds here is replaced in ActiveSnake by a copy of the selected
    /// snake's view list.
    /// </summary>
    public GameObject[] camerass;
    public GameObject Player_Camera;
    int zmask_Simple = 1024;

    /// <summary>
    /// While this is false, DecreasePlayerHealth does nothing. PlayerHealthDelay sets it back after
    /// two seconds, so the player takes at most one hit every two seconds.
    /// </summary>
    bool IsDecreasePlayer_Health = true;
    float distance;
    public GameObject DistanceObject;
    public Text GlobalName;
    public GameObject HealthBarGlobal;
    public GameObject PlayerHealthBar;
    public GameObject PowerBar, PowerBtn;

    public Sprite PowerDisableSprite, PowerEnableSprite;

    //for Level
    public GameManager GameManager_Instance;

    public GameObject Sound_manager;

    public GameObject Snake1_Body;
    public GameObject Snake2_Body;
    public Material[] Snake1_Skins;
    public Material[] Snake2_Skins; 
  
    /// <summary>
    /// Distance an approaching enemy moves each frame. It is not scaled by Time.deltaTime, so at 60
    /// frames per second it comes to 4.2 units per second.
    /// </summary>
    float EnemyMoveSpeed = 0.07f;

    /// <summary>
    /// Amount taken off the player health bar's x scale per hit. With 0.25 and a full bar of 1, the
    /// bar goes 0.75, 0.5, 0.25, then 0; that last value is below 0.1 and triggers Die on the
    /// fourth hit.
    /// </summary>
    public float PlayerHealthDecreaseFactor;
    bool isFollow = true;

    /// <summary>
    /// Cleared only by Die; it stops the enemy chase and all joystick movement.
    /// </summary>
    bool isPlayer_Not_Died = true;
    public bool DieCheck = false;

    bool IsAttackReady = true;
    bool ManageRun_Power = true;
    /// <summary>
    /// CurrentAnimal and EnemyAnimal_Script hold the enemy handled last in the Update scan.
    /// DecreasePlayerHealth uses that script when the player dies.
    /// </summary>
    GameObject CurrentAnimal; 
    GameObject RayCastObject;
    /// <summary>
    /// Attack_Btn sets this for one second so that Snake1's move and idle cross-fades in Update do
    /// not replace the attack clip.
    /// </summary>
    bool ISAttackingSnake1 = false;
    public bool ISMovementStared;  
    Animation Player_Object_Anims;
    Animator Player_Object_Animtr;

    EnemyAnimals EnemyAnimal_Script;
    Health Health_Script;
    SoundManager_ Sound_Manager_Instance;
    Animation anims;
    RaycastHit hit;

    void Start()
    {
        // ActiveSnake must run before anything reads PlayerObject, camerass or the animation
        // components it sets.
        ActiveSnake();
        moveJoystick = moveJoystickObject.GetComponent<JoyStick>();
        character = GetComponent<CharacterController>();
        Sound_Manager_Instance = Sound_manager.GetComponent<SoundManager_>();
        anims = PowerBar.GetComponent<Animation>();
    }

    /// <summary>
    /// This method is used to activate selected snake.
    /// </summary>
    public void ActiveSnake()
    {
        // A stored value other than these two cases leaves PlayerObject unassigned for the code
        // after the switch.
        switch (PlayerPrefs.GetString("SelectedCArs"))
        {
            case "Snake_1":
                PlayerObject = Snake1;

                foreach (Material item in Snake1_Skins)
                {
                    // Skins match by exact material name. With no match the body keeps its current
                    // material, and if names repeat the last match wins.
                    if (item.name.Equals(PlayerPrefs.GetString("SkinColor")))
                    {
                        Snake1_Body.GetComponent<SkinnedMeshRenderer>().material = item;
                    }
                }

                // A fresh array sized to the chosen snake's views, so switchcamra cycles only
                // through those.
                camerass = new GameObject[Snake1Views.Length];
                for (int i = 0; i < Snake1Views.Length; i++)
                {
                    camerass[i] = Snake1Views[i];
                }
                break;
            case "Snake_2":
                PlayerObject = Snake2;

                foreach (Material item in Snake2_Skins)
                {
                    if (item.name.Equals(PlayerPrefs.GetString("SkinColor")))
                    {
                        Snake2_Body.GetComponent<SkinnedMeshRenderer>().material = item;
                    }
                }

                camerass = new GameObject[Snake2Views.Length];
                for (int i = 0; i < Snake2Views.Length; i++)
                {
                    camerass[i] = Snake2Views[i];
                }
                break;
        }
        // Only the component each model has is fetched; the other reference stays null, and the
        // code below reads only the one that matches the snake.
        if (PlayerObject.GetComponent<Animation>())
        {
            Player_Object_Anims = PlayerObject.GetComponent<Animation>();
        }
        if (PlayerObject.GetComponent<Animator>())
        {
            Player_Object_Animtr = PlayerObject.GetComponent<Animator>();
        }
        PlayerObject.SetActive(true);
        // The model needs a child named Raycaster; delaySnakeAttackCheck reads its SnakeCollision
        // component.
        RayCastObject = PlayerObject.transform.Find("Raycaster").gameObject;
    }

    void Update()
    {

        // The scan radius is 32 around the player, but the ranges below are measured from each
        // enemy to DistanceObject.
        Collider[] hitColliders = Physics.OverlapSphere(gameObject.transform.position, 32f, zmask);
        if (hitColliders.Length > 0)
        {
            for (int i = 0; i < hitColliders.Length; i++)
            {
                    float dis = Vector3.Distance(hitColliders[i].gameObject.transform.position, DistanceObject.transform.position);
                    
                    CurrentAnimal = hitColliders[i].gameObject;
                    if (CurrentAnimal != null || CurrentAnimal.activeInHierarchy)
                    {
                        EnemyAnimal_Script = CurrentAnimal.GetComponent<EnemyAnimals>();
                        Health_Script = CurrentAnimal.GetComponent<Health>();
                        // Within 23 units of a living player the enemy faces the player and closes
                        // in. Otherwise it plays its out-of-range animation and the shared health
                        // bar is hidden.
                        if (dis < 23f && isPlayer_Not_Died)
                        {

                            ISMovementStared = true;
                            CurrentAnimal.transform.LookAt(PlayerObject.transform);
                            // Traced ranges: at 15 the enemy walks and the bar is hidden; at 8 it
                            // walks and the bar shows; at 4 it attacks and DecreasePlayerHealth
                            // runs. At exactly 6 it neither walks nor attacks.
                            if (dis > 6)
                            {
                                if (EnemyAnimal_Script.I_Can_Move)
                                {
                                    // LookAt has just turned the enemy, so its forward axis points
                                    // straight at the player.
                                    CurrentAnimal.gameObject.transform.position += CurrentAnimal.gameObject.transform.forward * EnemyMoveSpeed;
                                    EnemyAnimal_Script.Play_WalkAnims();
                                }
                                else
                                {
                                    EnemyAnimal_Script.Area_Exit_Anims();
                                }
                            }
                            else if(dis <6)
                            {
                                EnemyAnimal_Script.Attack_Anims();
                                DecreasePlayerHealth();

                            }
                            

                            // Every enemy in range writes the same HealthBarGlobal, so with
                            // several enemies the last one processed decides what it shows.
                            if (dis < 10f)
                            {
                                if (isPlayer_Not_Died)
                                {
                                    HealthBarGlobal.transform.parent.gameObject.SetActive(true);
                                    if (Health_Script)
                                    {
                                        // The bar's x scale is taken directly from
                                        // Health_Remaining.
                                        HealthBarGlobal.transform.localScale = new Vector3(Health_Script.Health_Remaining, HealthBarGlobal.transform.localScale.y, 1);
                                    }
                                    EnemyAnimal_Script.GlobalImage_for_Life();
                                }
                            }
                            else
                            {
                                HealthBarGlobal.transform.parent.gameObject.SetActive(false);
                            }
                        }
                        else
                        {
                            EnemyAnimal_Script.Out_Of_Distance_Limit_Anims();
                            HealthBarGlobal.transform.parent.gameObject.SetActive(false);
                            EnemyAnimal_Script.GlobalImage_for_Life();
                        }
                    }
            }
        }


        // IsAttackReady is false for one second after an attack, which also freezes steering and
        // movement.
        if (isPlayer_Not_Died && IsAttackReady)
        {
            // The stronger axis sets the speed. At (0.3, -0.8) with speed 5, finalSpeed is 4, and
            // since y is negative the snake moves backwards at 4.
            var tempVerValue = new Vector2(Mathf.Abs(moveJoystick.GetPosition().x), Mathf.Abs(moveJoystick.GetPosition().y));
            
            finalSpeed = speed * (tempVerValue.x > tempVerValue.y ? tempVerValue.x : tempVerValue.y);

            Vector3 forwardVector = transform.TransformDirection(Vector3.forward);
            if (moveJoystick.GetPosition().y < 0)
            {
                // SimpleMove takes a speed in units per second and applies gravity itself; the
                // Move call below adds this script's own fall.
                character.SimpleMove(forwardVector * -finalSpeed);
            }
            else
            {
                character.SimpleMove(forwardVector * finalSpeed);
            }

            // Joystick x turns the snake by that many degrees each frame, not per second.
            transform.Rotate(0, moveJoystick.GetPosition().x, 0);

            // On the ground the fall starts again from rest; after this line moveDirection.y is
            // negative, so the moveDirection.y <= 0 checks below pass.
            if (character.isGrounded)
            {
                moveDirection.y = 0;
            }
            // Fall speed grows by 13 units per second every second. The x and z of moveDirection
            // stay zero, so this Move is purely vertical.
            moveDirection.y -= 13f * Time.deltaTime;
            character.Move(moveDirection * Time.deltaTime);

            if (Mathf.Abs(moveJoystick.GetPosition().y) > 0)
            {
                // A light push, under 0.5, plays move at whatever speed the clip last had.
                if (Mathf.Abs(moveJoystick.GetPosition().y) < 0.5f && moveDirection.y <= 0)
                {
                    if (PlayerObject == Snake1)
                    {
                        if (!ISAttackingSnake1)
                        {
                            Player_Object_Anims.CrossFade("move");

                        }
                    }
                    else if (PlayerObject == Snake2)
                    {
                        Player_Object_Animtr.SetBool("Walk", true);
                    }
                }
            }

            if (Mathf.Abs(moveJoystick.GetPosition().y) >= 0.5f)
            {
                if (PlayerObject == Snake1)
                {

                    if (!ISAttackingSnake1)
                    {
                        // Once set, the move clip keeps speed 0.6, as nothing here resets it.
                        Player_Object_Anims["move"].speed = 0.6f;
                        if (moveDirection.y <= 0)
                        {
                            Player_Object_Anims.CrossFade("move");
                        }
                    }
                }
                else if (PlayerObject == Snake2)
                {
                    Player_Object_Animtr.SetBool("Walk", true);
                }
            }
            else if (moveJoystick.GetPosition().y == 0 && moveDirection.y <= 0)
            {
                if (PlayerObject == Snake1)
                {
                    if (!ISAttackingSnake1)
                    {
                        Player_Object_Anims.CrossFade("idle2");
                    }
                }
                else if (PlayerObject == Snake2)
                {
                    Player_Object_Animtr.SetBool("Walk", false);
                }
            }
        }

       // This call sits outside the gate above, so the run power bar keeps draining or refilling
       // during an attack lockout and after the player dies.
       DecreaseRun_Power();
    }

    public void switchcamra()
    {
        // Views cycle in order and wrap around: with three views the target goes 1, 2, 0, 1.
        currentindexcamra += 1;
        Debug.Log("camrain");
        if (currentindexcamra < camerass.Length)
        {
            Player_Camera.GetComponent<SmoothFollow>().target = camerass[currentindexcamra].gameObject.transform;
        }
        else
        {
            currentindexcamra = 0;
            Player_Camera.GetComponent<SmoothFollow>().target = camerass[currentindexcamra].gameObject.transform;
        }
    }

    //when player press attack button
    public void Attack_Btn()
    {
        // One press locks movement and further attacks for one second. The hit itself is only
        // decided when delaySnakeAttackCheck runs.
        if (IsAttackReady)
        {
            ISAttackingSnake1 = true;
            StartCoroutine(delayAttackCheck());
            if (PlayerObject == Snake1)
            {
                Player_Object_Anims.CrossFade("attack");
            }
            else if (PlayerObject == Snake2)
            {
                Player_Object_Animtr.SetBool("Walk", false);
                Player_Object_Animtr.SetTrigger("Atack");
            }

            Sound_Manager_Instance.AttackSound_Snake();
            StartCoroutine(delaySnakeAttackCheck(1));
            IsAttackReady = false;
        }

    }

    //Below code is used to manage Run power of snake player
    public void Run_Btn()
    {
        if (ManageRun_Power)
        {
            speed = 5;
            // Running sets speed to 5 and freezes the bar's PowerBarAnimation while
            // DecreaseRun_Power drains the bar.
            anims["PowerBarAnimation"].speed = 0.0f;
            RunPower = true;
        }
        // The click sound is tied to the button sprite, so it stays silent while power is on
        // cooldown.
        if(PowerBtn.GetComponent<Image>().sprite == PowerEnableSprite)
        {
            Sound_Manager_Instance.Click_Sound();
        }
    }

    bool RunPower = false;
    /// <summary>
    /// Called every frame. Running drains 0.005 from the bar's x scale per frame, so a full bar of
    /// 1 empties in 200 frames, about 3.3 seconds at 60 fps. When empty, it drops speed to 2, shows
    /// the disabled sprite and starts the 10 second cooldown. When not running, it refills by the
    /// same step while PowerAnimationBool is set, stopping at 1.
    /// </summary>
    public void DecreaseRun_Power()
    {
        if (RunPower)
        {
            if (PowerBar.transform.localScale.x > (0.0f))
            {
                if (RunPower)
                {
                    PowerBar.transform.localScale -= new Vector3(0.005f, 0, 0);
                }
            }
            else if (ManageRun_Power)
            {
                speed = 2;
                PowerBtn.GetComponent<Image>().sprite = PowerDisableSprite;
                StartCoroutine(power_Delay());
                ManageRun_Power = false;
                RunPower = false;
            }
            // Clearing the refill flag while running means refilling resumes only after
            // power_Delay sets it again.
            PowerAnimationBool = false;
        }
        else
        {
            if (PowerAnimationBool)
            {
                if (PowerBar.transform.localScale.x < 1)
                {
                    PowerBar.transform.localScale += new Vector3(0.005f, 0, 0);
                }
                else
                {
                    PowerAnimationBool = false;
                }
            }
        }
    }

    bool PowerAnimationBool = true;
    /// <summary>
    /// After ten seconds power becomes usable again and the bar starts refilling. Speed stays at 2
    /// until Run_Btn sets it back to 5.
    /// </summary>
    IEnumerator power_Delay()
    {
        yield return new WaitForSeconds(10);
        PowerBtn.GetComponent<Image>().sprite = PowerEnableSprite;
        PowerAnimationBool = true;
        RunPower = false;
        ManageRun_Power = true;
        
    }

    IEnumerator FollowDelay()
    {
        yield return new WaitForSeconds(1);
        isFollow = true;
    }

    IEnumerator PlayerHealthDelay()
    {
        yield return new WaitForSeconds(2);
        IsDecreasePlayer_Health = true;

    }

    IEnumerator delayAttackCheck()
    {
        yield return new WaitForSeconds(1);
        ISAttackingSnake1 = false;
    }
    /// <summary>
    /// The hit counts only if the Raycaster is touching something a full second after the press.
    /// Clearing the lockout here also lets the snake move again.
    /// </summary>
    IEnumerator delaySnakeAttackCheck(float time)
    {
        yield return new WaitForSeconds(time);
        if(RayCastObject.transform.GetComponent<SnakeCollision>().isColliding)
        {
            RayCastObject.transform.GetComponent<SnakeCollision>().isAttack = true;
        }

        IsAttackReady = true;
        
    }

    public void DecreasePlayerHealth()
    {
       
         // This method is called every frame that an enemy is within 6 units, so this flag alone
         // sets the damage rate.
         if(IsDecreasePlayer_Health)
          {
            
            PlayerHealthBar.transform.parent.gameObject.SetActive(true);
            if (PlayerHealthBar.transform.localScale.x > 0.1f)
            {
                PlayerHealthBar.transform.localScale -= new Vector3(PlayerHealthDecreaseFactor, 0, 0);
                // A bar below 0.1 counts as dead, and a bar already at or under 0.1 is not reduced
                // again.
                if (PlayerHealthBar.transform.localScale.x < 0.1f || PlayerHealthBar.transform.localScale.x == 0)
                {
                    DieCheck = true;
                   
                    Die();
                   
                    PlayerHealthBar.SetActive(false);
                    EnemyAnimal_Script.After_Player_Death_Anims();
                }
            }
            // The two second cooldown starts on every accepted hit, including the fatal one.
            StartCoroutine(PlayerHealthDelay());
            IsDecreasePlayer_Health = false;
          }
           

    }

    /// <summary>
    /// when player dies
    /// </summary>
    public void Die()
    {
        // This guard makes death run once: time runs at half speed, the level is reported failed
        // when a GameManager is set, and the death animation and sound play.
        if (isPlayer_Not_Died)
        {
            Time.timeScale = 0.5f;
            if (GameManager_Instance != null)
            {
                GameManager_Instance.LevelFailed();
            }
            
            if (PlayerObject == Snake1)
            {
                Player_Object_Anims.Play("die");
            }
            else if (PlayerObject == Snake2)
            {
                Player_Object_Animtr.SetBool("Walk", false);
                Player_Object_Animtr.SetTrigger("Die");
            }
            Sound_Manager_Instance.PlayerSnakeDeath_Sound();
            isPlayer_Not_Died = false;
            // Disabling the PlayerScript on the model's parent stops further Update calls on it.
            PlayerObject.transform.parent.gameObject.GetComponent<PlayerScript>().enabled = false;
        }
    }
}
