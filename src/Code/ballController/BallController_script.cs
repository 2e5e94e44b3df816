/*
 * Gives each ball a random rotation and warm colour when it starts, and removes it later, with or
 * without a replacement ball.
 */
using UnityEngine;


public class BallController_script : MonoBehaviour 
{
	void Start()
	{	
		transform.eulerAngles = new Vector3(0, 0, Random.Range(0,360));
		SpriteRenderer renderer = transform.GetComponent<SpriteRenderer>();
		// Red stays 1, green falls between 0.67 and 1 and blue between 0 and 1; the int overload
		// of Random.Range gives a rotation of 0 to 359 degrees.
		renderer.color = new Color(1, Random.Range(0.67f, 1), Random.Range(0f, 1f));
	}
	
	void ballDeath()
	{
		SpawnController_script SpawnController = GameObject.Find("SpawnControl_object").GetComponent<SpawnController_script>();
		SpawnController.spawnBall();
		Destroy(gameObject);
	}
	
	void ballDeathOnPlayerLose()
	{
		Destroy(gameObject);
	}
}
