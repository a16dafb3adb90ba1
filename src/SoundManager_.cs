/*
 * Plays game sound effects through one shared AudioSource, mostly with a delay run by coroutines.
 * Animal attack sounds are rate-limited by a flag that a coroutine turns back on after the
 * caller's delay. Snake attack, player death and animal death sounds are each scheduled by their
 * own coroutine.
 */
using UnityEngine;
using System.Collections;

public class SoundManager_ : MonoBehaviour 
{
	/// <summary>
	/// True while a new animal attack sound may play; a coroutine restores it.
	/// </summary>
	bool AnimalAttackSound_Check = true;

	public AudioClip AttackSound1,AttackSound2,Tiger_AttackSound,Tiger_DeathSound,
					GorillaSound,CrocodileSound,BuffalloSound,HyenaSound,GiraffeSound,ZabiSound,
					CheetahSound,SnakeHiss,Click_Sound_;
	public AudioSource Self_AudioSource;

	void Start () 
	{
		
	}

	public void AttackSound_Snake() 
	{
		StartCoroutine( Snake_AttackSound_Delay(0.3f));
	}

	/// <summary>
	/// Example: calling with "Tiger" and 2 plays the tiger clip, and any further call in the next 2
	/// seconds plays nothing.
	/// </summary>
	public void AnimalAttackSounds(string Name, float delayTime) 
	{
		if(AnimalAttackSound_Check) 
		{
			switch (Name) 
			{
				case "Tiger" :			Self_AudioSource.PlayOneShot(Tiger_AttackSound);			break;
				case "Gorilla" :		Self_AudioSource.PlayOneShot(GorillaSound);					break;
				case "Crocodile" :		Self_AudioSource.PlayOneShot(CrocodileSound);				break;
				case "Buffalo" :		Self_AudioSource.PlayOneShot(BuffalloSound);				break;
				case "Hyena" :			Self_AudioSource.PlayOneShot(HyenaSound);					break;
				case "Giraffe" :		Self_AudioSource.PlayOneShot(GiraffeSound);					break;
				case "Zebra" :			Self_AudioSource.PlayOneShot(ZabiSound);					break;
				case "Cheetah" :		Self_AudioSource.PlayOneShot(CheetahSound);					break;
				// Gazelle shares the giraffe clip.
				case "Gazelle"  :		Self_AudioSource.PlayOneShot(GiraffeSound);					break;
				// An unmatched name plays nothing but still falls through to start the cooldown
				// below.
				default:												break;
			}
			// The flag is cleared right after the coroutine starts; the coroutine's first step
			// only waits, so it cannot set the flag back before this line.
			StartCoroutine (	AnimalSoundsDelay(delayTime)	);
			AnimalAttackSound_Check = false;
		} 
	}

	IEnumerator Snake_AttackSound_Delay(float delay) 
	{ 		yield return new WaitForSeconds(delay); 
			// Both clips start in the same frame and overlap.
			Self_AudioSource.PlayOneShot(AttackSound1);
			Self_AudioSource.PlayOneShot(AttackSound2);		
	}

	IEnumerator AnimalSoundsDelay(float delay) 	{		yield return new WaitForSeconds(delay);		AnimalAttackSound_Check = true;}
	IEnumerator PlayerDeathSoundsDelay(float delay) 	{		yield return new WaitForSeconds(delay);	Self_AudioSource.PlayOneShot(SnakeHiss);	}

	IEnumerator AnimalDeathSoundsDelay(string Name, float delay) 
	{
		yield return new WaitForSeconds(delay);
		// Each call keeps the name it was started with.
		switch (Name) 
		{
			case "Tiger" :			Self_AudioSource.PlayOneShot(Tiger_DeathSound);			break;
			case "Gorilla" :		Self_AudioSource.PlayOneShot(GorillaSound);				break;
			case "Crocodile" :		Self_AudioSource.PlayOneShot(CrocodileSound);			break;
			case "Buffalo" :		Self_AudioSource.PlayOneShot(BuffalloSound);			break;
			case "Hyena" :			Self_AudioSource.PlayOneShot(HyenaSound);				break;
			case "Giraffe" :		Self_AudioSource.PlayOneShot(GiraffeSound); Debug.Log ("death---");				break;
			case "Zebra" :			Self_AudioSource.PlayOneShot(ZabiSound);				break;
			case "Cheetah" :		Self_AudioSource.PlayOneShot(CheetahSound);				break;
			case "Gazelle"  :		Self_AudioSource.PlayOneShot(GiraffeSound);				break;
			// An unmatched name ends the coroutine without playing anything.
			default:			yield break;								
		}
	}

	public void StopAudio() 
	{
		Self_AudioSource.Stop(); 
	}

	public void PlayerSnakeDeath_Sound() 
	{
		StartCoroutine(PlayerDeathSoundsDelay(.8f));
	}

	public void AnimalDeathSound( string Name, float time) 
	{
		// Each coroutine is handed its own animal's name.
		StartCoroutine ( AnimalDeathSoundsDelay(Name, time));
	}

	public void Click_Sound() 
	{
		Self_AudioSource.PlayOneShot(Click_Sound_);
	}
}
