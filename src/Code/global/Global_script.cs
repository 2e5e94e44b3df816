/*
 * Holds the previous scene's name and the current score, kept across scene loads.
 */
using UnityEngine;

public class Global_script : MonoBehaviour {
	public string previousScene;
	public int currentScore;
	
	void Start ()
	{
		DontDestroyOnLoad(gameObject);
	}
}
