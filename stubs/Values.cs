// Stands in for Unity's value types and static services: vectors, time, input, random numbers, the application and the log.
using System;
using System.Globalization;

namespace UnityEngine {
	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up {
			get { return new Vector3(0, 1, 0); }
		}

		public float magnitude {
			get { return (float)Math.Sqrt(x * x + y * y + z * z); }
		}

		public Vector3 normalized {
			get { return magnitude > 1e-5f ? this * (1 / magnitude) : new Vector3(); }
		}

		public static float Distance(Vector3 a, Vector3 b) {
			return (a - b).magnitude;
		}

		public static Vector3 Scale(Vector3 a, Vector3 b) {
			return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 operator *(float d, Vector3 a) {
			return a * d;
		}

		public string ToString(string format) {
			CultureInfo c = CultureInfo.InvariantCulture;
			return "(" + x.ToString(format, c) + ", " + y.ToString(format, c) + ", " + z.ToString(format, c) + ")";
		}

		public override string ToString() {
			return ToString("F2");
		}
	}

	public struct Vector2 {
		public float x;
		public float y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public float this[int index] {
			// Any index other than 0 gives y here, whereas Unity throws for an index other than 0
			// or 1.
			get { return index == 0 ? x : y; }
		}
	}

	// nothing turns in this stand-in: the identity is the only rotation
	public struct Quaternion {
		public static Quaternion identity {
			get { return new Quaternion(); }
		}
	}

	public struct Bounds {
		public Vector3 center;
		public Vector3 size;

		public Bounds(Vector3 center, Vector3 size) {
			this.center = center;
			this.size = size;
		}

		public bool Contains(Vector3 point) {
			return Math.Abs(point.x - center.x) <= size.x / 2 && Math.Abs(point.y - center.y) <= size.y / 2 && Math.Abs(point.z - center.z) <= size.z / 2;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public class RequireComponent : Attribute {
		public Type type;

		public RequireComponent(Type type) {
			this.type = type;
		}
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode {
		Escape
	}

	// what is held comes from the host, in Engine.held
	public static class Input {
		public static bool GetButton(string buttonName) {
			return Engine.held.Contains(buttonName);
		}

		public static bool GetKeyDown(KeyCode key) {
			return Engine.held.Contains(key.ToString()) && !Engine.heldBefore.Contains(key.ToString());
		}
	}

	public static class Random {
		static System.Random random = new System.Random();

		public static int Range(int min, int max) {
			return random.Next(min, max);
		}
	}

	public static class Application {
		// at the end of the frame
		public static void LoadLevel(string name) {
			Engine.levelToLoad = name;
		}

		public static void Quit() {
			Engine.quit = true;
			Engine.Show("Application.Quit");
		}
	}

	public static class Debug {
		public static void Log(object message) {
			// A null message throws here, whereas Unity logs it as "Null".
			Engine.Show(message.ToString());
		}
	}
}
