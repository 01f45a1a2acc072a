/*
 * Each frame, after the countdown and before a crash, this adds Move.Speed × time to the score and
 * distance and writes coins, score and speed into UI texts. Trigger contacts drive the run by tag.
 * TrafficCar ends it: the high score and coin total are saved to PlayerPrefs, a crash animation
 * plays, and after one second the camera scripts are swapped. Coin, Magnet, Health and
 * SpeedBooster objects are collected and hidden, with Magnet and SpeedBooster starting timed
 * effects. The static fields are shared with other scripts (Btn_Controls reads CollisionOccurs)
 * and are reset in Start.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class CarCollisionScript : MonoBehaviour 
{
	public  GameObject InGamePanel;
	public  GameObject GameOverPanel;
	public AudioClip CoinsAudio;
	public  Text CoinsText;
	/// <summary>
	/// Accumulates speed × seconds, so 60 for 10 seconds adds 600.
	/// </summary>
	private float totalScore;
	private float timeInHours;
	public static float Score=0;
	public static float dist = 0;
	int HS;
	int SavedCoins;
	public Text ScoreText;
	public Text SpeedText;
	public static int coins;
	public static bool CollisionOccurs;
	public GameObject MainCamera;
	public GameObject PlayerSound;
	public GameObject Music;
	public AudioClip CarHitAudio;
	public static bool MagnetCheck;
	public static bool SpeedCheck;
	GameObject Boost1;
	GameObject Boost2;
	int BoostCount;
	/// <summary>
	/// Counts magnet timers still running, so that only the last one to finish ends the effect.
	/// </summary>
	int MagnetCount;
	public GameObject Magnet_Image;
	void Start () 
	{
		CollisionOccurs=false;
		coins=0;
		Score=0;
		dist=0;
		// Both keys read as 0 when never saved.
		HS=PlayerPrefs.GetInt("HighScores");
		SavedCoins=PlayerPrefs.GetInt("Coins");
		MagnetCheck=false;
		SpeedCheck=false;
		BoostCount=0;
	}

	void Update()
	{
		if (!GameControllerScript.Check_Count_Down) 
		{	
			if (!CollisionOccurs) 
			{
				totalScore += Time.deltaTime * Move.Speed;
				Score=totalScore;
				// Converts the frame time to hours, so Speed in km/h gives distance in km. For
				// example, 60 km/h for 60 seconds adds 1. This uses smoothDeltaTime, while the
				// score uses deltaTime.
				timeInHours = (Time.smoothDeltaTime / 60) / 60;
				dist = dist + (Move.Speed*timeInHours);

				CoinsText.text = coins.ToString (); // collected coins
				ScoreText.text = ((int)Score).ToString (); // Dist travelled
				SpeedText.text = ((int)Move.Speed).ToString () +"Km/h"; // Car  Speed
			}
		}

		if (MagnetCheck && !GameControllerScript.Check_Count_Down) 
		{
			// Drains 0.065 per second, so a full image needs about 15.4 seconds, just longer than
			// the 15-second timer. It keeps draining after a crash.
			Magnet_Image.GetComponent<Image>().fillAmount -= 0.065f * Time.deltaTime;
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "TrafficCar")
		{
			if(PlayerPrefs.GetInt("Vibrate")==1)
			{
				Handheld.Vibrate(); //Vibrates every time it hits any car
			}
			// Setting this stops Update from adding score and freezes Btn_Controls.
			CollisionOccurs = true;
			if(PlayerPrefs.GetInt("Sound")==1)
			{
				AudioSource.PlayClipAtPoint (CarHitAudio,transform.position); //Plays sound when it hits a car

			}
			// Saved only if strictly higher, with the value truncated to an int.
			if ((int)Score > HS)
			{
				PlayerPrefs.SetInt("HighScores", (int)Score);
			}
			// SavedCoins was read in Start, so this run's coins are added to the stored total.
			SavedCoins = SavedCoins+coins;
			PlayerPrefs.SetInt("Coins", SavedCoins);
			GetComponent<Animation>().CrossFade("Crash");
			StartCoroutine(WaitForCollisionAnimation());
			PlayerSound.GetComponent<AudioSource>().Stop();
			Music.GetComponent<AudioSource>().Stop();
		}
		if(other.gameObject.tag=="Coin")
		{
			coins++;

			if(PlayerPrefs.GetInt("Sound")==1)
			{
				AudioSource.PlayClipAtPoint (CoinsAudio,other.gameObject.transform.position);//Plays sound when it collects a coin
			}
			// Hiding the object stops it from triggering again.
			other.gameObject.SetActive(false);
		}
		if(other.gameObject.tag=="Magnet")
		{
			Magnet_Image.SetActive(true);
			Magnet_Image.GetComponent<Image>().fillAmount = 1f;
			MagnetCheck = true;
			// For example, magnets at t=0 and t=10 make the count 2. At t=15 it drops to 1 and
			// nothing ends. At t=25 it reaches 0 and the effect ends.
			MagnetCount++;
			StartCoroutine(WaitForMagnetOver());
			if(PlayerPrefs.GetInt("Sound")==1)
			{
				AudioSource.PlayClipAtPoint (CoinsAudio,other.gameObject.transform.position);
			}
			Debug.Log (other.gameObject.name);
			other.gameObject.SetActive (false);
		}
		if(other.gameObject.tag=="Health")
		{
			if(PlayerPrefs.GetInt("Sound")==1)
			{
				AudioSource.PlayClipAtPoint (CoinsAudio,other.gameObject.transform.position);
			}
			Debug.Log (other.gameObject.name);
			other.gameObject.SetActive (false);
		}
		if(other.gameObject.tag=="SpeedBooster")
		{
			SpeedCheck = true;
			// This object's BoxCollider stays off for the 10-second boost and is turned back on by
			// WaitForSpeedOver.
			GetComponent<BoxCollider> ().enabled = false;
			// Each pickup adds 50 and each timer removes 50, so overlapping boosts net out once
			// all their timers finish.
			Move.Speed += 50;
			StartCoroutine(WaitForSpeedOver());
			if(PlayerPrefs.GetInt("Sound")==1)
			{
				AudioSource.PlayClipAtPoint (CoinsAudio,other.gameObject.transform.position);
			}
			Debug.Log (other.gameObject.name);
			other.gameObject.SetActive (false);
		}
	}
	IEnumerator WaitForMagnetOver()
	{
		yield return new WaitForSeconds (15.0f);
		// A later magnet, taken while this one ran, is ended by its own timer.
		if (--MagnetCount > 0)
			yield break;
		MagnetCheck = false;
		Magnet_Image.GetComponent<Image> ().fillAmount = 1f;
		Magnet_Image.SetActive(false);
	}

	IEnumerator WaitForSpeedOver()
	{
		yield return new WaitForSeconds (10.0f);
		GetComponent<BoxCollider> ().enabled = true;
		Move.Speed -= 50;
		SpeedCheck = false;
	}

	IEnumerator WaitForCollisionAnimation()
	{

		yield return new WaitForSeconds (1.0f);
		// MainCamera must carry both CameraFollowScript and CollisionCameraScript, or GetComponent
		// returns null here.
		MainCamera.GetComponent<CameraFollowScript>().enabled=false;
		MainCamera.GetComponent<CollisionCameraScript>().enabled=true;
	}


}
