// The example host: it plays the engine's part for the game's two scenes. It builds a scene's
// objects in code (Scenes.cs), steps frames of 0.02 s and takes typed commands.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Host
{
	public const float Frame = 0.02f;

	// The scene order, for loading by index.
	static Host()
	{
		EngineLoop.Levels = new[] { "GAME_PLAY", "Shop" };
	}

	public static void Main()
	{
		Console.WriteLine("Commands: load GAME_PLAY|Shop, wait S, down Left|Right, up Left|Right, click NAME, pref KEY VALUE");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			try
			{
				Console.WriteLine(Run(line));
			}
			catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is InvalidOperationException)
			{
				Console.WriteLine("? " + line);
			}
		}
	}

	// Carries out one typed command and gives back what the screen then shows.
	public static string Run(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault())
		{
			case "load": Load(words[1]); break;
			case "wait": Wait(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
			case "down":
				foreach (var handler in Named(words[1]).GetComponents<IPointerDownHandler>())
					handler.OnPointerDown(new PointerEventData());
				Wait(Frame);
				break;
			case "up":
				foreach (var handler in Named(words[1]).GetComponents<IPointerUpHandler>())
					handler.OnPointerUp(new PointerEventData());
				Wait(Frame);
				break;
			case "click": Click(words[1]); break;
			case "pref": PlayerPrefs.SetFloat(words[1], float.Parse(words[2], CultureInfo.InvariantCulture)); break;
			default: return "? " + line;
		}
		return Screen();
	}

	// A scene starts with its first frame, so its Awake and Start have run.
	public static void Load(string scene)
	{
		EngineLoop.Clear();
		EngineLoop.LoadedLevel = scene;
		if (scene == "GAME_PLAY")
			Scenes.Ride();
		else if (scene == "Shop")
			Scenes.Shop();
		else
		{
			EngineLoop.LoadedLevel = null;
			Console.WriteLine(scene + " is not in this project: type load GAME_PLAY or load Shop");
			return;
		}
		Wait(Frame);
	}

	// A scene that a script asks for is loaded after the frame.
	public static void Wait(float seconds)
	{
		for (int frame = 0; frame < Math.Round(seconds / Frame); frame++)
		{
			EngineLoop.Step(Frame);
			if (EngineLoop.RequestedLevel != null)
			{
				var scene = EngineLoop.RequestedLevel;
				EngineLoop.RequestedLevel = null;
				Load(scene);
			}
		}
	}

	// A button's click calls its public method on the scene's script that has it.
	static void Click(string method)
	{
		var script = EngineLoop.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>())
			.FirstOrDefault(b => b.GetType().GetMethod(method, Type.EmptyTypes) != null);
		if (script == null)
			Console.WriteLine("No script here has " + method);
		else
			script.GetType().GetMethod(method, Type.EmptyTypes).Invoke(script, null);
		Wait(Frame);
	}

	public static GameObject Named(string name) => EngineLoop.Objects.First(o => o.name == name);

	public static string Screen()
	{
		var screen = new StringBuilder();
		foreach (var o in EngineLoop.Objects.Where(o => o.activeInHierarchy && OnCanvas(o.transform)))
		{
			Text text = o.GetComponent<Text>();
			Image image = o.GetComponent<Image>();
			Button button = o.GetComponent<Button>();
			if (text != null && text.enabled)
				screen.AppendLine($"  {o.name}: {text.text}");
			else if (image != null)
				screen.AppendLine($"  {o.name}: fill {image.fillAmount:F2}");
			else if (button != null)
				screen.AppendLine($"  [{o.name}]" + (button.interactable ? "" : " (not interactable)"));
		}
		var rider = GameObject.FindGameObjectWithTag("Player");
		if (rider)
			screen.AppendLine($"rider x {rider.transform.position.x:F2} z {rider.transform.position.z:F1}, Move.Speed {Move.Speed}");
		return screen.Append("PlayerPrefs: " + string.Join(", ", PlayerPrefs.Saved.Select(p => p.Key + "=" + p.Value))).ToString();
	}

	static bool OnCanvas(Transform t) => t.parent != null && (t.parent.gameObject.name == "Canvas" || OnCanvas(t.parent));
}
