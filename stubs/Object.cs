// Stands in for Unity's objects: GameObject, its components and the tree of transforms that they live in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		/// <summary>
		/// A component keeps a name of its own here, null unless set, whereas in Unity a
		/// component's name is that of its GameObject.
		/// </summary>
		public string name;

		// clones a prefab into the scene, as "NAME(Clone)"
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			// Only a GameObject can be cloned here; Unity also takes a component, clones that
			// component's object and returns the copied component.
			GameObject copy = (original as GameObject).Clone();
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (!Engine.loading)
				Engine.Enter(copy);
			return copy as T;
		}

		// takes effect at the end of the frame, with the children; only objects are destroyed here
		public static void Destroy(Object obj) {
			GameObject g = (GameObject)obj;
			g.destroyed = true;
			Engine.destroyed.Add(g);
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool destroyed;

		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; } = true;

		// a new object stands at the top of the scene
		public GameObject(string name) {
			this.name = name;
			this.transform = new Transform { gameObject = this };
			this.components.Add(this.transform);
			Engine.roots.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal bool inScene {
			get { return Engine.roots.Contains(transform.root.gameObject); }
		}

		public static GameObject Find(string name) {
			return Engine.Scene().FirstOrDefault(g => g.name == name);
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		internal Component AddComponent(Type type) {
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (!components.Any(c => required.type.IsInstanceOfType(c)))
					AddComponent(required.type);
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			if (!Engine.loading && inScene && activeInHierarchy)
				Engine.Wake(component);
			return component;
		}

		/// <summary>
		/// Turning an object off sends nothing here, whereas Unity calls OnDisable on its enabled
		/// scripts.
		/// </summary>
		public void SetActive(bool value) {
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!was && activeInHierarchy && inScene && !Engine.loading)
				Engine.Enter(this);
		}

		internal void Send(string message, object arg) {
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
				b.Send(message, arg);
		}

		// a copy of the object, its components with their field values, and its children
		internal GameObject Clone() {
			GameObject copy = new GameObject(name);
			copy.activeSelf = activeSelf;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			copy.transform.rotation = transform.rotation;
			foreach (Component c in components.Where(c => c != transform)) {
				// Each copy is shallow, so a field that refers to another object of the prefab
				// still refers to the original; Unity points such references at the clone.
				Component clone = (Component)c.Copy();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			foreach (Transform child in transform.children) {
				Transform clone = child.gameObject.Clone().transform;
				Vector3 local = clone.localPosition;
				clone.SetParent(copy.transform);
				clone.localPosition = local;
			}
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() {
			return GetComponentsInChildren<T>().FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>() {
			return Engine.Tree(gameObject).SelectMany(g => g.components.OfType<T>()).ToArray();
		}

		public T GetComponentInParent<T>() {
			for (Transform t = transform; t != null; t = t.parent)
				foreach (T c in t.gameObject.components.OfType<T>())
					return c;
			return default(T);
		}

		internal object Copy() {
			return MemberwiseClone();
		}
	}

	public class Behaviour : Component {
		/// <summary>
		/// A plain field, so setting it sends no OnEnable or OnDisable, as setting the property
		/// does in Unity.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		static Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		internal bool awake;
		internal bool started;

		public static void print(object message) {
			Debug.Log(message);
		}

		// calls the script's method of that name, public or private, as the engine does; an error is shown and play goes on
		internal void Send(string message, object arg = null) {
			MethodInfo method;
			if (!messages.TryGetValue((GetType(), message), out method))
				messages[(GetType(), message)] = method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				method?.Invoke(this, arg == null ? null : new[] { arg });
			} catch (TargetInvocationException e) {
				Engine.Show(e.InnerException.ToString());
			}
		}
	}

	public class Transform : Component, IEnumerable {
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;

		public Transform parent { get; private set; }

		public Transform root {
			get { return parent == null ? this : parent.root; }
		}

		public Vector3 position {
			// Only the parents' positions add up here; Unity also applies their rotation and
			// scale.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		// nothing turns in this stand-in, so forward is always +z
		public Vector3 forward {
			get { return new Vector3(0, 0, 1); }
		}

		public void Translate(Vector3 translation) {
			localPosition += translation;
		}

		public void Translate(float x, float y, float z) {
			Translate(new Vector3(x, y, z));
		}

		// keeps the world position, as Unity does
		public void SetParent(Transform newParent) {
			Vector3 world = position;
			Detach();
			parent = newParent;
			if (parent == null)
				Engine.roots.Add(gameObject);
			else
				parent.children.Add(this);
			position = world;
		}

		internal void Detach() {
			if (parent == null)
				Engine.roots.Remove(gameObject);
			else
				parent.children.Remove(this);
		}

		public Transform FindChild(string name) {
			return children.FirstOrDefault(c => c.gameObject.name == name);
		}

		public IEnumerator GetEnumerator() {
			return children.ToList().GetEnumerator();
		}
	}
}
