/*
 * Plays a four-clip animation sequence on a timer until the player starts moving, and can also
 * fade the camera in and pause a waypoint mover after StopTime. Start schedules PlayAnimations
 * every repeatTime seconds after StartTime. LateUpdate destroys this component once PlayerScript
 * reports movement.
 */
using UnityEngine;
using System.Collections;

public class LevelAnimalAnimations : MonoBehaviour {

	public GameObject PlayerObject;
	private PlayerScript player_script;
	public string AnimationName1;
	public string AnimationName2;
	public string AnimationName3;
	public string AnimationName4;
	public float StartTime;
	public float repeatTime;

    public bool IsStopWayPoint;
    public float StopTime;

    public bool IsAddFade;
    
	// Use this for initialization
	void Start () {
        if(IsAddFade)
        {
            fade();
        }
		InvokeRepeating("PlayAnimations",StartTime,repeatTime);

        if(IsStopWayPoint)
        {
            StartCoroutine(delayWayPoint());
        }
		
		if(PlayerObject!=null)
		{
			player_script = PlayerObject.GetComponent<PlayerScript>();

		}

	}

	void LateUpdate()
	{
		if (player_script != null && player_script.ISMovementStared) 
		{
			Destroy (GetComponent<LevelAnimalAnimations> ());
		}
	}
	
	public void PlayAnimations()
	{
		// PlayNow cuts off whatever is running, then the other three clips queue to follow each
		// other in order.
		GetComponent<Animation> ().PlayQueued (AnimationName1, QueueMode.PlayNow);
		GetComponent<Animation> ().PlayQueued (AnimationName2, QueueMode.CompleteOthers);
		GetComponent<Animation> ().PlayQueued (AnimationName3, QueueMode.CompleteOthers);
		GetComponent<Animation> ().PlayQueued (AnimationName4, QueueMode.CompleteOthers);
	}

    IEnumerator delayWayPoint()
    {

        yield return new WaitForSeconds(StopTime);
	// Requires a hoMove component on the same object.
	GetComponent<hoMove>().Pause();
    }

    void fade()
    {
        iTween.CameraFadeAdd();
        iTween.CameraFadeFrom(iTween.Hash("amount", 0.5));
    }
}
