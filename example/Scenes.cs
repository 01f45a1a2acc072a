// The game's two scenes as the engine's scene files would hold them, built in code, with blank
// placeholders for the art: every public field that the scripts read is set here.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// All of this is built before any frame, so every field is in place before EngineLoop's first
	/// Step runs the scripts' Awake and Start.
	/// </summary>
	public static void Ride()
	{
		// x -12 is the x of Segment's coin spawn point, halfway between its lanes at -13.5 and
		// -10.5.
		var rider = Obj("Player", null, new Vector3(-12, 0, 0));
		// Host.Screen and the tests find the rider by this tag; the first active object carrying
		// it wins.
		rider.tag = "Player";
		rider.AddComponent<Move>();
		var collision = rider.AddComponent<CarCollisionScript>();
		// Against a traffic box 1.5 wide, an overlap needs the x centres under (1 + 1.5) / 2 =
		// 1.25 apart, so a rider at -12 clears cars at -13.5 and -10.5.
		rider.AddComponent<BoxCollider>().size = new Vector3(1, 2, 2);
		Rig(rider, "Crash");
		// Playing from the start; the crash test expects it to be stopped afterwards.
		rider.AddComponent<AudioSource>().Play();
		var heavy = Obj("Heavyanim", rider);
		// Both rigs take the same clips; with CARNO 0 the tests watch Harleyanim steer, and with
		// CARNO 2 they watch Heavyanim.
		Rig(heavy, "DriveLeft", "DriveRight", "RUN");
		var harley = Obj("Harleyanim", rider);
		Rig(harley, "DriveLeft", "DriveRight", "RUN");
		var music = Obj("Music");
		music.AddComponent<AudioSource>().Play();

		// Starts 5 above and 15 behind the rider, the offset the tests check once the camera has
		// followed.
		var camera = Obj("MainCamera", null, new Vector3(-12, 5, -15));
		camera.tag = "MainCamera";
		camera.AddComponent<CameraFollowScript>();
		var gameOver = camera.AddComponent<CollisionCameraScript>();
		// Disabled, so EngineLoop neither starts nor updates it until a script enables it; after a
		// crash the tests find it enabled.
		gameOver.enabled = false;
		camera.AddComponent<AudioSource>();

		// The name matters: Host.Screen prints only objects somewhere below an object named
		// Canvas.
		var canvas = Obj("Canvas");
		var inGame = Obj("InGamePanel", canvas);
		collision.ScoreText = Label("ScoreText", inGame);
		collision.CoinsText = Label("CoinsText", inGame);
		collision.SpeedText = Label("SpeedText", inGame);
		var magnet = Obj("Magnet_Image", inGame);
		magnet.AddComponent<Image>();
		magnet.SetActive(false);
		foreach (var side in new[] { "Left", "Right" })
		{
			// Host's down and up commands find these objects by the names Left and Right and call
			// every pointer handler on them.
			var steer = Btn(side, inGame).gameObject.AddComponent<Btn_Controls>();
			steer.ButtonName = side;
			steer.Heavyanim = heavy.transform;
			steer.Harleyanim = harley.transform;
		}
		// Buttons carry no handler here; Host.Click calls the named public method on the first
		// active script that has one.
		Btn("Pause", inGame);
		var pause = Obj("PausePanel", canvas);
		Btn("Resume", pause);
		Btn("Restart", pause);
		Btn("MainMenu", pause);
		// Hiding the panel hides its buttons too, since activeInHierarchy checks every parent.
		pause.SetActive(false);
		var over = Obj("GameOverPanel", canvas);
		over.SetActive(false);
		var countdown = Label("Countdown", canvas);
		// Host.Screen skips a disabled Text, so the countdown is printed only while it is enabled.
		countdown.enabled = false;

		collision.InGamePanel = gameOver.InGamePanel = inGame;
		collision.GameOverPanel = gameOver.GameOverPanel = over;
		// The clip name is what AudioSource.PlayClipAtPoint prints; the crash test looks for
		// CarHitAudio in that output.
		collision.CoinsAudio = new AudioClip { name = "CoinsAudio" };
		collision.CarHitAudio = new AudioClip { name = "CarHitAudio" };
		collision.MainCamera = camera;
		collision.PlayerSound = rider;
		collision.Music = music;
		collision.Magnet_Image = magnet;
		gameOver.Target = rider.transform;
		gameOver.GOSText = Label("GOSText", over);
		gameOver.GOCText = Label("GOCText", over);
		gameOver.GODText = Label("GODText", over);
		gameOver.Restart_Btn = Btn("Restart_Btn", over).gameObject;
		gameOver.MainMenu_Btn = Btn("MainMenu_Btn", over).gameObject;
		gameOver.Restart_Btn.SetActive(false);
		gameOver.MainMenu_Btn.SetActive(false);

		var cloning = Obj("Cloning").AddComponent<Cloning>();
		cloning.T1 = Segment("T1");
		cloning.T2 = Segment("T2");
		cloning.T3 = Segment("T3");
		cloning.T4 = Segment("T4");
		cloning.T5 = Segment("T5");
		for (int i = 0; i < 10; i++)
		{
			var car = Prefab("Traffic" + i, "TrafficCar", new Vector3(1.5f, 1, 4));
			car.AddComponent<TrafficMovementScript>();
			// A child, so Instantiate's Clone copies the wheel along with each car.
			Obj("Wheel", car).AddComponent<WheelsRotateScript>();
			cloning.vehicles[i] = car;
		}
		cloning.Coin = Prefab("Coin", "Coin", Vector3.one);
		cloning.PowerUps[0] = Prefab("Magnet", "Magnet", Vector3.one);
		cloning.PowerUps[1] = Prefab("SpeedBooster", "SpeedBooster", Vector3.one);
		cloning.MoverRef = rider;

		var game = Obj("GameController").AddComponent<GameControllerScript>();
		game.InGamePanel = inGame;
		game.PausePanel = pause;
		game.PlayerSound = rider;
		game.Music = music;
		game.countMax = 3;
		game.guiTextCountdown = countdown;
		var boost = Obj("BoosterCheck").AddComponent<boosterCheck>();
		boost.Boost1 = Obj("Boost1", rider);
		boost.Boost2 = Obj("Boost2", rider);
		Obj("GoogleAnalytics").AddComponent<GoogleAnalytics>();
	}

	public static void Shop()
	{
		// The second pad stands 150 to the right, so the row's move to x -150 brings it into view.
		var row = Obj("PadRow", null, new Vector3(0, 11.4f, 40.6f));
		var shop = row.AddComponent<ShopScript>();
		for (int i = 0; i < 2; i++)
		{
			// Obj sets the local position after parenting, so pad 2 sits at world x 150 while the
			// row is at x 0.
			var pad = Obj("Pad" + (i + 1), row, new Vector3(150 * i, 0, 0));
			pad.AddComponent<TruckRotate>();
			Obj("Bike" + (i + 1), pad);
			shop.CarPadsArray[i] = pad;
		}
		var canvas = Obj("Canvas");
		shop.Cur_Total = Label("Cur_Total", canvas);
		shop.LockText = Label("LockText", canvas);
		shop.Coins_Text = Label("Coins_Text", canvas);
		shop.LeftBtn = Btn("LeftBtn", canvas);
		shop.RightBtn = Btn("RightBtn", canvas);
		shop.LockedImage = Obj("LockedImage", canvas);
		shop.LockedImage.AddComponent<Image>();
		shop.BuyBtn = Btn("BuyBtn", canvas).gameObject;
		shop.NextBtn = Btn("NextBtn", canvas).gameObject;
		Btn("BackBtn", canvas);
		shop.Info_Panel = Obj("Info_Panel", canvas);
		shop.Info_Panel.AddComponent<Image>();
		Btn("CrossBtn", shop.Info_Panel);
		shop.Info_Panel.SetActive(false);
		shop.Loading = Obj("Loading", canvas);
		shop.Loading.SetActive(false);
		shop.Music = Obj("Music");
		shop.Music.AddComponent<AudioSource>().Play();
		shop.Sound = Obj("Sound");
		shop.Sound.AddComponent<AudioSource>();
		Obj("GoogleAnalytics").AddComponent<GoogleAnalytics>();
	}

	static GameObject Obj(string name, GameObject parent = null, Vector3 at = default)
	{
		var o = new GameObject(name);
		if (parent)
			o.transform.parent = parent.transform;
		// The parent setter keeps the world position, so the local position has to be set
		// afterwards for at to count from the parent.
		o.transform.localPosition = at;
		return o;
	}

	static Text Label(string name, GameObject parent) => Obj(name, parent).AddComponent<Text>();
	static Button Btn(string name, GameObject parent) => Obj(name, parent).AddComponent<Button>();

	static void Rig(GameObject o, params string[] clips)
	{
		var animation = o.AddComponent<Animation>();
		foreach (var clip in clips)
			animation.AddClip(new AnimationClip(), clip);
	}

	// A road segment: four traffic lanes between x -18 and -6, and the coin column in the middle.
	static GameObject Segment(string name)
	{
		var segment = Obj(name);
		for (int lane = 1; lane <= 4; lane++)
			Obj("SpwanPoint" + lane, segment, new Vector3(-19.5f + 3 * lane, 0, 0));
		Obj("CoinSpwanPoint", segment, new Vector3(-12, 0, 0));
		segment.SetActive(false);
		return segment;
	}

	// What Cloning instantiates stays out of play until a clone is placed.
	static GameObject Prefab(string name, string tag, Vector3 size)
	{
		var o = Obj(name);
		o.tag = tag;
		o.AddComponent<BoxCollider>().size = size;
		o.SetActive(false);
		return o;
	}
}
