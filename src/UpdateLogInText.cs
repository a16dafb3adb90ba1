/*
 * Copies every Unity log message into a UI Text while this component is enabled, appending one
 * line per message and trimming the oldest characters so the text never exceeds 5000. Public
 * methods clear, pause, hide or show that view.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateLogInText : MonoBehaviour {
	
	public Text textBox; //<- Assign in inspector (Text component)
	public string output  = string.Empty;
	public string stack = string.Empty;
	private bool logging = true;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	void OnEnable()
	{
		Application.logMessageReceived += HandleLog;
	}	
	
	void OnDisable() 
	{
		Application.logMessageReceived -= HandleLog;
	}
	
	void HandleLog (string logString, string stackTrace, LogType type) 
	{
		if(!logging) return;
		
		output = logString;
		stack =  stackTrace;
		textBox.text = textBox.text + output+ "\n";
		// SendMessage reaches clearFromTop on this GameObject even though it is private, so the
		// trim runs after each appended line.
		SendMessage("clearFromTop");
	}
	
	private void clearFromTop()
	{
		if(textBox.text.Length > 5000)
		{
			// For example, 5200 characters gives a diff of 200, so the first 200 are dropped and
			// the newest 5000 remain.
			int diff = textBox.text.Length - 5000;
			textBox.text = textBox.text.Remove(0, diff);
		}
	}
	
	public void clearAllLog()
	{
		textBox.text = string.Empty;
	}
	public void PauseLog(Text txt)
	{
		// The label names what the next press will do: "Pause" while logging, "Resume" while
		// paused.
		logging = !logging;
		if(logging)
			txt.text = "Pause";
		else
			txt.text = "Resume";
	}
	public void ResumeLog()
	{
		logging = !logging;
	}
	public void HideLogger()
	{
		textBox.enabled = false;
	}
	public void ShowLogger()
	{
		textBox.enabled = true;
	}
	public void LogSomehtig(string log)
	{
		Debug.Log(log);
	}
}
