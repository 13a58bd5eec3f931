// A plain stand-in for Unity's engine, not Unity's code: the built-in components and assets the
// game's scripts touch, each keeping only the state they read back.
using System.Collections.Generic;

namespace UnityEngine {

	public class Texture : Object { }

	public class Material : Object { }

	public class Renderer : Component {
		public bool enabled = true;
		public Material material;
	}

	/// <summary>Remembers the clip it was last told to play.</summary>
	public class Animation : Behaviour {
		string clip;

		public void Play(string animation) {
			clip = animation;
		}

		public bool IsPlaying(string name) {
			return clip == name;
		}
	}

	/// <summary>Keeps its bools and stands in for the robot's animator controller: its state is "fail"
	/// while isFail is set, else "jump" while isJump, else "move" while isMove, else "idle".</summary>
	public class Animator : Behaviour {
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) {
			bools[name] = value;
		}

		public bool GetBool(string name) {
			bool value;
			return bools.TryGetValue(name, out value) && value;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) {
			return new AnimatorStateInfo(GetBool("isFail") ? "fail" : GetBool("isJump") ? "jump" : GetBool("isMove") ? "move" : "idle");
		}
	}

	public struct AnimatorStateInfo {
		readonly string state;

		internal AnimatorStateInfo(string state) {
			this.state = state;
		}

		public bool IsName(string name) {
			return name == state;
		}
	}

	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }

		public void Play() {
			isPlaying = true;
		}
	}

	public class Camera : Behaviour { }

	public class Collider : Component {
		public bool enabled = true;

		public Rigidbody attachedRigidbody { get { return GetComponent<Rigidbody>(); } }
	}

	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
	}

	/// <summary>The ground is y = 0: a move stops there and the controller is grounded.</summary>
	public class CharacterController : Collider {
		public bool isGrounded { get; private set; }
		public Vector3 velocity { get; private set; }

		public void Move(Vector3 motion) {
			Vector3 from = transform.position;
			Vector3 to = from + motion;
			isGrounded = to.y <= 0;
			if (isGrounded) to.y = 0;
			transform.position = to;
			velocity = (to - from) * (1 / Time.deltaTime);
		}
	}

	public class Rigidbody : Component {
		public bool isKinematic;
		public Vector3 velocity;
	}

	public class ControllerColliderHit {
		public Collider collider { get; private set; }
		public Vector3 moveDirection { get; private set; }

		internal ControllerColliderHit(Collider collider, Vector3 moveDirection) {
			this.collider = collider;
			this.moveDirection = moveDirection;
		}
	}

	public class GUIText : Behaviour {
		public string text = "";
	}

	/// <summary>Its colour starts at Unity's grey, half transparent.</summary>
	public class GUITexture : Behaviour {
		public Rect pixelInset;
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}
}
