using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Skin shop coins: buys a locked item with "total_cash" or unlocks it by a rewarded video, and
/// shows the coins. Items_ hands over the item's lock overlay first and its ChangeSkin last.
/// </summary>
public class CurrentCash : MonoBehaviour
{
	public Text Cash_Text;
	public Unity_Ads_RewardedVideo RewardedVideo_Instance;
	public SoundManager_ Sound_Manager_Instance;

	private GameObject Hiding_Object;
	private ChangeSkin Change_Skin_Instance;
	// Purchase-kind tag of an item unlocked but not saved yet.
	private string Unlock_Key = string.Empty;

	void Start()
	{
		Cash_Text.text = PlayerPrefs.GetFloat("total_cash").ToString();
	}

	public void HidingObject_Name(GameObject lockObject)
	{
		Hiding_Object = lockObject;
		Change_Skin_Instance = null;
	}

	/// <summary>
	/// Too few coins buy nothing and change nothing.
	/// </summary>
	public void UnlockItem(float cost)
	{
		if (PlayerPrefs.GetFloat("total_cash") >= cost)
		{
			PlayerPrefs.SetFloat("total_cash", PlayerPrefs.GetFloat("total_cash") - cost);
			Cash_Text.text = PlayerPrefs.GetFloat("total_cash").ToString();
			Unlock("_Text_Cash");
		}
	}

	public void Show_Rewarded_VideoAd()
	{
		RewardedVideo_Instance.Show_RewardedVideo_Unity();
	}

	// Called by Unity_Ads_RewardedVideo only for a video watched to the end.
	public void Rewarding_Player()
	{
		Unlock("_Text_video");
	}

	public void Get_Current_Change_Instance(ChangeSkin changeSkin)
	{
		Change_Skin_Instance = changeSkin;
		SaveUnlock();
	}

	public void ClickSound()
	{
		Sound_Manager_Instance.Click_Sound();
	}

	void Unlock(string key)
	{
		Hiding_Object.SetActive(false);
		Unlock_Key = key;
		SaveUnlock();
	}

	// Saves the key that Items_.Start reads and applies the skin, once the ChangeSkin is known.
	void SaveUnlock()
	{
		if (Change_Skin_Instance && Unlock_Key != string.Empty)
		{
			GameObject item = Hiding_Object.transform.parent.gameObject;
			PlayerPrefs.SetInt(item.name + Unlock_Key + Change_Skin_Instance.name, 1);
			PlayerPrefs.Save();
			Change_Skin_Instance.ChangeSkin_(item);
			Unlock_Key = string.Empty;
		}
	}
}
