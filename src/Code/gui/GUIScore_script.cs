/*
 * Shows the running score, with text that grows as it rises, and adds ten seconds to the countdown
 * each time the score reaches a multiple of goal.
 */
using UnityEngine;

public class GUIScore_script : MonoBehaviour {
	
	public int score;
	public int goal = 40;
	private bool addingTime;
	
	void Start () 
	{
		guiText.pixelOffset = new Vector2(Screen.width/2, Screen.height/2);
	}
	
	void Update () 
	{
		guiText.fontSize = (int)(50 * Mathf.Atan(score/100F) + Screen.height/24);
		guiText.text = score.ToString("F0");
		// addingTime lets each multiple give time only once: it is cleared at 40 and set again at
		// 41, so 80 pays out next.
		if ((score != 0 && score % goal == 0) && addingTime)
		{
			if (addingTime)
				addingTime = false;
			GUICountdown_script GUICountdown = GameObject.Find("MainGUI_object").GetComponent<GUICountdown_script>();
			GUICountdown.addTime(10);
		}
		if (score % goal == 1)
			addingTime = true;
	}
	
	public void addScore()
	{
		score++;
	}
	public void scoreManagerOnDeath()
	{
		guiText.color = Color.white;
		Global_script Global = GameObject.Find("Global_object").GetComponent<Global_script>();
		Global.currentScore = score;
	}
}
