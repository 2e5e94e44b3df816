using UnityEngine;
using System.Collections;

public class InfoPositionManager_script : MonoBehaviour {
	
	private GameObject menuball1;
	private GameObject menuball2;
	private GameObject menuball3;
	private GameObject menuball4;
	private GameObject fakescore1;
	private SpriteRenderer plustime1;
	private GUIInfo_script script;
	private Animator anim;
	
	private Vector3 tempVector = new Vector3(1.5F, 2.0F, 0);
	private Vector3 tempVector2 = new Vector3(-1.5F, 2.0F, 0);
	private Vector3 tempVector3 = new Vector3(0.3F, 2.0F, 0);
	private Vector3 tempVector4 = new Vector3(1.5F, 2.0F, 0);
	private Vector3 tempVector5 = new Vector3(0.0F, -2.0F, 0);
	
	void Start () 
	{
		menuball1 = GameObject.Find("MenuBall1_object");
		menuball1.transform.position = tempVector;
		menuball2 = GameObject.Find("MenuBall2_object");
		menuball2.transform.position = tempVector2;
		menuball3 = GameObject.Find("MenuBall3_object");
		menuball3.transform.position = tempVector3;
		menuball4 = GameObject.Find("MenuBall4_object");
		menuball4.transform.position = tempVector4;
		
		plustime1 = GameObject.Find("PlusTime_object").transform.GetComponent<SpriteRenderer>();
		plustime1.color = Color.white;
		
		script = GameObject.Find("GUIInfo_object").GetComponent<GUIInfo_script>();
		anim = GameObject.Find("PlusTime_object").transform.GetComponent<Animator>();
		StartCoroutine(WaitBonusExample());
	}
	
	void Update()
	{
		
		tempVector.y = (script.scrollPosition.y + Screen.height / 5F) / Screen.height * 10;
		tempVector.x = 1.5F;
		menuball1.transform.position = tempVector;
		
		tempVector2.y = (script.scrollPosition.y - Screen.height / 3.1F) / Screen.height * 10;
		tempVector2.x = -1.7F;
		menuball2.transform.position = tempVector2;
		
		tempVector3.y = (script.scrollPosition.y - Screen.height / 2.6F) / Screen.height * 10;
		tempVector3.x = 1.7F;
		menuball3.transform.position = tempVector3;
		
		tempVector4.y = (script.scrollPosition.y - Screen.height / 2.3F) / Screen.height * 10;
		tempVector4.x = 0;
		menuball4.transform.position = tempVector4;
		
		
		tempVector5.y = (script.scrollPosition.y - Screen.height / 1.13F) / Screen.height * 10;
		plustime1.transform.position = tempVector5;
	}
	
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
