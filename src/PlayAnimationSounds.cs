/*
 * Plays Sound_ through AudioSource_ every repeatTime seconds from StartTime onward. When
 * IsPlay_Sound_AtStart is set, it also plays one extra time StartDelaySound_Time seconds after
 * Start.
 */
using UnityEngine;
using System.Collections;
public class PlayAnimationSounds : MonoBehaviour {

	public AudioClip Sound_;
    public AudioSource AudioSource_; 

    public float StartTime;
    public float repeatTime;
    public float StartDelaySound_Time;
    public bool IsPlay_Sound_AtStart;

	void Start ()
    {
        if (IsPlay_Sound_AtStart)
        {
            StartCoroutine(delay(StartDelaySound_Time));
        }
       

        // InvokeRepeating finds PlaySounds by its name, so renaming that method stops the loop.
        InvokeRepeating("PlaySounds", StartTime, repeatTime);
	}

	public void PlaySounds()
    {		
		if (AudioSource_ != null)
        {
			AudioSource_.PlayOneShot(Sound_);
		}
	}

    IEnumerator delay(float time)
    {
        yield return new WaitForSeconds(time);
        if (AudioSource_ != null)
        {
            AudioSource_.PlayOneShot(Sound_); 
        }
    }
}
