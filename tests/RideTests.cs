/*
 * Drives the ride scene only through Host's typed commands, Host.Wait and the engine's public
 * statics, then checks positions, on-screen texts, saved prefs and printed output. Ride clears
 * PlayerPrefs, seeds Random and saves CARNO before loading, so each test starts from the same road
 * and traffic for its seed. Times are seconds of 0.02 s frames, so wait 3 is 150 Steps. The tests
 * share static state such as Move.Speed, CarCollisionScript.CollisionOccurs, PlayerPrefs and the
 * console, so they run one at a time.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The ride scene (GAME_PLAY) as the example host builds it and runs it, through its typed commands.
public class RideTests
{
	static Transform Rider => GameObject.FindGameObjectWithTag("Player").transform;
	static Cloning Road => Host.Named("Cloning").GetComponent<Cloning>();
	static string Text(string name) => Host.Named(name).GetComponent<Text>().text;

	/// <summary>
	/// DeleteAll comes first so prefs such as HighScores don't carry over from earlier tests; the
	/// seed fixes the run's random choices (seed 1 brings a magnet by 17 s, seed 2 a speed
	/// booster), and CARNO is saved before the load so it is there when the scene's scripts first
	/// run.
	/// </summary>
	static void Ride(int seed = 1, int carNo = 0)
	{
		PlayerPrefs.DeleteAll();
		UnityEngine.Random.InitState(seed);
		Host.Run("pref CARNO " + carNo);
		Host.Run("load GAME_PLAY");
	}

	// Steers into the lane of the nearest car ahead and rides on until the crash.
	static void CrashIntoTraffic()
	{
		var car = Road.Traffic.Where(c => c.activeSelf && c.transform.position.z > Rider.position.z).OrderBy(c => c.transform.position.z).First();
		var side = car.transform.position.x < Rider.position.x ? "Left" : "Right";
		Host.Run("down " + side);
		// Holds the steer for at most 100 frames, 2 s, until the rider's x is within 0.3 of the
		// car's.
		for (int i = 0; i < 100 && Math.Abs(Rider.position.x - car.transform.position.x) > 0.3f; i++)
			Host.Wait(Host.Frame);
		Host.Run("up " + side);
		// At most 1000 frames, 20 s, of riding before the assertion fails.
		for (int i = 0; i < 1000 && !CarCollisionScript.CollisionOccurs; i++)
			Host.Wait(Host.Frame);
		Assert.True(CarCollisionScript.CollisionOccurs);
	}

	[Fact]
	public void RideMovesForwardWhileScoreAndSpeedRise()
	{
		Ride();
		Host.Run("wait 3");
		// Speed starts at 30 and gains 1 per whole second, so 3 s cover about 30 + 31 + 32 = 93
		// units of z and end at 33 km/h.
		Assert.True(Rider.position.z > 90);
		Assert.True(int.Parse(Text("ScoreText")) > 90);
		Assert.Equal(33, Move.Speed);
		Assert.Equal("33Km/h", Text("SpeedText"));
	}

	[Fact]
	public void HoldingLeftSteersToTheRoadEdgeThenTheRigRunsAgain()
	{
		Ride();
		var rig = Host.Named("Harleyanim").GetComponent<Animation>();
		var steer = Host.Named("Left").GetComponent<Btn_Controls>();
		Host.Run("down Left");
		Host.Run("wait 0.2");
		Assert.True(Rider.position.x < -12);
		Assert.True(rig.IsPlaying("DriveLeft"));
		Host.Run("wait 2");
		// -18 is the road's left edge, 6 left of the start at -12.
		Assert.Equal(-18, Rider.position.x);
		Assert.True(rig.IsPlaying("RUN") && !rig.IsPlaying("DriveLeft"));
		Assert.Equal(9, steer.TurnSpeed);
		Host.Run("wait 8");
		Assert.Equal(10, steer.TurnSpeed);
	}

	[Fact]
	public void RoadRecyclesAheadWithTrafficAndCoins()
	{
		Ride();
		Host.Run("wait 5.5");
		// By 5.5 s the rider is near z 30 + 31 + 32 + 33 + 34 + 17.5 = 177.5, so road past 280
		// lies about 100 ahead.
		Assert.True(Road.platforms.Max(p => p.transform.position.z) > 280);
		Assert.Equal(5, Road.Coins.Count(c => c.activeSelf));
		var car = Road.Traffic.First(c => c.activeSelf);
		var z = car.transform.position.z;
		Host.Run("wait 1");
		Assert.Equal(z + 10, car.transform.position.z, 1);
	}

	[Fact]
	public void CameraFollowsBehindAndAboveTheRider()
	{
		Ride();
		Host.Run("wait 2");
		var camera = Host.Named("MainCamera").transform.position;
		Assert.Equal(Rider.position.z - 15, camera.z, 2);
		Assert.True(camera.y > Rider.position.y + 4);
	}

	[Fact]
	public void Bike2SteersTheHeavyRigWithTheCloseCamera()
	{
		Ride(carNo: 2);
		Host.Run("down Right");
		Assert.True(Host.Named("Heavyanim").GetComponent<Animation>().IsPlaying("DriveRight"));
		Assert.False(Host.Named("Harleyanim").GetComponent<Animation>().IsPlaying("DriveRight"));
		Assert.Equal(Rider.position.z - 6, Host.Named("MainCamera").transform.position.z, 2);
	}

	[Fact]
	public void CoinsCountAndTheMagnetBarDrainsFor15Seconds()
	{
		Ride(seed: 1);
		Host.Run("wait 11");
		Assert.Equal("5", Text("CoinsText"));
		var magnet = Host.Named("Magnet_Image");
		Assert.False(magnet.activeSelf);
		Host.Run("wait 6");
		Assert.True(magnet.activeSelf);
		Assert.True(magnet.GetComponent<Image>().fillAmount < 1);
		// A second magnet, taken at 28 s, runs its own 15 s.
		Host.Run("wait 28");
		Assert.False(magnet.activeSelf);
		Assert.Equal(1, magnet.GetComponent<Image>().fillAmount);
	}

	[Fact]
	public void SpeedBoosterAdds50For10SecondsWithTheColliderOff()
	{
		Ride(seed: 2);
		Host.Run("wait 17");
		var collider = Rider.GetComponent<BoxCollider>();
		// At 17 s the ride alone gives about 47 km/h, so over 90 shows the added 50; by 27 s it is
		// about 57, under 60, so the boost has ended.
		Assert.True(Move.Speed > 90);
		Assert.False(collider.enabled);
		Assert.True(Host.Named("Boost1").activeSelf && Host.Named("Boost2").activeSelf);
		Host.Run("wait 10");
		Assert.True(Move.Speed < 60);
		Assert.True(collider.enabled);
		Assert.False(Host.Named("Boost1").activeSelf);
	}

	[Fact]
	public void HittingTrafficStopsTheRideAndSavesScoreAndCoins()
	{
		var log = new StringWriter();
		// Console output is captured so the printed vibration and crash sound can be checked.
		Console.SetOut(log);
		Ride();
		Host.Run("pref Sound 1");
		Host.Run("pref Vibrate 1");
		Host.Run("wait 11");
		CrashIntoTraffic();
		Assert.Equal((int)CarCollisionScript.Score, PlayerPrefs.GetInt("HighScores"));
		Assert.Equal(5, PlayerPrefs.GetInt("Coins"));
		Assert.True(Rider.GetComponent<Animation>().IsPlaying("Crash"));
		Assert.False(Rider.GetComponent<AudioSource>().isPlaying);
		Assert.False(Host.Named("Music").GetComponent<AudioSource>().isPlaying);
		Assert.Contains("Handheld.Vibrate", log.ToString());
		Assert.Contains("CarHitAudio", log.ToString());
		var z = Rider.position.z;
		Host.Run("wait 1");
		Assert.Equal(z, Rider.position.z);
		Assert.False(Host.Named("MainCamera").GetComponent<CameraFollowScript>().enabled);
		Assert.True(Host.Named("MainCamera").GetComponent<CollisionCameraScript>().enabled);
	}

	[Fact]
	public void GameOverCountsUpThenRestartStartsAFreshRide()
	{
		Ride();
		Host.Run("pref HighScores 100000");
		Host.Run("load GAME_PLAY");
		Host.Run("wait 11");
		CrashIntoTraffic();
		Host.Run("wait 3");
		Assert.True(Host.Named("Restart_Btn").activeSelf && Host.Named("MainMenu_Btn").activeSelf);
		// The shown score counts up toward the final score and may still be up to 50 short after 3
		// s.
		Assert.InRange(int.Parse(Text("GOSText")), CarCollisionScript.Score - 50, CarCollisionScript.Score);
		Assert.Equal("5", Text("GOCText"));
		// The saved 100000 stays because it is higher than this ride's score.
		Assert.Equal(100000, PlayerPrefs.GetInt("HighScores"));
		// The asserted 30 is what Move's Start sets, so the ride has started over.
		Host.Run("click RestartBtnFnc");
		Assert.False(CarCollisionScript.CollisionOccurs);
		Assert.Equal(30, Move.Speed);
		Assert.Equal("0", Text("ScoreText"));
	}

	[Fact]
	public void PauseHoldsTheRideAndResumeCountsDownFirst()
	{
		Ride();
		Host.Run("wait 1");
		Host.Run("click PauseBtnFnc");
		var z = Rider.position.z;
		Host.Run("wait 1");
		Assert.Equal(z, Rider.position.z);
		Assert.True(Host.Named("PausePanel").activeSelf);
		Host.Run("click ResumeBtnFnc");
		Assert.Equal("3", Text("Countdown"));
		Host.Run("wait 1.1");
		Assert.Equal("1", Text("Countdown"));
		Assert.Equal(z, Rider.position.z);
		Host.Run("wait 1.1");
		Assert.True(Host.Named("InGamePanel").activeSelf);
		Assert.True(Rider.position.z > z);
		Host.Run("click MainMenuBtnFnc");
		// A scene outside Levels leaves LoadedLevel null in Host.Load, and the index of null in
		// Levels is -1.
		Assert.Equal(-1, Application.loadedLevel);
	}

	[Fact]
	public void TrafficIsStillPlacedAheadAfterALongRide()
	{
		Ride();
		Host.Run("wait 60");
		Assert.Contains(Road.Traffic, c => c.activeSelf && c.transform.position.z > Rider.position.z);
	}
}
