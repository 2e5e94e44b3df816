/*
 * Turns each new touch into a game action. While play is on, a ray from the touch either hits a
 * ball, which scores and starts the countdown, or hits the background, which ends the round.
 * Ending the round blocks further hits at once, and half a second later it sets playerLost. After
 * that the next touch saves the score and loads the score scene. The countdown script also ends
 * the round through touchedBackground when time runs out.
 */
using UnityEngine;
using System.Collections;

public class ClickController_script : MonoBehaviour {

	public Transform prefab;
	/// <summary>
	/// Cleared by touchedBackground, so no hit counts between the losing touch and playerLost being
	/// set.
	/// </summary>
	private bool canClick;
	private bool playerLost;

	// Use this for initialization
	void Start () 
	{
		playerLost = false;
		canClick = true;
		
		//This is for recording page views to a Google Analytics account
		if (GoogleAnalytics.instance) 
		{
			GoogleAnalytics.instance.LogScreen("Game");
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.touchCount >= 1)
		{
			// Every touch that began this frame is handled, so two fingers landing together can
			// hit two balls.
			for (int i = 0; i < Input.touchCount; i++)
			{
				if (Input.GetTouch(i).phase == TouchPhase.Began)
				{
					if (!playerLost)
					{
						if (canClick)
						{	
							Vector3 position = Input.GetTouch(i).position;
							position.z = -5; // set this to the z distance between camera and game plane
							RaycastHit hit;
							Ray ray = Camera.main.ScreenPointToRay(position);
					
							// A touch whose ray hits nothing within 100 units is ignored.
							if(Physics.Raycast(ray, out hit, 100f))
							{
								if (hit.transform == GameObject.Find("Background_object").transform)
								{
									GUICountdown_script GUICountdown = GameObject.Find("MainGUI_object").GetComponent<GUICountdown_script>();
									GUICountdown.gameOver = true;
									// The prefab appears where the background was touched, at z =
									// 2.
									Instantiate(prefab, new Vector3(hit.point.x, hit.point.y, 2), Quaternion.identity);
									touchedBackground();
								}
								else
									touchedBall(hit);
							}
						}
					}
					else
					{
						// Storing Game_scene as previousScene makes the score scene insert this
						// score into the high-score table and label its button Again.
						Global_script Global = GameObject.Find("Global_object").GetComponent<Global_script>();
						Global.previousScene = "Game_scene";
						GUIScore_script GUIScore = GameObject.Find("ScoreGUI_object").GetComponent<GUIScore_script>();
						GUIScore.scoreManagerOnDeath();
						Application.LoadLevel("Score_scene");
					}	
				}
			}
		}
	}
	
	/// <summary>
	/// Sets playerLost only after 0.5 s, so touches in that half second do nothing (canClick is
	/// already false) and the first touch after it leaves the scene.
	/// </summary>
	IEnumerator Wait() 
	{
     	yield return new WaitForSeconds(0.5f);
		playerLost = true;
	}
		
	public void touchedBackground()
	{
		// The countdown can call this every frame once it stops; each call starts another Wait,
		// and the first one to finish sets playerLost.
		canClick = false;
		Animator anim = GameObject.Find("Background_object").GetComponent<Animator>();
		anim.SetBool("playerLost", true);
		StartCoroutine(Wait());
		
		// Every object tagged Ball gets destroyOnPlayerLose set on its Animator, so each one must
		// carry an Animator.
		GameObject[] balls = GameObject.FindGameObjectsWithTag("Ball");
		foreach(GameObject ball in balls)
		{
			anim = ball.GetComponent<Animator>();
			anim.SetBool("destroyOnPlayerLose", true);
		}
	}
	
	void touchedBall(RaycastHit hit)
	{
		// The object that was hit is treated as a ball with an Animator: isDead is set on it and
		// the score rises by one.
		Animator anim = hit.transform.gameObject.GetComponent<Animator>();
		anim.SetBool("isDead", true);
		
		anim = GameObject.Find("Background_object").GetComponent<Animator>();
		anim.SetTrigger("ballGet");
		
		GUIScore_script GUIScore = GameObject.Find("ScoreGUI_object").GetComponent<GUIScore_script>();
		GUIScore.addScore();
		// The first ball hit starts the countdown; later hits set the flag again with no further
		// effect.
		GameObject.Find("MainGUI_object").GetComponent<GUICountdown_script>().countStart = true;
		
	}
}
