/*
 * Tests the shop scene through string commands sent to Host: "pref" sets a PlayerPrefs value,
 * "load" opens a scene and "click" presses a named button handler. Results are read from
 * PlayerPrefs and from scene objects found by name. Every test clears PlayerPrefs before loading,
 * so no test depends on another's saved state.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The shop scene as the example host builds it and runs it, through its typed commands.
public class ShopTests
{
	static string Text(string name) => Host.Named(name).GetComponent<Text>().text;
	static bool Shown(string name) => Host.Named(name).activeSelf;

	/// <summary>
	/// The prefs are written before "load Shop" because the scene reads them when it loads.
	/// </summary>
	static void Open(int coins)
	{
		PlayerPrefs.DeleteAll();
		Host.Run("pref Coins " + coins);
		Host.Run("load Shop");
	}

	[Fact]
	public void FirstLaunchOwnsBike1AndAppliesTheSoundSettings()
	{
		PlayerPrefs.DeleteAll();
		Host.Run("pref Coins 7");
		Host.Run("pref Music 1");
		Host.Run("pref Music_Slider 0.8");
		Host.Run("pref Sound_Slider 0.5");
		Host.Run("load Shop");
		// A fresh launch should own bike 1 only, select it and count one play.
		Assert.Equal(new[] { 1, 0, 1, 1 }, new[] { "Car1", "Car2", "CARNO", "PlayCount" }.Select(PlayerPrefs.GetInt));
		Assert.Equal("7", Text("Coins_Text"));
		Assert.Equal("1/2", Text("Cur_Total"));
		Assert.True(Shown("Music"));
		// The Music volume is expected to be 0.6 rather than the slider's 0.8, compared to three
		// decimal places.
		Assert.Equal(0.6f, Host.Named("Music").GetComponent<AudioSource>().volume, 3);
		Assert.False(Shown("Sound"));
		Assert.Equal(0.5f, Host.Named("Sound").GetComponent<AudioSource>().volume, 3);
	}

	[Fact]
	public void ArrowsPageBetweenTheBikes()
	{
		Open(0);
		Host.Run("click RightBtnFnc");
		Assert.Equal("2/2", Text("Cur_Total"));
		Assert.Equal("500 Coins", Text("LockText"));
		Assert.True(Shown("LockedImage") && Shown("BuyBtn") && !Shown("NextBtn"));
		Assert.False(Host.Named("RightBtn").GetComponent<Button>().interactable);
		// Each bike's pad moves to x = 0 when its page is shown.
		Assert.Equal(0, Host.Named("Pad2").transform.position.x);
		Host.Run("click LeftBtnFnc");
		Assert.Equal("1/2", Text("Cur_Total"));
		Assert.True(!Shown("LockedImage") && !Shown("BuyBtn") && Shown("NextBtn"));
		Assert.False(Host.Named("LeftBtn").GetComponent<Button>().interactable);
		Assert.Equal(0, Host.Named("Pad1").transform.position.x);
	}

	[Fact]
	public void BuyingBike2TakesCoinsOrOpensTheInfoPanel()
	{
		Open(0);
		Host.Run("click RightBtnFnc");
		Host.Run("click BuyFnc");
		Assert.True(Shown("Info_Panel"));
		Host.Run("click CrossBtnFnc");
		Assert.False(Shown("Info_Panel"));
		// Starting with 7 coins, the purchase should deduct 5 and leave 2.
		Open(7);
		Host.Run("click RightBtnFnc");
		Host.Run("click BuyFnc");
		Assert.Equal(2, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("Car2"));
		Assert.Equal("2", Text("Coins_Text"));
		Assert.True(!Shown("BuyBtn") && Shown("NextBtn") && !Shown("Info_Panel"));
	}

	[Fact]
	public void NextRidesTheBikeOnShowAndBackAsksForTheMainMenu()
	{
		Open(0);
		Host.Run("click RightBtnFnc");
		Host.Run("click NextFnc");
		Assert.Equal(2, PlayerPrefs.GetInt("CARNO"));
		// After Next the host reports level 0, and after Back it reports -1.
		Assert.Equal(0, Application.loadedLevel);
		Host.Run("load Shop");
		Host.Run("click BackBtnFnc");
		Assert.Equal(-1, Application.loadedLevel);
	}
}
