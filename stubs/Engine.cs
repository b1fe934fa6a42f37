// Stands in for Unity's player loop: the scene, its loading, the frames and the physics contacts.
// It renders nothing: what a screen or speaker would give is written to the console.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace UnityEngine {
	public static class Engine {
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>(); // the builders, by scene name
		public static List<GameObject> roots = new List<GameObject>(); // the scene's top objects
		public static HashSet<string> held = new HashSet<string>(); // the buttons and keys held
		public static List<string> log; // when set, keeps what is shown
		public static bool quit;

		internal static HashSet<string> heldBefore = new HashSet<string>();
		internal static string levelToLoad;
		internal static bool loading;
		internal static List<GameObject> destroyed = new List<GameObject>();
		static HashSet<(Rigidbody, BoxCollider)> contacts = new HashSet<(Rigidbody, BoxCollider)>();

		public static void Show(string line) {
			Console.WriteLine(line);
			log?.Add(line);
		}

		// empties the scene and builds the named one; Awake and OnEnable run once the builder has set the fields
		public static void Load(string name) {
			Action build;
			if (!scenes.TryGetValue(name, out build)) {
				Show("No scene named " + name + " to load");
				return;
			}
			roots.Clear();
			destroyed.Clear();
			contacts.Clear();
			loading = true;
			build();
			loading = false;
			Show("Level loaded: " + name);
			foreach (GameObject g in roots.ToList())
				Enter(g);
		}

		// the active objects of the scene, parents first
		public static IEnumerable<GameObject> Scene() {
			return roots.ToList().SelectMany(Tree);
		}

		internal static IEnumerable<GameObject> Tree(GameObject g) {
			if (!g.activeSelf)
				return Enumerable.Empty<GameObject>();
			return new[] { g }.Concat(g.transform.children.ToList().SelectMany(c => Tree(c.gameObject)));
		}

		internal static void Enter(GameObject g) {
			foreach (GameObject o in Tree(g).ToList())
				foreach (Component c in o.components.ToList())
					Wake(c);
		}

		internal static void Wake(Component c) {
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null)
				return;
			if (!b.awake) {
				b.awake = true;
				b.Send("Awake");
			}
			if (b.enabled)
				b.Send("OnEnable");
		}

		public static void Frame(float deltaTime) {
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			List<MonoBehaviour> live = Scene().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
			foreach (MonoBehaviour b in live.Where(b => !b.started)) {
				b.started = true;
				b.Send("Start");
			}
			foreach (MonoBehaviour b in live)
				b.Send("FixedUpdate");
			Physics(deltaTime);
			foreach (MonoBehaviour b in live)
				b.Send("Update");
			heldBefore = new HashSet<string>(held);
			foreach (GameObject g in destroyed)
				g.transform.Detach();
			destroyed.Clear();
			if (levelToLoad != null) {
				string name = levelToLoad;
				levelToLoad = null;
				Load(name);
			}
		}

		// each body moves by its velocity; entering an enabled box of another object is a contact for both
		static void Physics(float deltaTime) {
			List<GameObject> all = Scene().Where(g => !g.destroyed).ToList();
			List<BoxCollider> boxes = all.SelectMany(g => g.components.OfType<BoxCollider>()).Where(b => b.enabled).ToList();
			foreach (Rigidbody body in all.SelectMany(g => g.components.OfType<Rigidbody>()).ToList()) {
				body.transform.position += body.velocity * deltaTime;
				foreach (BoxCollider box in boxes) {
					if (box.gameObject == body.gameObject || !box.bounds.Contains(body.transform.position)) {
						contacts.Remove((body, box));
					} else if (contacts.Add((body, box))) {
						body.gameObject.Send("OnCollisionEnter", new Collision(box.gameObject));
						box.gameObject.Send("OnCollisionEnter", new Collision(body.gameObject));
					}
				}
			}
		}

		// frames in real time, about 60 a second, at least one
		public static void Run(float seconds) {
			Stopwatch clock = Stopwatch.StartNew();
			double last = 0;
			do {
				Thread.Sleep(15);
				double now = clock.Elapsed.TotalSeconds;
				Frame((float)(now - last));
				last = now;
			} while (last < seconds && !quit);
		}
	}
}
