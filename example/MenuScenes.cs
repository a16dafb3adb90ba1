// The host's part of Unity: the menu scenes, "Home", "CarChooseScene 1", the two level selects and
// "LEvelEnd", as their scene files would hold them.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static void Home()
	{
		Cam("Main Camera", true);
		var menu = Obj("MainMenu").AddComponent<MainMenu>();
		menu.clickSound = Clip("click");
		menu.playButton = Obj("PlayButton");
		menu.moreappsButton = Obj("MoreAppsButton");
		menu.exitDialog = Obj("ExitDialog");
		menu.exitDialogYesButton = Obj("YesButton", menu.exitDialog);
		menu.exitDialogNoButton = Obj("NoButton", menu.exitDialog);
		menu.loading = Obj("Loading", null, false);
		Obj("Logger").AddComponent<UpdateLogInText>().textBox = Txt("LogText");
	}

	/// <summary>
	/// The choose screen: mode and snake buttons (ModeSelection), and a skin shop for each snake:
	/// a free, a coins and a video item, each with its lock overlay as first child.
	/// </summary>
	static void Choose()
	{
		Cam("Main Camera", true);
		var modes = Obj("ModeSelection");
		modes.AddComponent<AudioSource>();
		var mode = modes.AddComponent<ModeSelection>();
		mode.Click_Sound = Clip("click");
		mode.Loading_image = Obj("Loading_image", null, false);

		var sounds = Obj("SoundManager").AddComponent<SoundManager_>();
		sounds.Self_AudioSource = sounds.gameObject.AddComponent<AudioSource>();
		sounds.Click_Sound_ = Clip("click");

		var cash = Obj("CurrentCash").AddComponent<CurrentCash>();
		cash.Cash_Text = Txt("CashText");
		cash.Sound_Manager_Instance = sounds;
		var video = Obj("RewardedVideo").AddComponent<Unity_Ads_RewardedVideo>();
		video.rewarding_Object = cash;
		cash.RewardedVideo_Instance = video;

		foreach (var snake in new[] { "Snake_1", "Snake_2" })
		{
			var skin = Obj(snake + "_Skins").AddComponent<ChangeSkin>();
			skin.Snake_Body = Obj(snake + "_Preview");
			skin.Snake_Body.AddComponent<SkinnedMeshRenderer>().material = new Material("Default");
			skin.texts = Skins(snake + "_Green", snake + "_Gold", snake + "_Red");
			skin.Dialogues_ = new[] { Obj(snake + "_SkinDialog", null, false) };
			Item(skin, cash, snake + "_Green", Items_.Item_to_Pick.simple, 0);
			Item(skin, cash, snake + "_Gold", Items_.Item_to_Pick.coins, 500);
			Item(skin, cash, snake + "_Red", Items_.Item_to_Pick.rewarded, 0);
		}
	}

	static void Item(ChangeSkin skin, CurrentCash cash, string name, Items_.Item_to_Pick kind, float cost)
	{
		var item = Obj(name, skin.gameObject).AddComponent<Items_>();
		item.Items_Value = kind;
		item.cost_ = cost;
		item.Change_Skin_Instance = skin;
		item.Current_Cash_Instance = cash;
		item.Child_ = Obj(name + "_Lock", item.gameObject);
	}

	/// <summary>Ten level buttons, each with its lock overlay as first child, and Back.</summary>
	static void LevelSelect<T>() where T : MonoBehaviour
	{
		Cam("Main Camera", true);
		var select = Obj("MissionSelection").AddComponent<T>();
		var buttons = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			buttons[i] = Obj("Level" + (i + 1));
			Obj("Lock", buttons[i]);
		}
		var loading = Obj("Loading", null, false);
		var back = Obj("BackButton");
		if (select is MissionSelection wild)
		{
			wild.Buttons = buttons; wild.loadingImage = loading; wild.BackButton = back; wild.clickSound = Clip("click");
		}
		else if (select is MissionSelection_criters critters)
		{
			critters.Buttons = buttons; critters.loadingImage = loading; critters.BackButton = back; critters.clickSound = Clip("click");
		}
	}

	static void LevelEnd()
	{
		Cam("Main Camera", true);
		var end = Obj("LevelCompleteScript").AddComponent<LevelCompleteScript>();
		end.clickSound = Clip("click");
		end.homeButton = Obj("HomeButton");
		end.RefreshButton = Obj("RetryButton");
		end.NextButton = Obj("NextButton");
		end.RateDialog = Obj("RateDialog", null, false);
		end.RateDialogYesButton = Obj("RateYes", end.RateDialog);
		end.RateDialogNoButton = Obj("RateNo", end.RateDialog);
		end.score = Txt("ScoreText");
		end.overText = Obj("GameOverText", null, false);
		end.CompleteText = Obj("CompleteText", null, false);
		end.dialogue = Obj("Dialogue");
		end.Loading = Obj("Loading", null, false);
		end.Curency_Text = Txt("CoinsText");
		end.Given_Currency = 100;
		// LevelComplete, an earlier copy of the wild unlock above without its loss, mode and cap
		// rules, is not added: the scene runs the fullest of the two.
	}
}
