using UnityEngine;

public class boosterCheck : MonoBehaviour {
public GameObject Boost1;
public GameObject Boost2;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Both boost effects follow SpeedCheck every frame: shown while it is true and hidden
		// otherwise.
		if (CarCollisionScript.SpeedCheck) {
			Boost1.SetActive (true);
			Boost2.SetActive (true);
		
		}else if(!CarCollisionScript.SpeedCheck){
			Boost1.SetActive (false);
			Boost2.SetActive (false);
		}
	}
}
