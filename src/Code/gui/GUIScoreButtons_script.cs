/*
 * Draws the score screen's two buttons on one row, sized by w and h. The left button reads Again
 * after a game and Play after the main menu, and the right button returns to the main menu.
 */
using UnityEngine;

public class GUIScoreButtons_script : MonoBehaviour {
	
	public GUISkin skin1;
	
	//width of the buttons
	public float w;
	
	//height of the buttons
	public float h;
	
	private string playButtonLabel;
	
	void Start()
	{
		Global_script Global = GameObject.Find("Global_object").GetComponent<Global_script>();
		// Any other previous scene, such as Info_scene, leaves the label null.
		if (Global.previousScene == "Game_scene")
			playButtonLabel = "Again";
		if (Global.previousScene == "Main_scene")
			playButtonLabel = "Play";
	}
	
	void OnGUI () 
	{ 
		GUI.skin = skin1;
		
		if (skin1.customStyles[0].fontSize != Screen.height / 24)
		{
			skin1.customStyles[0].fontSize = Screen.height / 24;
		}
		
		Rect rect1 = new Rect();
		rect1.x = (Screen.width * (1 - w) / 2) - Screen.width/4;
		rect1.y = (Screen.height * (1 - h) / 2) + Screen.height/3.5F;
		rect1.width = Screen.width * w;
		rect1.height = Screen.height * h;    
		
		Rect rect2 = new Rect();
		rect2.x = (Screen.width * (1 - w) / 2) + Screen.width/4;
		rect2.y = (Screen.height * (1 - h) / 2) + Screen.height/3.5F;
		rect2.width = Screen.width * w;
		rect2.height = Screen.height * h;   
		
		// Neither button updates previousScene, so the global keeps the value that led to this
		// screen.
		if (GUI.Button(rect1, playButtonLabel, skin1.customStyles[0])) 
		{
			Application.LoadLevel("Game_scene");
		}
		if (GUI.Button(rect2, "Main", skin1.customStyles[0])) 
		{
			Application.LoadLevel("Main_scene");
		}
	}
}
