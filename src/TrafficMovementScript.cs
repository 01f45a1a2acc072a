using UnityEngine;

public class TrafficMovementScript : MonoBehaviour {
	
	public float speed=10f;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () 
	{	
		// Traffic holds still during the countdown and after a crash.
		if(!GameControllerScript.Check_Count_Down && !CarCollisionScript.CollisionOccurs)
		{transform.Translate(Vector3.forward * speed * Time.deltaTime);
		
		}
	}

}
