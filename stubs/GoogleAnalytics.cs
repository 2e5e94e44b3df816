// Stand-in for the Google Analytics plug-in for Unity: it keeps `instance` and prints each screen that the scripts log.
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour
{
	public static GoogleAnalytics instance;

	void Start()
	{
		instance = this;
	}

	/// <summary>
	/// Prints the title instead of sending a screen view.
	/// </summary>
	public void LogScreen(string title)
	{
		System.Console.WriteLine("LogScreen " + title);
	}
}
