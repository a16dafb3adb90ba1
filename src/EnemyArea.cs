using UnityEngine;

public class EnemyArea : MonoBehaviour
{
	public GameObject AreaAnimal;
	private EnemyAnimals Enem;

	// Use this for initialization
	/// This script is used to donot allow the aggressive enemy to go outside of the playeble area.
	void Start()
	{
		Enem = AreaAnimal.GetComponent<EnemyAnimals>();
	}


	/// <summary>
	/// Raises the trigger stay event. check whether the enemy is with in playeble area. if safer he can move if not he will turn back.
	/// </summary>
	/// <param name="cols">Cols.</param>
	void OnTriggerStay(Collider cols)
	{
		// Staying inside the trigger keeps movement allowed each physics step; only objects tagged
		// "snake" count.
		if (cols.gameObject.tag.Equals("snake"))
		{
			Enem.I_Can_Move = true;
		}
	}


	/// <summary>
	/// Once he gets out of playble area He can't move.
	/// </summary>
	/// <param name="cols">Cols.</param>
	void OnTriggerExit(Collider cols)
	{
		if (cols.gameObject.tag.Equals("snake"))
		{
			// Leaving the area freezes the animal; it moves again only once a snake is back
			// inside.
			Enem.I_Can_Move = false;
		}
	}
}
