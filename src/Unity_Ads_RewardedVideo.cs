/*
 * Shows a Unity Ads rewarded video from the "rewardedVideoZone" placement and rewards the player
 * through the linked CurrentCash only when the ad is watched to the end.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class Unity_Ads_RewardedVideo : MonoBehaviour
{

	void Start () {

	}

	public CurrentCash rewarding_Object;

	public 	void Show_RewardedVideo_Unity () 
	{
		Debug.Log ("showCal");

		ShowOptions options = new ShowOptions();

		options.resultCallback = AdCallbackhandler;

		// If the zone is not ready, nothing is shown and the callback never runs.
		if (Advertisement.IsReady ("rewardedVideoZone"))
		{
			Advertisement.Show ("rewardedVideoZone",options );
		}
	}


	public void AdCallbackhandler(ShowResult result)
	{
		Debug.Log ("callback");
		switch (result)
		{
		case ShowResult.Finished:
			Debug.Log ("Ad Finished. Rewarding player...");

			// The reward is given only when an object has been assigned.
			if(rewarding_Object) {
			rewarding_Object.Rewarding_Player();
				}
			break;
		case ShowResult.Skipped:
			Debug.Log ("Ad skipped. Son, I am dissapointed in you");
			break;
		case ShowResult.Failed:
			Debug.Log ("I swear this has never happened to me before");
			break;
		}
	}
}
