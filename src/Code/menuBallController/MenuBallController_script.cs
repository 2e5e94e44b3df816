/*
 * Loops a menu ball through its animation. After seconds1 it sets NextState, then after seconds2
 * it clears it and starts over. Half a second into each cycle the ball gets a random rotation and
 * colour, and on the main menu only, a random position inside the camera view.
 */
using UnityEngine;
using System.Collections;

public class MenuBallController_script : MonoBehaviour {
	public float seconds1;
	public float seconds2;
	private Animator anim;
	
	void Start ()
	{
		anim = gameObject.transform.GetComponent<Animator>();
		StartCoroutine(Wait1());
	}
	
	IEnumerator Wait1() 
	{
     yield return new WaitForSeconds(seconds1);
	 anim.SetBool("NextState", true);
	 StartCoroutine(Wait2());
	 StartCoroutine(Wait3());
	}
	
	IEnumerator Wait2() 
	{
     yield return new WaitForSeconds(seconds2);
	 anim.SetBool("NextState", false);
	 StartCoroutine(Wait1());
	}
	
	IEnumerator Wait3() 
	{
     yield return new WaitForSeconds(0.5F);
	
	 float dist = (transform.position - Camera.main.transform.position).z;
 
	 // The view edges at the ball's depth are pulled in by one world unit on each side, so the new
	 // position lies at least one unit inside the view.
	 float leftBorder = Camera.main.ViewportToWorldPoint(new Vector3(0, 0, dist)).x + 1;
	 
	 float rightBorder = Camera.main.ViewportToWorldPoint(new Vector3(1, 0, dist)).x - 1;
	 
	 float bottomBorder = Camera.main.ViewportToWorldPoint(new Vector3(0, 0, dist)).y + 1;
	 
	 float topBorder = Camera.main.ViewportToWorldPoint(new Vector3(0, 1, dist)).y - 1;
	 
	 if (Application.loadedLevelName == "Main_scene")
		transform.position = new Vector3(Random.Range(leftBorder,rightBorder), Random.Range(topBorder,bottomBorder), 0);
	 transform.eulerAngles = new Vector3(0, 0, Random.Range(0, 360));
	 SpriteRenderer renderer = transform.GetComponent<SpriteRenderer>();
	 renderer.color = new Color(1, Random.Range(0.67f, 1),Random.Range(0f, 1f));
	 anim.SetTrigger("ToNormal");
	}
}
