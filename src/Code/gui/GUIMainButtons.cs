/*
 * Draws the main menu as four buttons in a two-by-two grid, sized by the screen and the w and h
 * fractions, with the button font scaled to the screen height. Play, Top and Info each store
 * Main_scene as previousScene in the global object before loading their scene. Rate opens a store
 * page. When an analytics instance exists, the screen is logged once on start.
 */
using UnityEngine;

public class GUIMainButtons : MonoBehaviour 
{
	public GUISkin skin1;
	
	//width of the buttons
	public float w;
	
	//height of the buttons
	public float h;
	
	void Start () 
	{	
		//This is for recording page views to a Google Analytics account
		if (GoogleAnalytics.instance) 
		{
			GoogleAnalytics.instance.LogScreen("Main Menu");
		}
	}
	
	void OnGUI () 
	{ 
		GUI.skin = skin1;
		
		// The font is one 24th of the screen height and is written only when it differs.
		if (skin1.customStyles[0].fontSize != Screen.height / 24)
		{
			skin1.customStyles[0].fontSize = Screen.height / 24;
		}
		
		//play button
		Rect rect1 = new Rect();
		// Screen.width*(1-w)/2 centres a button, and subtracting or adding a quarter of the width
		// moves it into the left or right column; with w = 0.4 the columns start at 0.05 and 0.55
		// of the width.
		rect1.x = (Screen.width * (1 - w) / 2) - Screen.width/4;
		// The first row sits Screen.height/7.5 below the centred position and the second row
		// Screen.height/3.5 below it.
		rect1.y = (Screen.height * (1 - h) / 2) + Screen.height/7.5F;
		rect1.width = Screen.width * w;
		rect1.height = Screen.height * h;    
		
		//top button 
		Rect rect2 = new Rect();
		rect2.x = (Screen.width * (1 - w) / 2) + Screen.width/4;
		rect2.y = (Screen.height * (1 - h) / 2) + Screen.height/7.5F;
		rect2.width = Screen.width * w;
		rect2.height = Screen.height * h; 
		
		Rect rect3 = new Rect();
		rect3.x = (Screen.width * (1 - w) / 2) - Screen.width/4;
		rect3.y = (Screen.height * (1 - h) / 2) + Screen.height/3.5F;
		rect3.width = Screen.width * w;
		rect3.height = Screen.height * h; 
		
		Rect rect4 = new Rect();
		rect4.x = (Screen.width * (1 - w) / 2) + Screen.width/4;
		rect4.y = (Screen.height * (1 - h) / 2) + Screen.height/3.5F;
		rect4.width = Screen.width * w;
		rect4.height = Screen.height * h;   
		
		if (GUI.Button(rect1, "Play", skin1.customStyles[0])) 
		{
			Global_script Global = GameObject.Find("Global_object").GetComponent<Global_script>();
            Global.previousScene = "Main_scene";
			Application.LoadLevel("Game_scene");
		}
		if (GUI.Button(rect2, "Top", skin1.customStyles[0])) 
		{
			Global_script Global = GameObject.Find("Global_object").GetComponent<Global_script>();
            Global.previousScene = "Main_scene";
			Application.LoadLevel("Score_scene");
		}
		
		if (GUI.Button(rect3, "Info", skin1.customStyles[0])) 
		{
			Global_script Global = GameObject.Find("Global_object").GetComponent<Global_script>();
            Global.previousScene = "Main_scene";
			Application.LoadLevel("Info_scene");
		}
		
		if (GUI.Button(rect4, "Rate", skin1.customStyles[0])) 
		{
			Application.OpenURL("market://details?id=com.privovex.popdontstop");
		}
	}
}
