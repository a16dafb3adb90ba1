using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Score flash: while enabled it moves its text up and fades it out through alphaValue, then
/// disables itself. The callers put the text back at its start and set alphaValue to 1.
/// </summary>
public class AnimateText : MonoBehaviour
{
	public float alphaValue = 1;
	public float MoveSpeed = 50;
	public float FadeSpeed = 1;
	private Text Text_;

	void Start()
	{
		Text_ = GetComponent<Text>();
	}

	void Update()
	{
		transform.localPosition += new Vector3(0, MoveSpeed * Time.deltaTime, 0);
		alphaValue -= FadeSpeed * Time.deltaTime;
		Text_.color = new Color(Text_.color.r, Text_.color.g, Text_.color.b, Mathf.Clamp01(alphaValue));
		if (alphaValue <= 0)
		{
			enabled = false;
		}
	}
}
