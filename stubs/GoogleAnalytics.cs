// Stand-in for the analytics plug-in (not the service): nothing is sent; each screen's name is printed.
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour
{
	public static GoogleAnalytics instance;

	void Awake()
	{
		instance = this;
	}

	public void LogScreen(string title)
	{
		System.Console.WriteLine("Analytics: screen " + title);
	}
}
