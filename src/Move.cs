using UnityEngine;

/// <summary>
/// Put on the rider. Speed is in km/h; the rider moves forward by Speed per second and Speed rises
/// by 1 for each whole second ridden.
/// </summary>
public class Move : MonoBehaviour
{
	public static float Speed;
	private float ridden;

	void Start ()
	{
		// Statics survive scene reloads, so every new game starts from 30.
		Speed = 30;
	}

	void Update ()
	{
		// The ride holds during the countdown and after a crash.
		if (!GameControllerScript.Check_Count_Down && !CarCollisionScript.CollisionOccurs)
		{
			transform.Translate (Vector3.forward * Speed * Time.deltaTime);
			ridden += Time.deltaTime;
			if (ridden >= 1)
			{
				ridden -= 1;
				Speed += 1;
			}
		}
	}
}
