using UnityEngine;

public class CameraFollowScript : MonoBehaviour 
{
	public Transform target; // Target dependson game type
	public float distance = 10.0f; // distance from car to come
	public float height = 5.0f; // height
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	int CarNo;

	/// <summary>
	/// Car types 1 and 2 use a close camera. Any other CARNO keeps the Inspector values.
	/// </summary>
	void Awake()
	{
		CarNo = PlayerPrefs.GetInt("CARNO");
		if (CarNo == 1)
		{
			distance = 1.0f;
			height = 2.5f;
		}
		else if (CarNo == 2)
		{
			distance = 1.0f;
			height = 2.5f;
		}
	}

	// Use this for initialization
	void Start () 
	{
		target = GameObject.FindGameObjectWithTag("Player").transform; // find player
	}

	void Update()
	{
		
	}

	/// <summary>
	/// This runs in LateUpdate so the rider has already moved this frame.
	/// </summary>
	void LateUpdate()
	{
		float WantedRotationAngle = target.eulerAngles.y; // angle values
		float WantedHeight = target.position.y + height;
		
		float CurrentRotationAngle = transform.eulerAngles.y;
		float CurrentHeight = transform.position.y;

		float DeltaTime = Time.deltaTime;

		// Each frame closes damping·deltaTime of the gap. For example, 2 × 0.02 closes 4% of the
		// height difference.
		CurrentRotationAngle = Mathf.LerpAngle(CurrentRotationAngle, WantedRotationAngle, rotationDamping * DeltaTime);
		CurrentHeight = Mathf.Lerp(CurrentHeight, WantedHeight, heightDamping * DeltaTime);

		// starts for Follow way:
		Quaternion CurrentRotation = Quaternion.Euler(0, CurrentRotationAngle, 0); // setting and following camera with player
		Vector3 Position = target.position;
		// Only the camera's position is written. The smoothed yaw just sets which way "behind"
		// points.
		Position -= CurrentRotation * Vector3.forward * distance;
		Position.y = CurrentHeight;
		// This adds 5 more units behind along world z, on top of distance.
		Position.z=Position.z-5; // offset between car and camera
		transform.position = Position; // updating new position of camera means default position black jeep
		// ends
	}
}
