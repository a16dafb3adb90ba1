using UnityEngine.Advertisements;

/// <summary>
/// The ad networks' interstitials, all shown through Unity Ads, and the store links.
/// </summary>
public static class AdNetwork
{
	public static void Chartboost_Interstitial_Show()
	{
		// Nothing is shown while no interstitial is ready.
		if (Advertisement.IsReady("video"))
		{
			Advertisement.Show("video");
		}
	}

	public static void Show_Interstitials_Iron_nd_AdMob()
	{
		Chartboost_Interstitial_Show();
	}

	public static void Game_Over_Pause_Ads()
	{
		Chartboost_Interstitial_Show();
	}

	public static string rateUsLink()
	{
		return "https://play.google.com/store/apps/details?id=com.example.snake.hunting";
	}

	public static string moreAppsLink()
	{
		return "https://play.google.com/store/apps/developer?id=Example+Studio";
	}
}
