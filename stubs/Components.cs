// Stands in for Unity's built-in components and Standard Assets' ThirdPersonCharacter, as far as the scripts use them.
// Nothing is rendered or played: what a screen or speaker would give is written to the console.
using System.Collections.Generic;

namespace UnityEngine {
	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;

		public void PlayOneShot(AudioClip clip, float volumeScale) {
			Engine.Show("Sound: " + clip.name + (loop ? " (loop)" : ""));
		}

		public void Stop() {
			Engine.Show("Sound stopped");
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) {
			Engine.Show("Sound: " + clip.name + " at " + position);
		}
	}

	public class Light : Behaviour {
		public float range = 10;
	}

	// the main camera is the one named "Main Camera"
	public class Camera : Behaviour {
		public static Camera main {
			get { return GameObject.Find("Main Camera")?.GetComponent<Camera>(); }
		}
	}

	public class Material {
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component {
		Material own;

		// each renderer gets a material of its own on first use
		public Material material {
			get { return own ?? (own = new Material()); }
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		public Bounds bounds {
			get { return new Bounds(transform.position + Vector3.Scale(center, transform.localScale), Vector3.Scale(size, transform.localScale)); }
		}
	}

	public class Collision {
		public GameObject gameObject { get; private set; }

		internal Collision(GameObject other) {
			gameObject = other;
		}
	}

	public struct AnimatorStateInfo {
		public float normalizedTime;
	}

	// every state is a one-second loop, started again when a bool changes
	public class Animator : Behaviour {
		Dictionary<string, bool> bools;
		float since;

		public bool GetBool(string name) {
			bool value;
			return bools != null && bools.TryGetValue(name, out value) && value;
		}

		public void SetBool(string name, bool value) {
			if (GetBool(name) != value)
				since = Time.time;
			(bools ?? (bools = new Dictionary<string, bool>()))[name] = value;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) {
			return new AnimatorStateInfo { normalizedTime = (Time.time - since) % 1f };
		}
	}

	// no navmesh: the way is a straight line to the destination
	public class NavMeshAgent : Behaviour {
		public float speed = 3.5f;
		public bool updateRotation = true;
		public bool updatePosition = true;
		Vector3 destination;

		public bool SetDestination(Vector3 target) {
			destination = target;
			return true;
		}

		public Vector3 desiredVelocity {
			get { return (destination - transform.position).normalized * speed; }
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		string shown;

		public string text {
			get { return shown; }
			set {
				shown = value;
				string path = gameObject.name;
				for (Transform t = transform.parent; t != null; t = t.parent)
					path = t.gameObject.name + "/" + path;
				Engine.Show(path + ": " + value);
			}
		}
	}
}

namespace UnityStandardAssets.Characters.ThirdPerson {
	using UnityEngine;

	public class ThirdPersonCharacter : MonoBehaviour {
		// moves by the velocity over this frame; it neither crouches nor jumps
		public void Move(Vector3 move, bool crouch, bool jump) {
			transform.position += move * Time.deltaTime;
		}
	}
}
