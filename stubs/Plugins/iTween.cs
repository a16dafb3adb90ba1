// Stand-in for iTween, the tweening library (not its code): only the camera fade that the scripts
// call. The fade object is blank, as nothing is drawn; its amount is how dark it is now.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public float amount;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	/// <summary>
	/// Adds the fade object under the name the scripts look for, or hands back the one there.
	/// </summary>
	public static GameObject CameraFadeAdd()
	{
		GameObject fade = GameObject.Find("iTween Camera Fade");
		if (fade == null)
		{
			fade = new GameObject("iTween Camera Fade");
			fade.AddComponent<iTween>();
		}
		return fade;
	}

	/// <summary>
	/// Fades from the given "amount" of darkness to clear in one second.
	/// </summary>
	public static void CameraFadeFrom(Hashtable args)
	{
		CameraFadeAdd().GetComponent<iTween>().amount = System.Convert.ToSingle(args["amount"]);
	}

	void Update()
	{
		amount = Mathf.MoveTowards(amount, 0, Time.deltaTime);
	}
}
