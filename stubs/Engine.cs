// Stand-in for the Unity engine's loop, driven by the start: frames, input, contacts and level loads.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		public const float deltaTime = 0.02f;
		// Lays a level out by name; the start sets it
		public static Action<string> LayOut;
		public static string loadedLevel;
		// The live objects of the level, and their components in the order they were added
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<Component> components = new List<Component>();
		internal static List<GameObject> destroyed = new List<GameObject>();
		internal static string levelToLoad;
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> lastKeys = new HashSet<KeyCode>();
		internal static float mouseX;

		public static void Reset () {
			objects.Clear();
			components.Clear();
			destroyed.Clear();
			levelToLoad = null;
			loadedLevel = null;
			keys.Clear();
			lastKeys.Clear();
			mouseX = 0f;
			Screen.showCursor = true;
		}

		// Takes a made object out of the level: it is never updated or found, only its clones run
		public static GameObject Prefab (GameObject go) {
			Leave(go);
			return go;
		}

		// Every object not kept leaves, and the level is laid out
		public static void Load (string level) {
			foreach (GameObject go in objects.ToArray()) {
				if (!go.kept) Leave(go);
			}
			loadedLevel = level;
			LayOut(level);
		}

		public static void Frame (params KeyCode[] held) {
			Frame(0f, held);
		}

		public static void Frame (float mouse, params KeyCode[] held) {
			lastKeys = keys;
			keys = new HashSet<KeyCode>(held);
			mouseX = mouse;
			// All Starts before any Update, also for what is made during Start
			List<Component> toStart;
			do {
				toStart = components.FindAll(c => !c.started);
				foreach (Component c in toStart) {
					c.started = true;
					Call(c, "Start");
				}
			} while (toStart.Count > 0);
			foreach (Component c in components.FindAll(c => c.started)) {
				Call(c, "Update");
			}
			foreach (GameObject go in destroyed) {
				Leave(go);
			}
			destroyed.Clear();
			if (levelToLoad != null) {
				string level = levelToLoad;
				levelToLoad = null;
				Load(level);
			}
		}

		// Two objects touched: each script of each hears of the other's collider
		public static void Touch (GameObject a, GameObject b) {
			Collider colliderA = a.GetComponent<Collider>();
			Collider colliderB = b.GetComponent<Collider>();
			foreach (Component c in a.components.ToArray()) Call(c, "OnTriggerEnter", colliderB);
			foreach (Component c in b.components.ToArray()) Call(c, "OnTriggerEnter", colliderA);
		}

		internal static void Leave (GameObject go) {
			go.inLevel = false;
			objects.Remove(go);
			components.RemoveAll(c => c.gameObject == go);
		}

		// The scripts' own methods are private, so they are called by reflection
		internal static void Call (Component c, string method, params object[] args) {
			MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}
}
