/*
 * Shows the ten-place high-score table kept in PlayerPrefs under highscorePos1 to highscorePos10
 * and highlights the place just earned. On start, and only when arriving from the game, it inserts
 * the global current score into the table and records its place in showNewScore.
 */
using UnityEngine;

public class GUIShowScore_script : MonoBehaviour {
	public GUISkin skin1;
	public bool timeToShowScore;
	public string highscorePos;
	public int score;
	public int temp;
	public int showNewScore=0;
	public int counter;
	 
	void Start ()
	{
		//This is for recording page views to a Google Analytics account
		if (GoogleAnalytics.instance) 
		{
			GoogleAnalytics.instance.LogScreen("Scores");
		}
		
		skin1.customStyles[0].fontSize = Screen.height / 24;
		skin1.customStyles[1].fontSize = Screen.height / 24;
		
		showNewScore = 0;
		timeToShowScore = true;
		Global_script Global = GameObject.Find("Global_object").GetComponent<Global_script>();
		score = Global.currentScore;
		
		if (Global.previousScene == "Game_scene")
		for(int i = 1; i <= 10; i++)
		{
			// Each slot that is met takes the carried score, its old value moves down one slot,
			// and the value that was below is carried on. With [50, 40, 30, 20] and 45, slot 2
			// takes 45, 40 moves to 3 and 30 is carried; then slot 4 takes 30 and 20 moves to 5,
			// giving [50, 45, 40, 30, 20]. A tie places the new score above the old one, and
			// missing slots read as 0.
			if ((PlayerPrefs.GetInt("highscorePos" + (i)) <= score))
			{
				if (showNewScore == 0)
					showNewScore = i;
				temp = PlayerPrefs.GetInt("highscorePos" + (i));
				PlayerPrefs.SetInt("highscorePos" + (i), score);
				if (i < 10)
				{
					int j = i+1;
					score = PlayerPrefs.GetInt("highscorePos" + (j));
					PlayerPrefs.SetInt("highscorePos" + (j), temp);
				}
			}
		}
	}
	
	void OnGUI ()
	{	
		GUI.skin = skin1;
	if (timeToShowScore)
	{		
			 for(int i = 1; i <= 9; i++)
			{
				if (i == showNewScore)
				GUI.Label(new Rect(Screen.width/3F, Screen.height/19.2F * (i), Screen.width/2.13F, Screen.height/9.6F), i + ". " + PlayerPrefs.GetInt("highscorePos" + (i)).ToString("F0"), skin1.customStyles[1]);
				else
				GUI.Label(new Rect(Screen.width/3F, Screen.height/19.2F * (i), Screen.width/2.13F, Screen.height/9.6F), i + ". " + PlayerPrefs.GetInt("highscorePos" + (i)).ToString("F0"), skin1.customStyles[0]);
			}
			// Place 10 is drawn shifted left by a thirtieth of the screen height; the highlighted
			// row uses custom style 1.
			if (showNewScore == 10)
			{
				GUI.Label(new Rect(Screen.width/3F - Screen.height/30, Screen.height/19.2F * 10, Screen.width/2.13F, Screen.height/9.6F), 10 + ". " + PlayerPrefs.GetInt("highscorePos" + (10)).ToString("F0"), skin1.customStyles[1]);
			}
			else
			{
				GUI.Label(new Rect(Screen.width/3F - Screen.height/30, Screen.height/19.2F * 10, Screen.width/2.13F, Screen.height/9.6F), 10 + ". " + PlayerPrefs.GetInt("highscorePos" + (10)).ToString("F0"), skin1.customStyles[0]);
			}
	}
	}
	
}
