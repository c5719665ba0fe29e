// Stand-in for the Unity engine's objects, components and services: only what src/ calls, plus
// new GameObject(name) and AddComponent<T>() for the start. No rendering, no physics, no sound.
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		public string name;

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject from = (GameObject)original;
			GameObject clone = new GameObject(from.name + "(Clone)");
			clone.tag = from.tag;
			clone.transform.localScale = from.transform.localScale;
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (Component c in from.components) {
				clone.Add(c.Copy());
			}
			return clone;
		}

		public static void Destroy (Object obj) {
			// Only GameObjects can be passed here, so a component fails the cast; Unity's Destroy
			// also takes components.
			Engine.destroyed.Add((GameObject)obj);
		}

		public static void DontDestroyOnLoad (Object obj) {
			((GameObject)obj).kept = true;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool started;

		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T>();
		}

		// A shallow copy for a clone, not yet started
		internal Component Copy () {
			Component c = (Component)MemberwiseClone();
			c.started = false;
			return c;
		}
	}

	public class MonoBehaviour : Component {
	}

	public class GameObject : Object {
		/// <summary>
		/// Any string is taken as a tag here, whereas Unity throws for a tag not defined in the
		/// project.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool inLevel = true;
		internal bool kept;

		public GameObject (string name) {
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			Engine.objects.Add(this);
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component c in components) {
				if (c is T) return (T)c;
			}
			return null;
		}

		public T[] GetComponents<T> () where T : Component {
			List<T> found = new List<T>();
			foreach (Component c in components) {
				if (c is T) found.Add((T)c);
			}
			return found.ToArray();
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			Add(c);
			return c;
		}

		internal void Add (Component c) {
			c.gameObject = this;
			components.Add(c);
			if (inLevel) Engine.components.Add(c);
			Engine.Call(c, "Awake");
		}

		public static GameObject Find (string name) {
			foreach (GameObject go in Engine.objects) {
				if (go.name == name) return go;
			}
			return null;
		}

		public static GameObject FindWithTag (string tag) {
			foreach (GameObject go in Engine.objects) {
				if (go.tag == tag) return go;
			}
			return null;
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		// Moves in the object's own space
		public void Translate (Vector3 translation) {
			position = position + rotation * translation;
		}

		public void Translate (float x, float y, float z) {
			Translate(new Vector3(x, y, z));
		}

		// Turns in degrees in the object's own space
		public void Rotate (float xAngle, float yAngle, float zAngle) {
			rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}
	}

	public class Material {
		public Color color;
	}

	public class Renderer : Component {
		/// <summary>
		/// Clones share this Material through the shallow copy; Unity's material gives each
		/// renderer its own instance.
		/// </summary>
		public Material material = new Material();
	}

	public class Collider : Component {
	}

	public class TextMesh : Component {
		public string text;
	}

	public enum KeyCode {
		A, D, P, S, W, Space, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6
	}

	public static class Input {
		public static bool GetKey (KeyCode key) {
			return Engine.keys.Contains(key);
		}

		// True only on the frame the key goes down
		public static bool GetKeyDown (KeyCode key) {
			return Engine.keys.Contains(key) && !Engine.lastKeys.Contains(key);
		}

		public static float GetAxis (string axisName) {
			// Other axis names give 0 here, whereas Unity throws for an axis that is not set up.
			return axisName == "Mouse X" ? Engine.mouseX : 0f;
		}
	}

	public static class Time {
		/// <summary>
		/// Fixed here; Unity's deltaTime is the measured length of the last frame.
		/// </summary>
		public static float deltaTime { get { return Engine.deltaTime; } }
	}

	public static class Random {
		static System.Random random = new System.Random();

		public static Vector2 insideUnitCircle {
			get {
				while (true) {
					Vector2 p = new Vector2((float)random.NextDouble() * 2f - 1f, (float)random.NextDouble() * 2f - 1f);
					if (p.x * p.x + p.y * p.y <= 1f) return p;
				}
			}
		}
	}

	public static class Application {
		public static void LoadLevel (string name) {
			Engine.levelToLoad = name;
		}
	}

	public static class Screen {
		public static bool showCursor = true;
	}
}

namespace UnityEngine.UI {

	public class Text : Component {
		public string text;
	}
}
