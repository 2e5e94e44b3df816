/*
 * Shows and runs the round timer. Until countStart is set, it shows the starting time in white.
 * After that it counts down in blue each frame. Once time is gone or gameOver is set, it shows
 * TIME! or STOP! in white and ends the round through the click controller on every frame. addTime
 * lengthens the round and plays the plus-time cue.
 */
using UnityEngine;

public class GUICountdown_script : MonoBehaviour {
	
	/// <summary>
	/// Seconds left; shown with three decimals, so 4.2 reads 4.200.
	/// </summary>
	public float myTime = 5;
	public bool countStart;
	public bool gameOver;
	public GUIText score;
	public Transform prefab1;
	void Start () {
		gameObject.guiText.pixelOffset = new Vector2 (Screen.width/25F, Screen.height/5.35F);
		score = GameObject.Find("ScoreGUI_object").GetComponent<GUIText>();
		
	}
	void Update () 
	{
		
		if(guiText.fontSize != Screen.height / 24)
		{
			guiText.fontSize = Screen.height / 24;
		}
		
		if (countStart)
		{
			if (!gameOver)
			{
				if (myTime > 0)
				{
					// The timer and score texts turn blue only while they are still white, so each
					// one changes once.
					if (guiText.color == Color.white)
						guiText.color = new Color(0.04F, 0.298F, 1);
					if (score.color == Color.white)
						score.color = new Color(0.04F, 0.298F, 1);
					myTime -= Time.deltaTime;
					guiText.text = myTime.ToString("F3");
				}
				else
				{
					guiText.color = Color.white;
					guiText.text = "TIME!";
					ClickController_script ClickController = GameObject.Find("ClickControl_object").GetComponent<ClickController_script>();		
					ClickController.touchedBackground();
					if (score.color != Color.white)
					score.color = Color.white;
				}
			}
			else
			{
				guiText.color = Color.white;
				guiText.text = "STOP!";
				ClickController_script ClickController = GameObject.Find("ClickControl_object").GetComponent<ClickController_script>();		
				ClickController.touchedBackground();
				if (score.color != Color.white)
				score.color = Color.white;
			}
		}
		else
		{
			guiText.color = Color.white;
			guiText.text = myTime.ToString("F3");
			score.color = Color.white;
		}
	}		
	
	/// <summary>
	/// Adds a seconds to the timer. If no PlusTime_object is found it creates prefab1; otherwise it
	/// fires that object's plusTime trigger.
	/// </summary>
	public void addTime(float a)
	{
		myTime += a;
		if (GameObject.Find("PlusTime_object")==null)
			Instantiate(prefab1);
		else
		{
			Animator anim = GameObject.Find("PlusTime_object").GetComponent<Animator>();
			anim.SetTrigger("plusTime");
		}
	}
}
