/*
 * Moves the player snake from joystick input, without enemies, health or run power. Start selects
 * the snake model, skin and camera views from saved preferences. Update scales speed from the
 * joystick, eases Time.timeScale back toward 1 and slows time over water. It then moves the
 * CharacterController with its own gravity and picks Snake1's legacy Animation clips or Snake2's
 * Animator flag. Attack_Btn plays the attack and flags a hit on the Raycaster's
 * SnakeCollision_Critter if it is touching right then; its coroutines play delayed sounds and lift
 * the one second lockout.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// This attribute guarantees the CharacterController that Start fetches.
/// </summary>
[RequireComponent(typeof(CharacterController))]
public class PlayerScript1 : MonoBehaviour
{
    public GameObject moveJoystickObject;
    private JoyStick moveJoystick;
    GameObject PlayerObject;
    public GameObject Snake1, Snake2;
    GameObject RayCastObject;
    bool ISAttackingSnake1 = false;

    float finalSpeed;
    CharacterController character;
    private Vector3 velocity = Vector3.zero;
    int hitCount = 0;

    public float radius = 5.0F;

    float distance;

    public bool ISMovementStared;     
    public RuntimeAnimatorController Animtr_1;
    public RuntimeAnimatorController Animtr_2;
    public GameObject AudioListner_;
    public AudioClip AttackSoun1, AttackSoun2;
    
    Animation Player_Object_Anims;
    Animator Player_Object_Animtr;
    RaycastHit hit; 

    SoundManager_ Sound_Manager_Instance;
    Animation anims;

    public float speed = 5.0F;
    public float jumpSpeed = 1.0F;
    
    private bool canJump = true;
    private Vector3 moveDirection = Vector3.zero; 

    public GameObject[] Snake1Views;
    public GameObject[] Snake2Views;

    public GameObject[] camerass;
    public GameObject Player_Camera;
    
    public GameObject Sound_manager;

    public GameObject Snake1_Body;
    public GameObject Snake2_Body;
    public Material[] Snake1_Skins;
    public Material[] Snake2_Skins;

    /// <summary>
    /// Never cleared in this class, so only IsAttackReady can stop Update's movement.
    /// </summary>
    bool isPlayer_Not_Died = true;

    bool IsAttackReady = true;
    
    void Start()
    {
        // ActiveSnake runs first because Update and Attack_Btn read PlayerObject, the animation
        // components and RayCastObject, which it sets.
        ActiveSnake();
        moveJoystick = moveJoystickObject.GetComponent<JoyStick>();
        character = GetComponent<CharacterController>();
    }
    
    /// <summary>
    /// / at time of start , this method will be invoked to active snake that user has selected .
    /// </summary>
    public void ActiveSnake()
    {
        // Any stored value other than these two leaves PlayerObject unassigned for the code after
        // the switch.
        switch (PlayerPrefs.GetString("SelectedCArs"))
        {
            case "Snake_1":
                PlayerObject = Snake1;

                foreach (Material item in Snake1_Skins)
                {
                    // Skins match by exact material name; without a match the body keeps its
                    // material.
                    if (item.name.Equals(PlayerPrefs.GetString("SkinColor")))
                    {
                        Snake1_Body.GetComponent<SkinnedMeshRenderer>().material = item;
                    }
                }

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
        if (PlayerObject.GetComponent<Animation>())
        {
            Player_Object_Anims = PlayerObject.GetComponent<Animation>();
        }
        if (PlayerObject.GetComponent<Animator>())
        {
            Player_Object_Animtr = PlayerObject.GetComponent<Animator>();
        }
        PlayerObject.SetActive(true);
        // The selected model needs a child named Raycaster for Attack_Btn's collision check.
        RayCastObject = PlayerObject.transform.Find("Raycaster").gameObject;
    }

    void Update()
    {
        if (isPlayer_Not_Died && IsAttackReady)
        {  
            var tempVerValue = new Vector2(Mathf.Abs(moveJoystick.GetPosition().x), Mathf.Abs(moveJoystick.GetPosition().y));
                       
            finalSpeed = speed * (tempVerValue.x > tempVerValue.y ? tempVerValue.x : tempVerValue.y);
            // Only while movement is allowed, Time.timeScale recovers by 0.03 per frame and is
            // clamped at 1: from 0.9 it goes 0.93, 0.96, 0.99, then 1.02 clamped to 1. On water
            // the following call sets 0.9 after each step, so the value seen for the rest of the
            // frame stays 0.9.
            if (Time.timeScale < 1)
            {
                Time.timeScale += 0.03f;
                if (Time.timeScale > 1)
                {
                    Time.timeScale = 1;
                }
            }
            // Over water the snake is slowed again every frame.
            RayCastWater_Colision();

            Vector3 forwardVector = transform.TransformDirection(Vector3.forward);
            if (moveJoystick.GetPosition().y < 0)
            {
                // A negative y drives backwards at the size of the larger axis: (0.2, -0.6) with
                // speed 5 gives 3 units per second in reverse.
                character.SimpleMove(forwardVector * -finalSpeed);
            }
            else
            {
                character.SimpleMove(forwardVector * finalSpeed);
            }

            // Joystick x turns the snake by that many degrees each frame.
            transform.Rotate(0, moveJoystick.GetPosition().x, 0);

            // On the ground the fall starts again from rest; after this line moveDirection.y is
            // below 0, so the <= 0 checks below pass.
            if (character.isGrounded)
            {
                moveDirection.y = 0;
            }
            // Fall speed grows by 13 units per second each second. Only the y of moveDirection
            // ever changes, so this Move is vertical.
            moveDirection.y -= 13f * Time.deltaTime;
            character.Move(moveDirection * Time.deltaTime);

            if (Mathf.Abs(moveJoystick.GetPosition().y) > 0)
            {
                // Under half push, Snake1's move clip plays at its current speed; from 0.5 up, its
                // speed is set to 0.6.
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
    }

    /// <summary>
    /// / attack btn is handled here .
    /// </summary>
    public void Attack_Btn()
    {
        // A press locks attacks and movement for one second. For the same time, ISAttackingSnake1
        // keeps Snake1's move and idle fades from overriding the attack clip.
        if (IsAttackReady)
        {
            ISAttackingSnake1 = true;
            StartCoroutine(delayAttackCheck());
            if (PlayerObject == Snake1)
            {
                Player_Object_Anims.CrossFade("attack");
                // The sound delay differs per snake: 0.3 seconds for Snake1 and 0.5 for Snake2.
                StartCoroutine(PlayAttackSound(0.3f));
            }
            else if (PlayerObject == Snake2)
            {
                Player_Object_Animtr.SetBool("Walk", false);
                Player_Object_Animtr.SetTrigger("Atack");
                StartCoroutine(PlayAttackSound(0.5f));
            }

            // The hit is decided at the press: isAttack is set only if the Raycaster reports
            // contact at that moment.
            if(RayCastObject.transform.GetComponent<SnakeCollision_Critter>().isColliding)
            {
                RayCastObject.transform.GetComponent<SnakeCollision_Critter>().isAttack = true;
            }
            StartCoroutine(delaySnakeAttackCheck(1));
            IsAttackReady = false;
        }

    }

    IEnumerator PlayAttackSound(float time)
    {
        yield return new WaitForSeconds(time);
        // Both clips start together on the AudioSource of AudioListner_, so they overlap.
        AudioListner_.GetComponent<AudioSource>().PlayOneShot(AttackSoun1);
        AudioListner_.GetComponent<AudioSource>().PlayOneShot(AttackSoun2);
    }

    IEnumerator delayAttackCheck()
    {
        yield return new WaitForSeconds(1);
        ISAttackingSnake1 = false;
    }
    IEnumerator delaySnakeAttackCheck(float time)
    {
        // Ends the lockout, letting Update move the snake and Attack_Btn fire again.
        yield return new WaitForSeconds(time);
        IsAttackReady = true;
    }

    public bool CheckRaycasting()
    {
        // Casts 6 units forward from 0.2 above the pivot. A hit tagged Hurdle or Enemy plays the
        // attack clip through the model's Animation component, restores normal time and returns
        // true. DrawRay only draws a debug line in the editor.
        Vector3 fwd = new Vector3(transform.position.x, transform.position.y + 0.20f, transform.position.z);
        Debug.DrawRay(fwd, transform.forward * 6.0f, Color.red);
        if (Physics.Raycast(fwd, transform.TransformDirection(Vector3.forward), out hit, 6.0f))
        {

            // The tag comparison is exact and case sensitive.
            if (hit.transform.tag == "Hurdle" || hit.transform.tag == "Enemy")
            {
                PlayerObject.GetComponent<Animation>().Play("attack");
                Time.timeScale = 1;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Casts 2.5 units down from 0.45 above the pivot; a hit tagged water sets Time.timeScale to
    /// 0.9 and returns true. It shares the hit field with CheckRaycasting.
    /// </summary>
    public bool RayCastWater_Colision()
    {
        Vector3 fwd = new Vector3(transform.position.x, transform.position.y + 0.45f, transform.position.z);
        if (Physics.Raycast(fwd, transform.TransformDirection(Vector3.down), out hit, 2.5f))
        {
            if (hit.transform.tag == "water")
            {
                Time.timeScale = 0.9f;
                return true;
            }
        }
        return false;
    }
}
