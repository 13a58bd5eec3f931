// A plain stand-in for Unity's engine, not Unity's code: the host's side of it. The host (the
// example or a test) builds levels, runs frames and begins or ends overlaps; this file runs the
// scripts' lifecycle, coroutines and trigger messages in Unity's order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<routine> coroutines = new List<routine>();
		static readonly List<GameObject[]> overlaps = new List<GameObject[]>();
		static readonly List<GameObject> doomed = new List<GameObject>();
		static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();
		static bool building, in_frame;
		internal static int frames;

		class routine {
			internal MonoBehaviour owner;
			internal IEnumerator body;
			internal int frame;
			internal float wake_time;
		}

		/// <summary>A new run of the game: no level, time 0, no prefs and no fingers.</summary>
		public static void Reset() {
			unload();
			frames = 0;
			PlayerPrefs.DeleteAll();
			Input.SetFingers();
			Input.next_frame();
			Application.next_level = Application.loadedLevelName = null;
		}

		/// <summary>Drops the level and runs the builder registered for that name.</summary>
		public static void Load(string level) {
			Application.loadedLevelName = level;
			Build(Application.levels[level]);
		}

		/// <summary>Drops the level, runs the builder, then Awake and Main on every active object's scripts.</summary>
		public static void Build(Action builder) {
			unload();
			building = true;
			try {
				builder();
			} finally {
				building = false;
			}
			foreach (GameObject go in objects.ToArray()) wake(go);
		}

		/// <summary>
		/// One frame: Start before a script's first Update, Update on enabled scripts of active objects,
		/// coroutines, OnTriggerStay for each overlap; then what was destroyed goes, and a level
		/// asked for is loaded.
		/// </summary>
		public static void Frame() {
			frames++;
			Input.next_frame();
			in_frame = true;
			MonoBehaviour[] running = objects.Where(go => go.active).SelectMany(scripts).Where(script => script.enabled).ToArray();
			foreach (MonoBehaviour script in running) start(script);
			foreach (MonoBehaviour script in running)
				if (script.started && live(script)) call(script, "Update", null);
			foreach (routine waiting in coroutines.ToArray())
				if (coroutines.Contains(waiting) && frames > waiting.frame && Time.time >= waiting.wake_time - 0.0001f) step(waiting);
			foreach (GameObject[] pair in overlaps.ToArray())
				if (pair[0].active && pair[1].active) send(pair, "OnTriggerStay");
			in_frame = false;
			foreach (GameObject go in doomed) drop(go);
			doomed.Clear();
			string level = Application.next_level;
			Application.next_level = null;
			if (level != null) Load(level);
		}

		public static void Run(float seconds) {
			for (int n = (int)Math.Round(seconds * 60); n > 0; n--) Frame();
		}

		/// <summary>Begins an overlap of two active objects with enabled colliders; false where none begins.</summary>
		public static bool Enter(GameObject a, GameObject b) {
			if (!takes_triggers(a) || !takes_triggers(b) || overlap(a, b) != null) return false;
			GameObject[] pair = { a, b };
			overlaps.Add(pair);
			send(pair, "OnTriggerEnter");
			return true;
		}

		public static bool Exit(GameObject a, GameObject b) {
			GameObject[] pair = overlap(a, b);
			if (pair == null) return false;
			overlaps.Remove(pair);
			send(pair, "OnTriggerExit");
			return true;
		}

		/// <summary>The mover's controller hits the other object's collider while moving in that direction.</summary>
		public static void Hit(GameObject mover, GameObject other, Vector3 direction) {
			Collider hit_collider = collider(other);
			if (hit_collider == null) return;
			ControllerColliderHit hit = new ControllerColliderHit(hit_collider, direction);
			foreach (MonoBehaviour script in scripts(mover)) {
				start(script);
				call(script, "OnControllerColliderHit", hit);
			}
		}

		internal static MonoBehaviour[] scripts(GameObject go) {
			return go.components.OfType<MonoBehaviour>().ToArray();
		}

		/// <summary>Awake then Main, once, on the scripts of an object that is active, and of its children.</summary>
		internal static void wake(GameObject go) {
			if (building || !go.active) return;
			foreach (MonoBehaviour script in scripts(go)) {
				if (script.awoken) continue;
				script.awoken = true;
				call(script, "Awake", null);
				call(script, "Main", null);
			}
			foreach (GameObject child in children(go)) wake(child);
		}

		/// <summary>Calls the script's method of that name, public or private; an IEnumerator result runs as a coroutine.</summary>
		internal static bool call(MonoBehaviour script, string name, object value) {
			MethodInfo method = find(script.GetType(), name);
			if (method == null) return false;
			object[] arguments = method.GetParameters().Length == 0 ? null : new[] { value };
			IEnumerator routine = method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, arguments, null) as IEnumerator;
			if (routine != null) script.StartCoroutine(routine);
			return true;
		}

		static MethodInfo find(Type type, string name) {
			Tuple<Type, string> key = Tuple.Create(type, name);
			MethodInfo method;
			if (methods.TryGetValue(key, out method)) return method;
			for (Type level = type; method == null && level != typeof(MonoBehaviour); level = level.BaseType)
				method = level.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
			return methods[key] = method;
		}

		internal static void start_coroutine(MonoBehaviour owner, IEnumerator body) {
			routine started = new routine { owner = owner, body = body };
			coroutines.Add(started);
			step(started);
		}

		/// <summary>Coroutines stop when their object is no longer active.</summary>
		internal static void stop_coroutines() {
			coroutines.RemoveAll(waiting => !waiting.owner.gameObject.active);
		}

		internal static void stop_coroutines(MonoBehaviour owner) {
			coroutines.RemoveAll(waiting => ReferenceEquals(waiting.owner, owner));
		}

		internal static void destroy(GameObject go) {
			if (in_frame) doomed.Add(go);
			else drop(go);
		}

		static void step(routine waiting) {
			if (!waiting.owner.gameObject.active || !waiting.body.MoveNext()) {
				coroutines.Remove(waiting);
				return;
			}
			WaitForSeconds wait = waiting.body.Current as WaitForSeconds;
			waiting.frame = frames;
			waiting.wake_time = Time.time + (wait == null ? 0 : wait.seconds);
		}

		/// <summary>Start, once, on a live script: before its first Update or its first trigger or hit.</summary>
		static void start(MonoBehaviour script) {
			if (script.started || !live(script)) return;
			script.started = true;
			call(script, "Start", null);
		}

		static bool live(MonoBehaviour script) {
			return script.enabled && script.gameObject.active;
		}

		static GameObject[] children(GameObject go) {
			return objects.Where(child => ReferenceEquals(child.transform.parent, go.transform)).ToArray();
		}

		static bool takes_triggers(GameObject go) {
			Collider own = collider(go);
			return go.active && own != null && own.enabled;
		}

		static Collider collider(GameObject go) {
			return go.GetComponent<Collider>();
		}

		static GameObject[] overlap(GameObject a, GameObject b) {
			return overlaps.FirstOrDefault(pair => pair.Contains(a) && pair.Contains(b));
		}

		/// <summary>The message goes to the scripts of both objects, each given the other's collider.</summary>
		static void send(GameObject[] pair, string message) {
			foreach (GameObject go in pair) {
				Collider other = collider(ReferenceEquals(go, pair[0]) ? pair[1] : pair[0]);
				foreach (MonoBehaviour script in scripts(go)) {
					start(script);
					call(script, message, other);
				}
			}
		}

		static void drop(GameObject go) {
			if (go.destroyed) return;
			foreach (GameObject child in children(go)) drop(child);
			objects.Remove(go);
			go.destroyed = true;
			coroutines.RemoveAll(waiting => ReferenceEquals(waiting.owner.gameObject, go));
			overlaps.RemoveAll(pair => pair.Any(o => ReferenceEquals(o, go)));
		}

		static void unload() {
			foreach (GameObject go in objects) go.destroyed = true;
			objects.Clear();
			coroutines.Clear();
			overlaps.Clear();
			doomed.Clear();
		}
	}
}
