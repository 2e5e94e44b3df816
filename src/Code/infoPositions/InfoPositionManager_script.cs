/*
 * Keeps the info screen's sprites lined up with the scrolling GUI content. Every frame it turns
 * the info GUI's scrollPosition into a world y for four menu balls and the plus-time sprite. It
 * also fires the plus-time animation on a repeating timer. Start finds every object by name, so
 * all of them must exist in the scene before Update reads the info GUI.
 */
using UnityEngine;
using System.Collections;

public class InfoPositionManager_script : MonoBehaviour {
	
	private GameObject menuball1;
	private GameObject menuball2;
	private GameObject menuball3;
	private GameObject menuball4;
	private GameObject fakescore1;
	private SpriteRenderer plusTimeRenderer;
	private GUIInfo_script guiInfo;
	private Animator anim;
	
	/// <summary>
	/// These start values are applied once in Start; Update rewrites x and y every frame after
	/// that.
	/// </summary>
	private Vector3 menuball1Position = new Vector3(1.5F, 2.0F, 0);
	private Vector3 menuball2Position = new Vector3(-1.5F, 2.0F, 0);
	private Vector3 menuball3Position = new Vector3(0.3F, 2.0F, 0);
	private Vector3 menuball4Position = new Vector3(1.5F, 2.0F, 0);
	private Vector3 plusTimePosition = new Vector3(0.0F, -2.0F, 0);
	
	void Start () 
	{
		menuball1 = GameObject.Find("MenuBall1_object");
		menuball1.transform.position = menuball1Position;
		menuball2 = GameObject.Find("MenuBall2_object");
		menuball2.transform.position = menuball2Position;
		menuball3 = GameObject.Find("MenuBall3_object");
		menuball3.transform.position = menuball3Position;
		menuball4 = GameObject.Find("MenuBall4_object");
		menuball4.transform.position = menuball4Position;
		
		plusTimeRenderer = GameObject.Find("PlusTime_object").transform.GetComponent<SpriteRenderer>();
		// The plus-time sprite is reset to white.
		plusTimeRenderer.color = Color.white;
		
		guiInfo = GameObject.Find("GUIInfo_object").GetComponent<GUIInfo_script>();
		anim = GameObject.Find("PlusTime_object").transform.GetComponent<Animator>();
		StartCoroutine(WaitBonusExample());
	}
	
	void Update()
	{
		
		// y = (scroll + offset) / Screen.height * 10 maps one screen height of scroll to 10 world
		// units. At scroll 0 the first ball sits at y = 2, and as the scroll grows each sprite
		// moves up with the content.
		menuball1Position.y = (guiInfo.scrollPosition.y + Screen.height / 5F) / Screen.height * 10;
		menuball1Position.x = 1.5F;
		menuball1.transform.position = menuball1Position;
		
		menuball2Position.y = (guiInfo.scrollPosition.y - Screen.height / 3.1F) / Screen.height * 10;
		menuball2Position.x = -1.7F;
		menuball2.transform.position = menuball2Position;
		
		menuball3Position.y = (guiInfo.scrollPosition.y - Screen.height / 2.6F) / Screen.height * 10;
		menuball3Position.x = 1.7F;
		menuball3.transform.position = menuball3Position;
		
		menuball4Position.y = (guiInfo.scrollPosition.y - Screen.height / 2.3F) / Screen.height * 10;
		menuball4Position.x = 0;
		menuball4.transform.position = menuball4Position;
		
		
		plusTimePosition.y = (guiInfo.scrollPosition.y - Screen.height / 1.13F) / Screen.height * 10;
		plusTimeRenderer.transform.position = plusTimePosition;
	}
	
	/// <summary>
	/// WaitBonusExample and WaitBonusExample2 restart each other, so plusTime fires first after one
	/// second and then every two seconds while the coroutines keep running.
	/// </summary>
	IEnumerator WaitBonusExample() 
	{
     yield return new WaitForSeconds(1);
	 anim.SetTrigger("plusTime");
	 StartCoroutine(WaitBonusExample2());
	}
	
	IEnumerator WaitBonusExample2() 
	{
     yield return new WaitForSeconds(1);
	 StartCoroutine(WaitBonusExample());
	}

	
}
