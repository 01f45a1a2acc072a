using UnityEngine;

public class TruckRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Turns at 10 degrees per second, so one full turn takes 36 seconds.
		transform.Rotate (0, 10 * Time.deltaTime, 0);
	}
}
