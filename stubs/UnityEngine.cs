// Stand-in for the Unity engine, which can't be had here: only the members that the game's scripts
// call, and the few lower-case ones that the host's part needs (scenes, frame, click). It calls the
// scripts' message methods by name as Unity does, runs Invoke, InvokeRepeating and coroutines on game
// time, and prints what a player would hear and what the engine logs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;//name of the object
	}

	public class GameObject : Object {
		public string tag = "Untagged";//tag of the object
		List<Component> components = new List<Component>();//its components, in the order added

		public GameObject(string name) { this.name = name; Application.objects.Add(this); }

		public static GameObject Find(string name) { return Application.objects.FirstOrDefault(o => o.name == name); }

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type) {
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (!components.Any(r.type.IsInstanceOfType)) AddComponent(r.type);
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			// Only OnEnable runs here; Unity also calls Awake on an added component, before
			// OnEnable.
			Application.call(c, "OnEnable");
			return c;
		}

		/// <summary>
		/// A message that no component takes is dropped silently, where Unity's default logs an
		/// error.
		/// </summary>
		public void SendMessage(string methodName, object value) {
			foreach (Component c in components.ToArray()) Application.call(c, methodName, value);
		}

		internal IEnumerable<MonoBehaviour> behaviours { get { return components.OfType<MonoBehaviour>(); } }
	}

	public class Component : Object {
		public GameObject gameObject;//the object it is on

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component {
		internal bool started;//Start has run

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0); }

		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Application.invokes.Add((this, methodName, Time.time + time, repeatRate));
		}

		public void StartCoroutine(IEnumerator routine) {
			if (routine.MoveNext()) Application.coroutines.Add((this, routine));
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public readonly Type type;//the component that AddComponent adds first
		public RequireComponent(Type type) { this.type = type; }
	}

	public class Collider : Component { }

	public class Collision {
		public GameObject gameObject;//the object hit
	}

	public class AudioClip : Object {
		public float length;//seconds
	}

	public class AudioSource : Component {
		public AudioClip clip;//what Play plays

		public void Play() { Console.WriteLine("sound: " + clip.name + " from " + gameObject.name); }
	}

	public enum RigidbodyConstraints { None, FreezeAll }

	public class Rigidbody : Component {
		public RigidbodyConstraints constraints;//axes held still
		public Vector3 velocity;//metres a second
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public override string ToString() { return FormattableString.Invariant($"({x},{y},{width},{height})"); }
	}

	public class GUIText : Component {
		public string text = "";//what it shows
	}

	public class GUIStyle { }

	public static class GUI {
		public static List<string> drawn = new List<string>();//host: the controls drawn in the last frame
		public static string click;//host: the text of the button clicked in this frame

		public static void Label(Rect position, string text, GUIStyle style) { drawn.Add("label " + position + " " + text); }

		public static bool Button(Rect position, string text, GUIStyle style) {
			drawn.Add("button " + position + " " + text);
			return text == click;
		}
	}

	public static class Screen {
		public static int width = 800, height = 600;
	}

	public static class Time {
		public static float timeScale = 1, deltaTime, time;
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine("log: " + message); }
	}

	public static class PlayerPrefs {
		public static Dictionary<string, object> all = new Dictionary<string, object>();//host: kept in memory

		public static string GetString(string key) { return all.TryGetValue(key, out object v) && v is string s ? s : ""; }

		public static void SetString(string key, string value) { all[key] = value; }

		public static int GetInt(string key, int defaultValue) { return all.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }

		public static void SetInt(string key, int value) { all[key] = value; }
	}

	public class AsyncOperation {
		public bool isDone;//the scene has opened
		public float progress;//0 to 0.9 while loading, 1 once done
		internal string scene;//what it loads

		internal void step() {
			// Progress grows a fixed 0.25 each frame whatever the time: 0.25, 0.5, 0.75, 0.9, then
			// the fifth frame opens the scene.
			if (progress < 0.9f) {
				progress = Math.Min(0.9f, progress + 0.25f);
				return;
			}
			Application.loads.Remove(this);
			progress = 1;
			isDone = true;
			Application.LoadLevel(scene);
		}
	}

	public static class Application {
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();//host: builds each scene by name
		public static List<GameObject> objects = new List<GameObject>();//host: the open scene's objects
		public static string loadedLevelName;//the open scene
		internal static List<AsyncOperation> loads = new List<AsyncOperation>();
		internal static List<(MonoBehaviour target, string method, float time, float rate)> invokes = new List<(MonoBehaviour, string, float, float)>();
		internal static List<(MonoBehaviour target, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();

		public static void LoadLevel(string name) {
			// The old scene is swapped out at once, in the middle of the frame; Unity waits until
			// the next frame.
			foreach (GameObject o in objects.ToArray()) o.SendMessage("OnDisable", null);
			objects.Clear();
			loadedLevelName = name;
			Console.WriteLine("scene: " + name);
			scenes[name]();
		}

		public static AsyncOperation LoadLevelAsync(string name) {
			AsyncOperation load = new AsyncOperation { scene = name };
			loads.Add(load);
			return load;
		}

		//host: one frame of that many seconds, in Unity's order
		public static void frame(float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (AsyncOperation load in loads.ToArray()) load.step();
			MonoBehaviour[] all = objects.SelectMany(o => o.behaviours).ToArray();
			foreach (MonoBehaviour b in all) {
				if (!b.started) {
					b.started = true;
					call(b, "Start");
				}
				call(b, "Update");
			}
			foreach (var i in invokes.ToArray()) {
				if (i.time > Time.time + 0.0001f) continue;
				invokes.Remove(i);
				if (i.rate > 0 && alive(i.target)) invokes.Add((i.target, i.method, i.time + i.rate, i.rate));
				call(i.target, i.method);
			}
			coroutines.RemoveAll(c => !alive(c.target) || !c.routine.MoveNext());
			GUI.drawn.Clear();
			foreach (MonoBehaviour b in all) call(b, "OnGUI");
			GUI.click = null;
		}

		static bool alive(Component c) { return objects.Contains(c.gameObject); }

		//calls a message method by name, as Unity does, on a component of the open scene; what it throws is logged
		internal static void call(Component c, string method, params object[] args) {
			MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null || !alive(c)) return;
			try {
				m.Invoke(c, args.Take(m.GetParameters().Length).ToArray());
			} catch (TargetInvocationException e) {
				Console.WriteLine("exception: " + e.InnerException.Message);
			}
		}
	}
}
