// Stand-in for the Unity engine: it renders nothing and holds only what the scripts call.
// Time.Frame plays Unity's player loop for the example and the tests.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {

		public string name;

		/// <summary>
		/// Gives a new empty object named after the original plus (Clone), with none of its
		/// components; Unity copies the original with its components.
		/// </summary>
		public static Object Instantiate(Object original) {
			return new GameObject(original.name + "(Clone)");
		}

		/// <summary>
		/// Removes the object and its children at once; Unity waits until the end of the frame.
		/// </summary>
		public static void Destroy(Object obj) {
			GameObject gameObject = (GameObject)obj;
			if (!GameObject.live.Contains(gameObject)) return;
			foreach (GameObject child in GameObject.live.FindAll(g => g.transform.parent == gameObject.transform)) Destroy(child);
			gameObject.SendMessage("OnDestroy");
			GameObject.live.Remove(gameObject);
			MonoBehaviour.pending.RemoveAll(p => p.script.gameObject == gameObject);
		}

		public static void DontDestroyOnLoad(Object target) {
		}
	}

	public class Component : Object {

		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component {

		public Transform parent;

		public Transform root {
			get { return parent == null ? this : parent.root; }
		}
	}

	public class MonoBehaviour : Component {

		internal static List<(MonoBehaviour script, string method, float time)> pending = new List<(MonoBehaviour, string, float)>();
		internal bool awake, started;

		public void Invoke(string methodName, float time) {
			pending.Add((this, methodName, Time.time + time));
		}

		internal void Call(string method) {
			GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null)?.Invoke(this, null);
		}
	}

	public class GameObject : Object {

		// The scene: every object that is not destroyed.
		public static readonly List<GameObject> live = new List<GameObject>();
		public string tag;
		public Transform transform;
		internal bool active = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			live.Add(this);
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (active) Awake();
			return component;
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		public void SetActive(bool value) {
			active = value;
			if (value) Awake();
		}

		void Awake() {
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().Where(m => !m.awake).ToArray()) {
				script.awake = true;
				script.Call("Awake");
			}
		}

		public void SendMessage(string methodName) {
			if (!live.Contains(this)) return;
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray()) script.Call(methodName);
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			// Finds inactive objects too, unlike Unity, which returns only active ones.
			return live.Find(g => g.tag == tag);
		}
	}

	public static class Time {

		public static float timeScale = 1;
		internal static float time;

		// One frame: scaled time goes on, the due Invoke calls are made, then Start once and Update on each live script.
		public static void Frame(float delta) {
			time += delta * timeScale;
			foreach (var call in MonoBehaviour.pending.FindAll(p => p.time <= time)) {
				if (MonoBehaviour.pending.Remove(call)) call.script.Call(call.method);
			}
			foreach (MonoBehaviour script in GameObject.live.Where(g => g.active).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray()) {
				if (!script.started) {
					script.started = true;
					script.Call("Start");
				}
				script.Call("Update");
			}
		}
	}

	public static class Debug {

		public static void Log(object message) {
			System.Console.WriteLine(message);
		}
	}

	public static class Random {

		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max) {
			return random.Next(min, max);
		}
	}

	public static class Resources {

		// Prefabs are engine assets: a blank placeholder stands for each.
		public static Object Load(string path) {
			// Never gives null, unlike Unity, which gives null for a path with no asset.
			return new Object { name = path.Substring(path.LastIndexOf('/') + 1) };
		}
	}

	public class Animation : Component {

		string clip;
		float end;

		public void Play(string animation) {
			if (IsPlaying(animation)) return;
			clip = animation;
			// Every clip lasts one second here; Unity plays each clip for its own length.
			end = Time.time + 1;
			Debug.Log("Animation " + animation);
		}

		public bool IsPlaying(string animation) {
			return clip == animation && Time.time < end;
		}
	}

	public static class PlayerPrefs {

		static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key) {
			return values.GetValueOrDefault(key);
		}

		public static void SetInt(string key, int value) {
			values[key] = value;
		}
	}
}
