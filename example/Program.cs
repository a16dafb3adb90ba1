// The start: does the host's part of Unity. It loads "Home" and plays as a player would: Play, a
// snake, a skin and "wild", wild level 1 to a won result screen, then Next, "critter" and critter
// level 1 to a won result screen again. The engine stand-in prints what the scripts log.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main()
	{
		Scenes.Load("Home");
		Scenes.Get<MainMenu>("MainMenu").PlayButton_OnClickListener();
		Engine.Frame();

		Choose("Snake_1", "wild");
		Engine.Frame();
		Scenes.Get<MissionSelection>("MissionSelection").myBtnUpFunctions(1);
		Engine.Frame();
		Scenes.PlayWildLevel();
		Result();

		Scenes.Get<LevelCompleteScript>("LevelCompleteScript").NextButton_OnClickListener();
		Engine.Frame();
		Choose("Snake_1", "critter");
		Engine.Frame();
		Scenes.Get<MissionSelection_criters>("MissionSelection").myBtnUpFunctions(1);
		Engine.Frame();
		Scenes.PlayCritterLevel();
		Result();
	}

	static void Choose(string snake, string mode)
	{
		Engine.Frame();
		Scenes.Get<ModeSelection>("ModeSelection").SnakeSelect(snake);
		Scenes.Get<Items_>(snake + "_Green").Button_Click();
		Scenes.Get<ModeSelection>("ModeSelection").ModeSelect(mode);
		Engine.Run(1);
	}

	static void Result()
	{
		Engine.Frame();
		Console.WriteLine("Result: " + (Scenes.Get("CompleteText").activeSelf ? "won" : "lost")
			+ ", score " + Scenes.Get<Text>("ScoreText").text + ", coins " + Scenes.Get<Text>("CoinsText").text);
	}
}
