/*
 * Shows or hides a lock overlay (Child_) on a skin button from a saved flag, and routes clicks
 * either to applying the skin or to buying it. Start reads an int keyed by this object's name, a
 * coins or video suffix and the Change_Skin_Instance name, and a value of 1 hides Child_.
 * Button_Click passes the child and either the cost or a video request to Current_Cash_Instance
 * while the overlay is active. Every click ends with a temporary skin preview and a click sound.
 */
using UnityEngine;

public class Items_ : MonoBehaviour
{
	public Item_to_Pick Items_Value;
	public enum Item_to_Pick
	{
		simple,
		coins,
		rewarded
	};

	public float cost_;
	public ChangeSkin Change_Skin_Instance;
	public CurrentCash Current_Cash_Instance;
	
	public GameObject Child_;

	// Use this for initialization
	void Start () {
		switch (Items_Value) 
		{
		case Item_to_Pick.simple:
			Child_.SetActive (false);
			break;

		case Item_to_Pick.coins:
			if (PlayerPrefs.GetInt (gameObject.name +"_Text_Cash"+Change_Skin_Instance.name) == 1) 
			{
				Child_.SetActive (false);
			} 
			else 
			{
				Child_.SetActive (true);
			}
			break;
			
		case Item_to_Pick.rewarded:

			if (PlayerPrefs.GetInt (gameObject.name +"_Text_video"+Change_Skin_Instance.name) == 1) 
			{
				Child_.SetActive (false);
			} 
			else
			{
				Child_.SetActive (true);
			}
			break;

		}
			Debug.Log(PlayerPrefs.GetInt (gameObject.name +"_Text_video"+Change_Skin_Instance.name));
	}

	public void Button_Click()
	{
		// The overlay's active state, set in Start, is the ownership test. Simple items never show
		// it, so a click on one always applies the skin directly.
		bool inHierarchy = Child_.gameObject.activeInHierarchy;
		
		if (inHierarchy == false)
		{
			Change_Skin_Instance.ChangeSkin_ (gameObject);
		} 
		else if (inHierarchy) 
		{
			if (Items_Value == Item_to_Pick.coins) 
			{
				if (Child_) 
				{
					Current_Cash_Instance.HidingObject_Name (Child_);
				}
				if (Current_Cash_Instance) 
				{
					Current_Cash_Instance.UnlockItem (cost_);
				}
				Current_Cash_Instance.Get_Current_Change_Instance (Change_Skin_Instance);
			}
			else if (Items_Value == Item_to_Pick.rewarded) 
			{
				if (Child_) 
				{
					Current_Cash_Instance.HidingObject_Name (Child_);
				}
				if (Current_Cash_Instance) {
					Current_Cash_Instance.Show_Rewarded_VideoAd ();
				}
				Current_Cash_Instance.Get_Current_Change_Instance (Change_Skin_Instance);
			}
		}
		Change_Skin_Instance.TempChangeSkin_ (gameObject);
		Current_Cash_Instance.ClickSound ();
	}
}
