// A plain stand-in for the Unity engine's values, physics, audio, animation and text parts (UnityEngine), not the engine.
using System;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

		public static Vector3 zero => new Vector3(0f, 0f, 0f);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	}

	/// <summary>
	/// Has no alpha channel, unlike Unity's Color.
	/// </summary>
	public struct Color {
		public float r, g, b;
		public static Color white => new Color { r = 1f, g = 1f, b = 1f };
		public static Color black => new Color();
	}

	public struct Color32 {
		public byte r, g, b;

		public static implicit operator Color32(Color c) =>
			new Color32 { r = (byte)(c.r * 255f), g = (byte)(c.g * 255f), b = (byte)(c.b * 255f) };

		public static Color32 Lerp(Color32 a, Color32 b, float t) {
			t = Math.Clamp(t, 0f, 1f);
			byte mix(byte from, byte to) => (byte)(from + (to - from) * t);
			return new Color32 { r = mix(a.r, b.r), g = mix(a.g, b.g), b = mix(a.b, b.b) };
		}
	}

	public static class Time {
		public static float deltaTime, timeScale = 1f;
	}

	public static class Random {
		static System.Random random = new System.Random();
		public static float value => (float)random.NextDouble();
		public static float Range(float min, float max) => min + value * (max - min);
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class AudioListener {
		public static float volume = 1f;
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
	}

	public class Collider : Component { }

	public class Collision {
		public Collider collider;
	}

	public class Animator : Component {
		public int trigger;
		/// <summary>
		/// Uses string.GetHashCode, which .NET randomises per process, unlike Unity's fixed hash,
		/// so ids only match within one run.
		/// </summary>
		public static int StringToHash(string name) => name.GetHashCode();
		public void SetTrigger(int id) => trigger = id;
	}

	public class TextMesh : Component {
		public string text;
	}

	public class SerializeField : Attribute { }

	public class AddComponentMenu : Attribute {
		public AddComponentMenu(string menuName) { }
	}
}
