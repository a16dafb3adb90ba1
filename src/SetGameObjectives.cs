using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the objective of one critter level from the stored "Level_criters": the critter to catch
/// and how many, the catch counts, and the win once the objective is met.
/// </summary>
public class SetGameObjectives : MonoBehaviour
{
	public GameControllerScript GameController;
	public Text Objectives_Count, Total_Objectives;

	/// <summary>
	/// Catches counted this level per critter; foxcollision raises them before CheckLevelCompletion.
	/// </summary>
	public static int total_Chicken_Count = 0, total_Frog_Count = 0, total_Squirrel_Count = 0, total_Turtule_Count = 0,
					  total_Rat_Count = 0, total_Rabi_Count = 0, total_Spider_Count = 0;

	private string Target_Critter = string.Empty;
	private int Objective_Count;

	void Start()
	{
		// Totals are static and would otherwise carry catches over from the last play.
		total_Chicken_Count = 0;
		total_Frog_Count = 0;
		total_Squirrel_Count = 0;
		total_Turtule_Count = 0;
		total_Rat_Count = 0;
		total_Rabi_Count = 0;
		total_Spider_Count = 0;

		// Levels 8 to 10 hide the map and target, so they are won on score instead.
		switch (PlayerPrefs.GetInt("Level_criters"))
		{
			case 1: SetObjective("Chicken", 1, "Your family is Hungry!!!\nCatch the Chicken for them!"); break;
			case 2: SetObjective("Rabbit", 2, "Rabbits are eating your Grass!!!\nCatch 2 of them."); break;
			case 3: SetObjective("Frog", 3, "Frogs are all around the Pond!!!\nCatch 3 of them."); break;
			case 4: SetObjective("Rat", 3, "Rats are stealing your Eggs!!!\nCatch 3 of them."); break;
			case 5: SetObjective("Squirrel", 4, "Your Mates are Hungry!!!\nCatch 4 Squirrels for them!"); break;
			case 6: SetObjective("Turtle", 4, "Turtles are near your Den!!!\nCatch 4 of them."); break;
			case 7: SetObjective("Spider", 4, "Spiders are Invading your Area!!!\nCatch 4 of them."); break;
			case 8: SetObjective(string.Empty, 100, "Get 100 Score to Complete the Episode!!!"); break;
			case 9: SetObjective(string.Empty, 150, "Get 150 Score to Complete the Episode!!!"); break;
			case 10: SetObjective(string.Empty, 200, "Get 200 Score to Complete the Episode!!!"); break;
		}
	}

	void SetObjective(string critter, int count, string text)
	{
		Target_Critter = critter;
		Objective_Count = count;
		Objectives_Count.text = "/ " + count.ToString();
		GameController.ObjectiveText.text = text;
	}

	/// <summary>
	/// Runs after each catch; reads the saved score on the score levels, so foxcollision saves it
	/// first. Below the objective nothing happens.
	/// </summary>
	public void CheckLevelCompletion()
	{
		int value = Target_Critter == string.Empty ? PlayerPrefs.GetInt("ScoreValue_critters") : Caught_Count();
		Total_Objectives.text = value.ToString();
		if (Objective_Count > 0 && value >= Objective_Count)
		{
			PlayerPrefs.SetString("LevelEnd", "complete");
			PlayerPrefs.Save();
			GameController.LevelEndMessage("Congratulations...\nMission Completed!!!");
		}
	}

	int Caught_Count()
	{
		switch (Target_Critter)
		{
			case "Chicken": return total_Chicken_Count;
			case "Rabbit": return total_Rabi_Count;
			case "Frog": return total_Frog_Count;
			case "Rat": return total_Rat_Count;
			case "Squirrel": return total_Squirrel_Count;
			case "Turtle": return total_Turtule_Count;
			default: return total_Spider_Count;
		}
	}
}
