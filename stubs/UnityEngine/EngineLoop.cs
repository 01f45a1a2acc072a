// Stand-in for the game engine's player loop and scene loading (not the engine): the host builds a
// scene's objects, steps frames here and loads the scene that a script asked for.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineLoop
	{
		public static readonly List<GameObject> Objects = new List<GameObject>();
		public static string[] Levels = { };
		public static string LoadedLevel, RequestedLevel;
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static void Clear()
		{
			Objects.Clear();
			touching.Clear();
		}

		// One frame: Awake, Start, trigger messages, Update, coroutines, LateUpdate.
		public static void Step(float seconds)
		{
			Time.deltaTime = Time.smoothDeltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			// Awake waits for the next Step, even for a script added or cloned during a frame;
			// Unity calls it at once on an active object.
			foreach (var b in Scripts())
				if (b.gameObject.activeInHierarchy && !b.awoken)
				{
					b.awoken = true;
					Call(b, "Awake");
				}
			foreach (var b in Scripts())
				if (b.gameObject.activeInHierarchy && b.enabled && !b.started)
				{
					b.started = true;
					Call(b, "Start");
				}
			Triggers();
			foreach (var b in Scripts())
				if (Running(b))
					Call(b, "Update");
			foreach (var b in Scripts())
				foreach (var r in b.routines.Where(r => r.resumeAt <= Time.time).ToList())
					if (b.gameObject.activeInHierarchy)
					{
						b.routines.Remove(r);
						b.StartCoroutine(r.routine);
					}
			foreach (var b in Scripts())
				if (Running(b))
					Call(b, "LateUpdate");
		}

		static List<MonoBehaviour> Scripts() => Objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		static bool Running(MonoBehaviour b) => b.started && b.enabled && b.gameObject.activeInHierarchy;
		static bool On(Collider c) => c.enabled && c.gameObject.activeInHierarchy;

		// OnTriggerEnter goes to the scripts of both objects once, when two colliders begin to overlap.
		static void Triggers()
		{
			// Every overlapping pair counts here; Unity sends OnTriggerEnter only when one
			// collider is a trigger and a Rigidbody is involved.
			var live = Objects.SelectMany(o => o.components.OfType<Collider>()).Where(On).ToList();
			touching.RemoveWhere(p => !On(p.Item1) || !On(p.Item2) || !p.Item1.Overlaps(p.Item2));
			for (int i = 0; i < live.Count; i++)
				for (int j = i + 1; j < live.Count; j++)
					if (On(live[i]) && On(live[j]) && live[i].Overlaps(live[j]) && touching.Add((live[i], live[j])))
					{
						Send(live[i], live[j]);
						Send(live[j], live[i]);
					}
		}

		static void Send(Collider to, Collider other)
		{
			foreach (var b in to.gameObject.components.OfType<MonoBehaviour>().ToList())
				Call(b, "OnTriggerEnter", other);
		}

		static void Call(MonoBehaviour b, string message, params object[] args)
		{
			var key = (b.GetType(), message);
			if (!methods.TryGetValue(key, out var method))
				methods[key] = method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(b, args);
		}
	}

	public static class Application
	{
		public static void LoadLevel(string name) => EngineLoop.RequestedLevel = name;
		public static void LoadLevel(int index) => LoadLevel(EngineLoop.Levels[index]);
		public static int loadedLevel => Array.IndexOf(EngineLoop.Levels, EngineLoop.LoadedLevel);
	}
}
