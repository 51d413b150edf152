// A plain stand-in for the Unity engine's object model (UnityEngine), not the engine: objects, components,
// transforms, level loading and the frame loop that the host calls once a frame (Engine.Step).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Q = System.Numerics.Quaternion;
using V = System.Numerics.Vector3;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;

		// As in the engine, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) {
			bool aGone = a is null || a.destroyed, bGone = b is null || b.destroyed;
			return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);

		/// <summary>
		/// Takes effect at once, so the object equals null immediately, while Unity delays
		/// destruction until after the current frame's update loop.
		/// </summary>
		public static void Destroy(GameObject g) {
			g.destroyed = true;
			foreach (var c in g.components) c.destroyed = true;
			foreach (Transform t in g.transform) Destroy(t.gameObject);
		}

		// The clone comes active, as from a prefab asset, and is started anew.
		public static T Instantiate<T>(T original) where T : Object {
			var from = original as GameObject ?? (original as Component).gameObject;
			var copy = new GameObject { tag = from.tag };
			copy.transform.position = from.transform.position;
			foreach (var c in from.components) {
				if (c is Transform) continue;
				var clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			return original is GameObject ? copy as T : copy.components[from.components.IndexOf(original as Component)] as T;
		}

		public static T[] FindObjectsOfType<T>() where T : Component {
			var found = new List<T>();
			foreach (var g in Engine.objects)
				if (!g.destroyed && g.activeSelf && g.GetComponent<T>() is T c) found.Add(c);
			return found.ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component {
		public static void print(object message) => Console.WriteLine(message);

		// Runs to the first yield now, then one step a frame.
		public void StartCoroutine(IEnumerator routine) {
			// Whatever the routine yields, WaitForSeconds included, waits exactly one frame here,
			// unlike Unity.
			if (routine.MoveNext()) Engine.coroutines.Add(routine);
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new();
		internal bool awoke, started;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform;

		public GameObject() {
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() => (T)(object)components.Find(c => c is T);

		public void SetActive(bool value) => activeSelf = value;

		public void SendMessage(string methodName, object value = null) {
			foreach (var c in components.ToArray())
				c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					?.Invoke(c, value == null ? null : new[] { value });
		}
	}

	public enum Space { World, Self }

	// Position without the parent's rotation or scale; rotation as a quaternion.
	public class Transform : Component, IEnumerable {
		Transform parentTransform;
		List<Transform> children = new();
		public Vector3 localPosition;
		public Q rotation = Q.Identity;

		public Transform parent {
			get => parentTransform;
			// Keeps localPosition, so the world position shifts by the new parent's position,
			// whereas Unity keeps the world position; a null parent throws here.
			set {
				parentTransform = value;
				value.children.Add(this);
			}
		}

		public Vector3 position {
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value + parent.position * -1f;
		}

		public IEnumerator GetEnumerator() => children.GetEnumerator();

		public void Rotate(Vector3 eulers) {
			rotation *= Q.CreateFromYawPitchRoll(eulers.y * deg, eulers.x * deg, eulers.z * deg);
		}

		public void Rotate(Vector3 axis, float angle, Space relativeTo) {
			var turn = Q.CreateFromAxisAngle(V.Normalize(new V(axis.x, axis.y, axis.z)), angle * deg);
			rotation = relativeTo == Space.Self ? rotation * turn : turn * rotation;
		}

		public void LookAt(Vector3 worldPosition) {
			var to = worldPosition + position * -1f;
			var d = V.Normalize(new V(to.x, to.y, to.z));
			rotation = Q.CreateFromYawPitchRoll(MathF.Atan2(d.X, d.Z), -MathF.Asin(d.Y), 0f);
		}

		const float deg = MathF.PI / 180f;
	}

	public static class Application {
		public static string persistentDataPath = System.IO.Path.GetTempPath();
		public static int loadedLevel => SceneManagement.SceneManager.loadedLevel;
		public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);
	}

	// The art is missing: every resource is a blank placeholder object.
	public static class Resources {
		public static Object Load(string path) {
			var placeholder = new GameObject();
			placeholder.SetActive(false);
			return placeholder;
		}
	}

	public static class Engine {
		internal static List<GameObject> objects = new();
		internal static List<IEnumerator> coroutines = new();
		static HashSet<(Collider, Collider)> touching = new();

		public static void Step(float seconds) {
			Advertisements.Advertisement.endShow();
			Time.deltaTime = seconds * Time.timeScale;
			objects.RemoveAll(g => g.destroyed);
			var live = objects.FindAll(g => g.activeSelf);
			foreach (var g in live) if (!g.awoke) { g.awoke = true; g.SendMessage("Awake"); }
			foreach (var g in live) if (!g.started) { g.started = true; g.SendMessage("Start"); }
			foreach (var g in live) if (!g.destroyed) g.SendMessage("Update");
			foreach (var c in coroutines.ToArray()) if (!c.MoveNext()) coroutines.Remove(c);
			var colliders = new List<Collider>();
			foreach (var g in live) {
				if (g.destroyed) continue;
				var body = g.GetComponent<Rigidbody>();
				// A Rigidbody only moves by its velocity, with no gravity, drag or forces as in
				// Unity's physics.
				if (body != null) g.transform.position += body.velocity * Time.deltaTime;
				var collider = g.GetComponent<Collider>();
				if (collider != null) colliders.Add(collider);
			}
			// OnCollisionEnter once per touch, to both sides, for colliders within 1 unit.
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					var d = a.transform.position + b.transform.position * -1f;
					if (d.x * d.x + d.y * d.y + d.z * d.z >= 1f) touching.Remove((a, b));
					else if (a != null && b != null && touching.Add((a, b))) {
						a.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = b });
						b.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = a });
					}
				}
		}
	}
}

namespace UnityEngine.SceneManagement {
	// Levels are the builders that the host registers by index; loading one destroys every object first.
	public static class SceneManager {
		public static List<Action> levels = new();
		internal static int loadedLevel;

		/// <summary>
		/// Loads at once, while Unity's LoadScene completes in the next frame.
		/// </summary>
		public static void LoadScene(int index) {
			foreach (var g in Engine.objects.ToArray()) Object.Destroy(g);
			loadedLevel = index;
			levels[index]();
		}
	}
}
