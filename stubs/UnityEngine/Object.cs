// A plain stand-in for Unity's engine, not Unity's code: the scene's objects and the base kinds of
// component, with only the members this game's scripts, its Joystick, the example and the tests use.
// Engine.cs runs their lifecycle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		string object_name;
		internal bool destroyed;

		public virtual string name { get { return object_name; } set { object_name = value; } }

		internal virtual bool alive { get { return !destroyed; } }

		/// <summary>Copies the GameObject with its components and places it.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.activeSelf = source.activeSelf;
			foreach (Component c in source.components)
				if (!(c is Transform)) copy.add(c.copy());
			copy.transform.position = position;
			// The rotation argument is ignored and the copy keeps the source's angles, unlike
			// Unity, which applies the given rotation.
			copy.transform.eulerAngles = source.transform.eulerAngles;
			Engine.wake(copy);
			return copy;
		}

		/// <summary>
		/// Passing a component fails the cast here, unlike Unity, which removes just that
		/// component.
		/// </summary>
		public static void Destroy(Object obj) {
			Engine.destroy((GameObject)obj);
		}

		/// <summary>Components of that kind on active objects.</summary>
		public static T[] FindObjectsOfType<T>() where T : Component {
			// Only the first matching component of each object is returned, unlike Unity, which
			// returns every match.
			return Engine.objects.Where(go => go.active).Select(go => go.GetComponent<T>()).Where(c => c != null).ToArray();
		}

		public static implicit operator bool(Object obj) {
			return !ReferenceEquals(obj, null) && obj.alive;
		}

		// As in Unity, a destroyed object equals null.
		public static bool operator ==(Object a, Object b) {
			bool a_gone = !a, b_gone = !b;
			return a_gone || b_gone ? a_gone && b_gone : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals(object other) {
			return other is Object ? this == (Object)other : other == null && !this;
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();

		public string tag { get; set; }
		public GameObject gameObject { get { return this; } }
		public Transform transform { get; private set; }
		public bool activeSelf { get; internal set; }

		/// <summary>Active itself and under active parents, and not destroyed.</summary>
		internal bool active {
			get { return activeSelf && !destroyed && (ReferenceEquals(transform.parent, null) || transform.parent.gameObject.active); }
		}

		public GameObject(string name) {
			this.name = name;
			tag = "Untagged";
			activeSelf = true;
			transform = (Transform)add(new Transform());
			Engine.objects.Add(this);
		}

		internal Component add(Component component) {
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type) {
			foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(need.type) == null) AddComponent(need.type);
			Component component = add((Component)Activator.CreateInstance(type));
			Engine.wake(this);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type) {
			return components.FirstOrDefault(type.IsInstanceOfType);
		}

		/// <summary>Calls the public or private method of that name on every script of this object.</summary>
		public void SendMessage(string methodName, object value = null) {
			bool received = false;
			foreach (MonoBehaviour script in Engine.scripts(this))
				received |= Engine.call(script, methodName, value);
			if (!received) Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		public void SetActive(bool value) {
			activeSelf = value;
			if (value) Engine.wake(this);
			else Engine.stop_coroutines();
		}

		/// <summary>
		/// The name must match exactly here, unlike Unity, which also accepts a path with slashes.
		/// </summary>
		public static GameObject Find(string name) {
			return Engine.objects.FirstOrDefault(go => go.active && go.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Engine.objects.Where(go => go.active && go.tag == tag).ToArray();
		}

		public Animation animation { get { return GetComponent<Animation>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		internal override bool alive { get { return gameObject.alive; } }

		internal virtual Component copy() {
			return (Component)MemberwiseClone();
		}

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		public Animation animation { get { return gameObject.animation; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public GUIText guiText { get { return gameObject.guiText; } }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		internal override Component copy() {
			MonoBehaviour script = (MonoBehaviour)base.copy();
			script.awoken = script.started = false;
			return script;
		}

		public void StartCoroutine(IEnumerator routine) {
			Engine.start_coroutine(this, routine);
		}

		public void StopAllCoroutines() {
			Engine.stop_coroutines(this);
		}
	}

	/// <summary>Position only: no rotation or scale. The world position is the parent's plus localPosition.</summary>
	public class Transform : Component {
		Transform parent_transform;
		Vector3 angles;

		public Vector3 localPosition;

		public Vector3 position {
			get { return ReferenceEquals(parent_transform, null) ? localPosition : parent_transform.position + localPosition; }
			set { localPosition = ReferenceEquals(parent_transform, null) ? value : value - parent_transform.position; }
		}

		/// <summary>Setting it keeps the world position.</summary>
		public Transform parent {
			get { return parent_transform; }
			set {
				Vector3 world = position;
				parent_transform = value;
				position = world;
			}
		}

		/// <summary>Each angle is kept in [0, 360), as Unity reports it.</summary>
		public Vector3 eulerAngles {
			get { return angles; }
			set { angles = new Vector3(wrap(value.x), wrap(value.y), wrap(value.z)); }
		}

		/// <summary>
		/// This is always the identity here, unlike Unity, which returns the transform's actual
		/// rotation.
		/// </summary>
		public Quaternion rotation { get { return Quaternion.identity; } }

		/// <summary>
		/// The move ignores any rotation here, unlike Unity, which by default moves along the
		/// object's own axes.
		/// </summary>
		public void Translate(float x, float y, float z) {
			localPosition = localPosition + new Vector3(x, y, z);
		}

		static float wrap(float angle) {
			float wrapped = angle % 360f;
			if (wrapped < 0) wrapped += 360f;
			return wrapped >= 360f ? 0 : wrapped;
		}
	}
}
