/*
 * When the player touches an object tagged "Enemy", both stop animating, the prey plays its death
 * clip, time slows to a fifth and a second animated camera takes over. Two coroutines finish the
 * sequence: one plays the attack sound after a delay, the other restores rotation, cameras, normal
 * speed and the player's movement script.
 */
using UnityEngine;
using System.Collections;

public class PlayerCollision : MonoBehaviour {

	public Camera MainCam;
	public Camera SecondCam;

	public AudioClip Tigersound,GorrilaSound,StagSound,ZabiSound,CrocoSound,BuffaloSound,GiraffSound,HyenaSound,CheetahSound,SnakeAttackSound;

	void Start()
	{

		// Resets the stored score to zero each time this component starts.
		PlayerPrefs.SetInt ("ScoreValue", 0);
		PlayerPrefs.Save ();
	}

	void OnCollisionEnter(Collision cols)
	{
		if(cols.collider.tag=="Enemy")
		{
			GetComponent<Animation>().Stop();
			GetComponentInParent<PlayerScript1>().enabled=false;


			cols.collider.gameObject.GetComponent<Animation>().Stop();
			transform.LookAt(cols.collider.gameObject.transform);

			// The prey's name picks which movement script to disable and which death clip name to
			// play.
			if(cols.gameObject.name.Equals("Chicken"))
			{
				cols.collider.gameObject.GetComponent<RandomMove>().enabled=false;
				cols.collider.gameObject.GetComponent<Animation>().Play("death");
			}
			else if(cols.gameObject.name.Equals("Rabbit"))
			{
				cols.collider.gameObject.GetComponent<RandomMove2>().enabled=false;
				cols.collider.gameObject.GetComponent<Animation>().Play("death");
			}
			else{
				cols.collider.gameObject.GetComponent<EnAn_critterBehavior>().enabled=false;
				cols.collider.gameObject.GetComponent<Animation>().Play("die");
			}

			Time.timeScale=0.2f;

			MainCam.enabled = false;
			SecondCam.enabled = true;
			SecondCam.GetComponent<Animation>().Play();

			// Untagging the prey keeps later contacts with it from restarting the sequence.
			cols.collider.tag="Untagged";
			cols.collider.gameObject.transform.LookAt(transform);

			StartCoroutine(Collision_Action());

			GetComponent<Animation>().Play("attack");
			GetComponent<Animation>().PlayQueued("attack", QueueMode.CompleteOthers);

			StartCoroutine(SoundDelay(0.2f));
		}
	}

	IEnumerator SoundDelay( float time_)
	{
		// WaitForSeconds uses scaled time, so at a time scale of 0.2 this 0.2 second delay lasts
		// about 1 real second.
		yield return new WaitForSeconds(time_);
		Camera.main.GetComponent<AudioSource>().PlayOneShot(SnakeAttackSound);
	}


	void OnCollisionExit(Collision foxwith)
	{
	}

	IEnumerator Collision_Action()
	{
		// Time is still slowed here, so this 1 second wait lasts about 5 real seconds.
		yield return new WaitForSeconds(1);
		this.gameObject.transform.localRotation = Quaternion.identity;

		MainCam.enabled = true;
		SecondCam.enabled = false;

		// Normal Game Speed
		Time.timeScale = 1f;
		GetComponentInParent<PlayerScript1> ().enabled = true;
	}
}
