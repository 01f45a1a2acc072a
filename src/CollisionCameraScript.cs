/*
 * Shows the game-over panel and counts the displayed score, coins and distance up each frame
 * toward CarCollisionScript's values, then stops the audio and shows the buttons once Score passes
 * its target.
 */
using UnityEngine;
using UnityEngine.UI;

public class CollisionCameraScript : MonoBehaviour
{
	public GameObject InGamePanel;

	public GameObject GameOverPanel;

	public GameObject Restart_Btn;

	public GameObject MainMenu_Btn;

	public Transform Target;

	public Text GOSText;

	public Text GOCText;

	public Text GODText;

	private int Score;

	private int Coins;

	private float dist;

	private void Start()
	{
		this.Score = this.Coins = 0;
		this.dist = 0f;
		this.GetComponent<AudioSource>().Play();
	}

	private void Update()
	{
		this.InGamePanel.SetActive(false);
		this.GameOverPanel.SetActive(true);

		// The text shows Score before the 50 is added: a target of 120 shows 0, 50, 100, then
		// Score is 150 and the else branch runs.
		if (Score <= CarCollisionScript.Score)
		{			
			this.GOSText.text = this.Score.ToString ();
			this.Score += 50;

		}
		else
		{
			GetComponent<AudioSource>().Stop();
			Restart_Btn.SetActive(true);
			MainMenu_Btn.SetActive(true);
		}

		if (Coins <= CarCollisionScript.coins)
		{
			GOCText.text = Coins.ToString();
			Coins++;
		}
		if (dist <= CarCollisionScript.dist)
		{
			GODText.text = dist.ToString("F2") + "Km";
			dist += 0.05f;
		}
	}
}
