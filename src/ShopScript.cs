/*
 * Runs a two-car selection screen. Start loads the coin balance and audio settings, and on first
 * run it seeds the unlock flags in PlayerPrefs. Each frame, Update redraws the counter, price
 * text, lock image and buttons, and moves this object, all from ArrCount and the Car2 flag. The
 * button handlers step ArrCount, buy Car2 with coins, or store the chosen car and load another
 * scene with an interstitial ad. PlayerPrefs is the shared state, so a purchase shows up on the
 * next Update.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopScript : MonoBehaviour {

	/// <summary>
	/// One-based index of the shown car, kept between 1 and 2 by the arrow handlers; Update reads
	/// BuyText at ArrCount-1.
	/// </summary>
	public int ArrCount;
	public GameObject[] CarPadsArray=new GameObject[2];
	public GameObject BuyBtn;
	public GameObject NextBtn;
	public GameObject Info_Panel;
	public GameObject Music;
	public GameObject Sound;

	public Button LeftBtn;
	public Button RightBtn;

	public Text Cur_Total;
	public Text LockText;
	public Text Coins_Text;

	/// <summary>
	/// Entry 0 is for the first car, which shows no price; Update rewrites entry 1 every frame from
	/// the Car2 flag.
	/// </summary>
	private string[] BuyText = new string[] { " ", "500 Coins"};

	public GameObject LockedImage;

	private int Coins;
	private bool BuyCheck;
	public GameObject Loading;
void Awake ()
	{
		Time.timeScale=1;
	}

	// Use this for initialization
	void Start () {
		if (GoogleAnalytics.instance)
		{
			GoogleAnalytics.instance.LogScreen("Shop");
		}
		BuyCheck=true;
		ArrCount=1;
		Coins = PlayerPrefs.GetInt ("Coins");
		Coins_Text.text = Coins.ToString ();

		if (PlayerPrefs.GetInt ("Sound") == 1) {
			Sound.SetActive (true);
		} else {
			Sound.SetActive (false);
		}

		
		if (PlayerPrefs.GetInt ("Music") == 1) {
			Music.SetActive (true);
		} else {
			Music.SetActive (false);
		}

		Music.GetComponent<AudioSource> ().volume = PlayerPrefs.GetFloat ("Music_Slider") - 0.2f;
		Sound.GetComponent<AudioSource> ().volume = PlayerPrefs.GetFloat ("Sound_Slider");

		// PlayCount 0 marks a first run: Car1 is unlocked, Car2 locked, car 1 selected, and
		// PlayCount is set to 1 so this runs only once.
		if(PlayerPrefs.GetInt("PlayCount")==0){
			PlayerPrefs.SetInt("Car1",1);
			PlayerPrefs.SetInt("Car2",0);
			PlayerPrefs.SetInt("CARNO",1);
			PlayerPrefs.SetInt("PlayCount",1);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		Cur_Total.text = ArrCount + "/2"; 

		if(PlayerPrefs.GetInt("Car2")==0)
		{
			BuyText[1] = "500 Coins";
		}
		else if(PlayerPrefs.GetInt("Car2")==1)
		{
			BuyText[1] = " ";
		}

		// For example, with ArrCount 2 and Car2 0 this shows "500 Coins".
		LockText.text = BuyText[ArrCount-1];

		Coins_Text.text =  Coins.ToString ();

		// Car1 has no locked branch, since Start unlocks it on first run.
		if(ArrCount==1 && PlayerPrefs.GetInt("Car1")==1)
		{
			
			LockedImage.SetActive(false);
			BuyBtn.SetActive(false);
			NextBtn.SetActive(true);
		}
		if(ArrCount==2 && PlayerPrefs.GetInt("Car2")==0)
		{
			
			LockedImage.SetActive(true);
			BuyBtn.SetActive(true);
			NextBtn.SetActive(false);
		}
		else if(ArrCount==2 && PlayerPrefs.GetInt("Car2")==1)
		{
			
			LockedImage.SetActive(false);
			BuyBtn.SetActive(false);
			NextBtn.SetActive(true);
		}

	
		switch (ArrCount)
		{
		case 1:
			
			// Each index puts this object at a fixed spot, with the second 150 units further along
			// negative x; the arrow button at either end is disabled.
			transform.position=new Vector3(0,11.4f,40.6f);
			LeftBtn.interactable=false;
			RightBtn.interactable=true;
			break;
		case 2:
			
			transform.position=new Vector3(-150,11.4f,40.6f);
			LeftBtn.interactable=true;
			RightBtn.interactable=false;
			break;
			
		}
	}
	
	public void LeftBtnFnc ()
	{
		if (ArrCount > 1) {
			ArrCount-=1;
			BuyCheck=true;
		
		}
		Info_Panel.SetActive (false);
	}

	public void RightBtnFnc()
	{
		
		if (ArrCount < 2) {
			ArrCount+=1;
			BuyCheck=true;
			
		}
		Info_Panel.SetActive (false);
	}

	public void BuyFnc()
	{
		// A purchase takes 5 coins and saves both Coins and Car2, so the next Update hides the
		// lock. When coins fall short, the info panel opens only while BuyCheck is true; a
		// purchase clears BuyCheck and either arrow sets it again.
		if (ArrCount == 2 && Coins >= 5) {
			
			Coins = Coins - 5; 
			PlayerPrefs.SetInt ("Coins", Coins);
			PlayerPrefs.SetInt ("Car2", 1);
			BuyText[ArrCount-1]=" ";
			BuyCheck=false;
		}
		else if (ArrCount == 2 && BuyCheck)
		{
			Info_Panel.SetActive (true);
		}

	}

	public void NextFnc()
	{
		Loading.SetActive (true);
		// The shown car's index is saved as CARNO before GAME_PLAY loads.
		if (ArrCount == 1) {
			PlayerPrefs.SetInt ("CARNO",1);
		}
		if (ArrCount == 2) {
			PlayerPrefs.SetInt ("CARNO",2);
		}
		AdmobAd.Instance().ShowInterstitialAd ();
		AdmobAd.Instance().LoadInterstitialAd(true);
		Application.LoadLevel ("GAME_PLAY");
	}
	
	public void CrossBtnFnc ()
	{
		Info_Panel.SetActive (false);
		AdmobAd.Instance().ShowInterstitialAd ();
		AdmobAd.Instance().LoadInterstitialAd(true);
	}

	public void BackBtnFnc()
	{
		Application.LoadLevel ("MainMenu");
		AdmobAd.Instance().ShowInterstitialAd ();
		AdmobAd.Instance().LoadInterstitialAd(true);
	}
}
