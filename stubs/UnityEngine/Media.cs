// Stand-in for the game engine's animation, sound and physics components (not the engine): state
// only, nothing is drawn or heard; EngineLoop tests the box colliders for overlap.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationClip : Object { }

	public class AnimationState
	{
		public float speed = 1;
		internal bool playing;
		internal float stopAt;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name] => states.TryGetValue(name, out var state) ? state : null;
		public void AddClip(AnimationClip clip, string newName) => states[newName] = new AnimationState();
		public void Stop(string name) => states[name].playing = false;
		public bool IsPlaying(string name) => states[name].playing && Time.time < states[name].stopAt;

		public void Play(string name)
		{
			foreach (var state in states.Values)
				state.playing = false;
			Begin(name);
		}

		// The other clips go on for fadeLength seconds, then stop.
		public void CrossFade(string name, float fadeLength = 0.3f)
		{
			foreach (var state in states.Values)
				state.stopAt = Math.Min(state.stopAt, Time.time + fadeLength);
			Begin(name);
		}

		void Begin(string name)
		{
			// A name that was never added throws KeyNotFoundException here, where Unity's Play
			// returns false.
			states[name].playing = true;
			states[name].stopAt = float.MaxValue;
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine($"Sound: {clip.name} at {position}");
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		internal virtual Vector3 halfSize => default;

		internal bool Overlaps(Collider other)
		{
			// Boxes stay on the world axes, centred on the transform; Unity's box colliders turn
			// with the object and have a center offset.
			Vector3 gap = transform.position - other.transform.position, reach = halfSize + other.halfSize;
			return Math.Abs(gap.x) < reach.x && Math.Abs(gap.y) < reach.y && Math.Abs(gap.z) < reach.z;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		internal override Vector3 halfSize => new Vector3(size.x * transform.localScale.x, size.y * transform.localScale.y, size.z * transform.localScale.z) * 0.5f;
	}
}
