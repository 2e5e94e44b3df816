/*
 * Places a copy of the ball prefab at a random point in the camera's view, one world unit in from
 * each edge, at z 0; with the camera at z -10, size 5 and a 480x800 screen, that is x from -2 to 2
 * and y from -4 to 4.
 */
using UnityEngine;

public class SpawnController_script : MonoBehaviour {
	public Transform prefab;
	
	public void spawnBall()
	{
		// Used as the viewport z so that the corner points lie in the prefab's own plane.
		float dist = (prefab.position - Camera.main.transform.position).z;
		
		float leftBorder = Camera.main.ViewportToWorldPoint(new Vector3(0, 0, dist)).x + 1;
		float rightBorder = Camera.main.ViewportToWorldPoint(new Vector3(1, 0, dist)).x - 1;
		float bottomBorder = Camera.main.ViewportToWorldPoint(new Vector3(0, 0, dist)).y + 1;
		float topBorder = Camera.main.ViewportToWorldPoint(new Vector3(0, 1, dist)).y - 1;
		
		Instantiate(prefab, new Vector3(Random.Range(leftBorder, rightBorder), Random.Range(bottomBorder, topBorder), 0), Quaternion.identity);
	}
}
