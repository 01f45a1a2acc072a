// Stand-in for the game engine's object model (not the engine): GameObject, Transform and the
// component classes, with only the members that the scripts, the example and the tests call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Only a null reference tests false here; in Unity a destroyed object tests false as well.
		/// </summary>
		public static implicit operator bool(Object o) => (object)o != null;

		public static T Instantiate<T>(T original) where T : Object
		{
			var clone = ((GameObject)(Object)original).Clone(null);
			clone.name += "(Clone)";
			return (T)(Object)clone;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		bool active = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			EngineLoop.Objects.Add(this);
		}

		public Transform transform { get; private set; }
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) => active = value;
		public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() where T : class => components.OfType<T>().ToArray();

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => EngineLoop.Objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);

		// A copy with its own components and children; field values are copied as they stand.
		internal GameObject Clone(Transform parent)
		{
			var copy = (GameObject)MemberwiseClone();
			copy.components = components.Select(c => c.CloneFor(copy)).ToList();
			copy.transform = copy.GetComponent<Transform>();
			if (parent != null)
			{
				copy.transform.parentTransform = parent;
				parent.children.Add(copy.transform);
			}
			EngineLoop.Objects.Add(copy);
			foreach (var child in transform.children.ToList())
				child.gameObject.Clone(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

		internal virtual Component CloneFor(GameObject owner)
		{
			var copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		// Setting the parent keeps the world position, as the engine does.
		public Transform parent
		{
			get => parentTransform;
			set
			{
				var world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}

		public Vector3 position
		{
			// A parent's scale is left out of the world position here, unlike Unity.
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 eulerAngles => rotation.eulerAngles;
		public Transform FindChild(string name) => children.FirstOrDefault(c => c.gameObject.name == name);
		public void Translate(Vector3 translation) => position += rotation * translation;
		public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);

		internal override Component CloneFor(GameObject owner)
		{
			var copy = (Transform)base.CloneFor(owner);
			copy.parentTransform = null;
			copy.children = new List<Transform>();
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal List<(IEnumerator routine, float resumeAt)> routines = new List<(IEnumerator, float)>();

		// Runs the routine to its first yield now; EngineLoop resumes it on later frames.
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
				routines.Add((routine, Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0)));
		}

		internal override Component CloneFor(GameObject owner)
		{
			var copy = (MonoBehaviour)base.CloneFor(owner);
			copy.awoken = copy.started = false;
			copy.routines = new List<(IEnumerator, float)>();
			return copy;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
