// Stand-in for the game engine's UnityEngine API: a plain engine with only the types and members
// that the scripts in src/ call, not the real engine. Engine.cs runs its frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject prefab = (GameObject)original;
			GameObject clone = new GameObject(prefab.name + "(Clone)");
			clone.tag = prefab.tag;
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			// Components are copied field by field, so a reference field such as a GUIStyle is
			// shared by template and clone, unlike Unity, which gives the clone its own copy of
			// serialized values.
			foreach (Component part in prefab.components) clone.Add(part.Copy());
			return clone;
		}
		public static void Destroy(Object obj) {
			// Only a GameObject can be destroyed here; a component throws InvalidCastException,
			// where Unity would remove just that component.
			Engine.doomed.Add((GameObject)obj);
		}
	}

	public class GameObject : Object {
		public string tag;
		public Transform transform = new Transform();
		public List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			Engine.objects.Add(this);
		}
		public Renderer renderer { get { return Get<Renderer>(); } }
		public Collider collider { get { return Get<Collider>(); } }
		public Camera camera { get { return Get<Camera>(); } }
		public Rigidbody rigidbody { get { return Get<Rigidbody>(); } }
		public AudioSource audio { get { return Get<AudioSource>(); } }

		T Get<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}
		// As the engine's serializer does, each public GUIStyle field gets an instance of its own.
		public Component AddComponent(Type componentType) {
			Component part = (Component)Activator.CreateInstance(componentType);
			foreach (FieldInfo field in componentType.GetFields())
				if (field.FieldType == typeof(GUIStyle)) field.SetValue(part, new GUIStyle());
			return Add(part);
		}
		internal Component Add(Component part) {
			part.gameObject = this;
			components.Add(part);
			return part;
		}
		public void SendMessage(string methodName) {
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList()) Engine.Call(behaviour, methodName);
		}
		public static GameObject Find(string name) {
			return Engine.objects.Find(o => o.name == name);
		}
		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Engine.objects.FindAll(o => o.tag == tag).ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return gameObject.audio; } }

		internal Component Copy() {
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine(string methodName) {
			StartCoroutine((IEnumerator)Engine.Call(this, methodName));
		}
		public void StartCoroutine(IEnumerator routine) {
			Engine.Resume(this, routine);
		}
	}

	public class Renderer : Behaviour {}
	public class Camera : Behaviour {}
	public class Collider : Behaviour {
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class Rigidbody : Component {
		public Vector3 velocity;

		public void AddForce(Vector3 force) {
			// Velocity changes at once, as if mass were 1, unlike Unity, which applies a force
			// over its next physics step and divides by mass.
			velocity = velocity + force * Time.deltaTime;
		}
	}

	public class AudioSource : Component {
		public void Play() {
			Console.WriteLine("sound " + gameObject.name + " play");
		}
		public void Stop() {
			Console.WriteLine("sound " + gameObject.name + " stop");
		}
	}

	public class Transform {
		public Vector3 position;
		Quaternion turn = Quaternion.identity;

		public Quaternion rotation {
			get { return turn; }
			set {
				float n = (float)Math.Sqrt(value.x * value.x + value.y * value.y + value.z * value.z + value.w * value.w);
				turn = new Quaternion(value.x / n, value.y / n, value.z / n, value.w / n);
			}
		}
		public void Rotate(float xAngle, float yAngle, float zAngle) {
			rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}
		public void RotateAround(Vector3 point, Vector3 axis, float angle) {
			Quaternion around = Quaternion.AngleAxis(angle, axis);
			position = point + around * (position - point);
			rotation = around * rotation;
		}
	}

	public class Collision {
		public GameObject gameObject;
	}

	public class WaitForSeconds {
		public float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public class Texture2D : Object {}

	[Serializable]
	public class GUIStyle {
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUIStyleState {
		public Texture2D background;
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		// axis is of length 1 wherever it is called.
		public static Quaternion AngleAxis(float angle, Vector3 axis) {
			float half = angle * (float)Math.PI / 360, sin = Mathf.Sin(half);
			return new Quaternion(axis.x * sin, axis.y * sin, axis.z * sin, (float)Math.Cos(half));
		}
		// Turns about z, then x, then y, as the engine does.
		public static Quaternion Euler(float x, float y, float z) {
			return AngleAxis(y, new Vector3(0, 1, 0)) * AngleAxis(x, new Vector3(1, 0, 0)) * AngleAxis(z, new Vector3(0, 0, 1));
		}
		public static Quaternion operator *(Quaternion a, Quaternion b) {
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
		public static Vector3 operator *(Quaternion q, Vector3 v) {
			Quaternion turned = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
			return new Vector3(turned.x, turned.y, turned.z);
		}
		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00}, {3:0.00})", x, y, z, w);
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Mathf {
		public static float Sin(float f) {
			return (float)Math.Sin(f);
		}
		public static float Clamp(float value, float min, float max) {
			return Math.Min(Math.Max(value, min), max);
		}
	}

	public static class Random {
		static System.Random random = new System.Random();

		// The top is left out, and Range(0, 0) gives 0.
		public static int Range(int min, int max) {
			return random.Next(min, max);
		}
		public static float Range(float min, float max) {
			// NextDouble stays below 1, so max itself never comes out, unlike Unity's float Range,
			// which includes max.
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public static class Time {
		/// <summary>
		/// Every frame is a fixed 0.02 s, unlike Unity, where deltaTime varies from frame to frame.
		/// </summary>
		public static readonly float deltaTime = 0.02f;
		public static float time;
	}

	public static class Screen {
		public static int width = 800;
		public static int height = 480;
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

	public static class Application {
		public static RuntimePlatform platform;

		public static void LoadLevel(string name) {
			Engine.next = name;
		}
		public static void Quit() {
			Engine.quit = true;
		}
	}

	public static class SystemInfo {
		public static string operatingSystem = "Linux";
	}

	public enum TouchPhase { Began, Ended }
	public enum KeyCode { Escape }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	// The player sets these from its typed commands.
	public static class Input {
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 acceleration;
		public static int touchCount;
		public static Touch touch;
		public static List<KeyCode> keys = new List<KeyCode>();

		public static float GetAxis(string axisName) {
			float value;
			// An axis never set reads 0 here, unlike Unity, which throws ArgumentException for an
			// axis that is not set up.
			axes.TryGetValue(axisName, out value);
			return value;
		}
		public static Touch GetTouch(int index) {
			// The index is ignored and the one stored touch is returned.
			return touch;
		}
		public static bool GetKey(KeyCode key) {
			return keys.Contains(key);
		}
	}

	// Kept in a file when the player names one, so scores and the music choice last between runs.
	public static class PlayerPrefs {
		static string file;
		static Dictionary<string, string> prefs = new Dictionary<string, string>();

		public static void Load(string path) {
			file = path;
			if (File.Exists(path))
				foreach (string[] pair in File.ReadAllLines(path).Select(line => line.Split('\t'))) prefs[pair[0]] = pair[1];
		}
		public static int GetInt(string key) {
			return prefs.ContainsKey(key) ? int.Parse(prefs[key]) : 0;
		}
		public static string GetString(string key) {
			return prefs.ContainsKey(key) ? prefs[key] : string.Empty;
		}
		public static void SetInt(string key, int value) {
			SetString(key, value.ToString());
		}
		public static void SetString(string key, string value) {
			prefs[key] = value;
			if (file != null) File.WriteAllLines(file, prefs.Select(p => p.Key + "\t" + p.Value));
		}
		public static void DeleteAll() {
			prefs.Clear();
		}
	}
}
