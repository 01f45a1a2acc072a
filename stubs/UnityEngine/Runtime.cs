// Stand-in for the game engine's runtime services (not the engine): time, saved settings, the log
// and the device. What the player would notice outside the screen is printed as one line.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime, smoothDeltaTime, time;
		public static float timeScale = 1;
	}

	// Kept for the whole run, across scene loads, as the device keeps them.
	public static class PlayerPrefs
	{
		public static readonly SortedDictionary<string, float> Saved = new SortedDictionary<string, float>();
		public static int GetInt(string key) => (int)GetFloat(key);
		public static float GetFloat(string key) => Saved.TryGetValue(key, out var value) ? value : 0;
		public static void SetInt(string key, int value) => Saved[key] = value;
		public static void SetFloat(string key, float value) => Saved[key] = value;
		public static void DeleteAll() => Saved.Clear();
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine("Debug.Log: " + message);
	}

	public static class Handheld
	{
		public static void Vibrate() => Console.WriteLine("Handheld.Vibrate: the phone vibrates");
	}
}
