/*
 * Moves its object to (0, 4, 2) when it starts.
 */
using UnityEngine;

public class GUIPlusTime_script : MonoBehaviour {
	
	void Start () {
		transform.position = new Vector3 (0,4,2);
	}
}
