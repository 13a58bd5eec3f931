// A plain stand-in for Unity's engine, not Unity's code: its static services, kept in memory and
// set by the host (the example or a test) where Unity would read the device.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	/// <summary>Set by the host.</summary>
	public static class Screen {
		public static int width, height;
	}

	/// <summary>Each frame is 1/60 s; the time runs on across levels.</summary>
	public static class Time {
		public static float deltaTime { get { return 1f / 60; } }
		public static float time { get { return Engine.frames * deltaTime; } }
	}

	public static class Physics {
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
	}

	public struct Touch {
		public Vector2 position { get; internal set; }
	}

	/// <summary>The fingers on the screen, set by the host and kept until it sets others.</summary>
	public static class Input {
		static Vector2[] fingers = new Vector2[0];
		static int fingers_before;
		static bool went_down;

		public static void SetFingers(params Vector2[] positions) {
			fingers = positions;
		}

		internal static void next_frame() {
			went_down = fingers.Length > fingers_before;
			fingers_before = fingers.Length;
		}

		public static int touchCount { get { return fingers.Length; } }

		public static Touch GetTouch(int index) {
			return new Touch { position = fingers[index] };
		}

		/// <summary>True on the frame a finger goes down.</summary>
		public static bool GetMouseButtonDown(int button) {
			return button == 0 && went_down;
		}
	}

	/// <summary>Levels are built by the host's builders, registered by name.</summary>
	public static class Application {
		internal static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		internal static string next_level;

		public static string loadedLevelName { get; internal set; }

		public static void Register(string name, Action builder) {
			levels[name] = builder;
		}

		/// <summary>The level is loaded at the end of the frame.</summary>
		public static void LoadLevel(string name) {
			next_level = name;
		}
	}

	/// <summary>In memory; a missing key reads as 0.</summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> keys = new Dictionary<string, object>();

		public static int GetInt(string key) {
			object value;
			return keys.TryGetValue(key, out value) && value is int ? (int)value : 0;
		}

		public static float GetFloat(string key) {
			object value;
			return keys.TryGetValue(key, out value) && value is float ? (float)value : 0;
		}

		public static void SetInt(string key, int value) {
			keys[key] = value;
		}

		public static void SetFloat(string key, float value) {
			keys[key] = value;
		}

		public static void DeleteAll() {
			keys.Clear();
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		internal readonly Type type;

		public RequireComponent(Type requiredComponent) {
			type = requiredComponent;
		}
	}
}
