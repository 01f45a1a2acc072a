using UnityEngine;

public class WheelsRotateScript : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Spins backward at 100 degrees per second, so one turn takes 3.6 seconds.
		transform.Rotate (-100 * Time.deltaTime, 0, 0);
	
	}
}
