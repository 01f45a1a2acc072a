/*
 * Handles the play scene's pause, resume, restart and main-menu buttons, each of which shows an
 * interstitial ad and loads the next one. Pausing stops both sounds and sets Time.timeScale to 0.
 * Resuming sets Check_Count_Down and runs a countdown before the sounds restart.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class GameControllerScript : MonoBehaviour
{
	public GameObject InGamePanel;

	public GameObject PausePanel;

	public GameObject PlayerSound;

	public GameObject Music;

	public int countMax;

	private int countDown;

	public Text guiTextCountdown;

	/// <summary>
	/// Static, so it survives scene loads; Start clears it, and it stays true from resume until the
	/// countdown ends.
	/// </summary>
	public static bool Check_Count_Down=false;

	private void Awake()
	{
		// Time.timeScale is global and outlasts scene loads, so without this a scene loaded while
		// paused would start frozen.
		Time.timeScale = 1f;
	}

	private void Start()
	{
		if (GoogleAnalytics.instance) {
			GoogleAnalytics.instance.LogScreen("GamePlay");
		}
		GameControllerScript.Check_Count_Down = false;
	}

	private void Update()
	{
	}

	public void PauseBtnFnc()
	{
		AdmobAd.Instance().ShowInterstitialAd();
		AdmobAd.Instance().LoadInterstitialAd(true);
		this.PlayerSound.GetComponent<AudioSource>().Stop();
		this.Music.GetComponent<AudioSource>().Stop();
		Time.timeScale = 0f;
		this.InGamePanel.SetActive(false);
		this.PausePanel.SetActive(true);
	}

	public void ResumeBtnFnc()
	{
		AdmobAd.Instance().ShowInterstitialAd();
		AdmobAd.Instance().LoadInterstitialAd(true);
		this.PausePanel.SetActive(false);
		this.guiTextCountdown.enabled = true;
		GameControllerScript.Check_Count_Down = true;
		StartCoroutine(this.CountdownFunction());
	}

	public void MainMenuBtnFnc()
	{
		AdmobAd.Instance().ShowInterstitialAd();
		AdmobAd.Instance().LoadInterstitialAd(true);
		Application.LoadLevel("MainMenu");
	}

	public void RestartBtnFnc()
	{
		AdmobAd.Instance().ShowInterstitialAd();
		AdmobAd.Instance().LoadInterstitialAd(true);
		this.PlayerSound.GetComponent<AudioSource>().Play();
		this.Music.GetComponent<AudioSource>().Play();
		Application.LoadLevel(Application.loadedLevel);
	}

	private IEnumerator CountdownFunction()
	{
		// Set first because WaitForSeconds uses scaled time and would never finish at 0.
		Time.timeScale = 1f;
		int countDown = this.countMax;
		// With countMax 3, the text shows 3, 2 and 1 for half a second each, then InGamePanel
		// returns for a final half second.
		while (countDown > -1)
		{
			if (countDown != 0)
			{
				this.guiTextCountdown.text = countDown.ToString();
				yield return new WaitForSeconds(0.5f);
			}
			else
			{
				this.InGamePanel.SetActive(true);
				yield return new WaitForSeconds(0.5f);
			}
			countDown--;
		}
		this.guiTextCountdown.enabled = false;
		GameControllerScript.Check_Count_Down = false;
		this.PlayerSound.GetComponent<AudioSource>().Play();
		this.Music.GetComponent<AudioSource>().Play();
	}
}
