using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each clip name must exist on this object's Animation component, since CrossFade looks clips up
/// by name.
/// </summary>
public class EnemyAnimals : MonoBehaviour
{
	public bool I_Can_Move = true;
	public string Walk_AnimName;
	public string AreaExit_AnimName;
	public string Attack_AnimName;
	public string OutOfDistanceLimit_AnimName;
	public string AfterPlayerDeath_AnimName;
	public float AttackSoundDelay_Time;
	public GameObject Soundmanager_;
	public GameObject AnimalImage;
	public Sprite AnimalSprite_;
	private Animation Anim_;
	public Text GlobalName;
	private SoundManager_ Sound_Manager_Instance_;
	// Use this for initialization
	void Start()
	{
		Anim_ = GetComponent<Animation>();
		// Soundmanager_ must carry SoundManager_, as Start fetches it once and every sound call
		// uses that reference.
		Sound_Manager_Instance_ = Soundmanager_.GetComponent<SoundManager_>();

	}


	/// <summary>
	/// Plaies the walk anims.
	/// </summary>
	public void Play_WalkAnims()
	{
		// Walking silences whatever sound is playing, so an attack sound started just before is
		// cut off.
		Anim_.CrossFade(Walk_AnimName);
		Sound_Manager_Instance_.StopAudio();
	}

	/// <summary>
	/// Areas the exit_ animation.
	/// </summary>
	public void Area_Exit_Anims()
	{
		Anim_.CrossFade(AreaExit_AnimName);
	}

	/// <summary>
	/// Attacks the animation.
	/// </summary>
	public void Attack_Anims()
	{
		Anim_.CrossFade(Attack_AnimName);
		// The attacker's GameObject name is passed as the sound key, so renaming an animal changes
		// which attack sound plays.
		Sound_Manager_Instance_.AnimalAttackSounds(this.gameObject.name, AttackSoundDelay_Time);
	}

	/// <summary>
	/// Outs the of distance limit_ animation.
	/// </summary>
	public void Out_Of_Distance_Limit_Anims()
	{
		Anim_.CrossFade(OutOfDistanceLimit_AnimName);
	}

	/// <summary>
	/// Afters the player death_ animation.
	/// </summary>
	public void After_Player_Death_Anims()
	{
		Anim_.CrossFade(AfterPlayerDeath_AnimName);

	}


	/// <summary>
	/// Shows this animal's picture and object name in the shared HUD slot.
	/// </summary>
	public void GlobalImage_for_Life()
	{
		AnimalImage.GetComponent<Image>().sprite = AnimalSprite_;
		GlobalName.text = this.gameObject.name;

	}
}
