// Stand-in for the game engine's frame loop and immediate-mode GUI: it runs the scripts of the
// loaded level frame by frame and records what they draw, so the player can print the screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static Dictionary<string, Action> levels = new Dictionary<string, Action>();
		public static List<GameObject> objects = new List<GameObject>();
		public static string level;
		internal static string next;
		public static bool quit;
		public static Vector2? click;
		internal static HashSet<GameObject> doomed = new HashSet<GameObject>();
		static List<Routine> routines = new List<Routine>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float wake;
		}

		public static void Load(string name) {
			objects.Clear();
			routines.Clear();
			touching.Clear();
			GUI.drawn.Clear();
			level = name;
			next = null;
			Console.WriteLine("level " + name);
			levels[name]();
		}

		public static void Run(float seconds) {
			for (int i = 0; i < Math.Round(seconds / Time.deltaTime) && !quit; i++) Frame();
		}

		public static void Frame() {
			Time.time += Time.deltaTime;
			List<MonoBehaviour> behaviours = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour behaviour in behaviours)
				if (!behaviour.started) {
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			// Velocity alone moves a body here and no gravity is added, unlike Unity, where a
			// Rigidbody falls by default.
			foreach (GameObject o in objects)
				if (o.rigidbody != null) o.transform.position = o.transform.position + o.rigidbody.velocity * Time.deltaTime;
			Collide();
			foreach (MonoBehaviour behaviour in behaviours)
				if (!doomed.Contains(behaviour.gameObject)) Call(behaviour, "Update");
			foreach (Routine routine in routines.ToList())
				if (routine.wake <= Time.time + 0.001f && !doomed.Contains(routine.owner.gameObject)) {
					routines.Remove(routine);
					Resume(routine.owner, routine.steps);
				}
			GUI.drawn.Clear();
			foreach (MonoBehaviour behaviour in behaviours)
				if (!doomed.Contains(behaviour.gameObject)) Call(behaviour, "OnGUI");
			click = null;
			objects.RemoveAll(doomed.Contains);
			routines.RemoveAll(r => doomed.Contains(r.owner.gameObject));
			doomed.Clear();
			if (next != null) Load(next);
		}

		// A coroutine runs to its first yield at once, then on from the frame its wait ends.
		internal static void Resume(MonoBehaviour owner, IEnumerator steps) {
			if (!steps.MoveNext()) return;
			WaitForSeconds wait = steps.Current as WaitForSeconds;
			routines.Add(new Routine { owner = owner, steps = steps, wake = Time.time + (wait == null ? 0 : wait.seconds) });
		}

		internal static object Call(MonoBehaviour behaviour, string methodName, params object[] args) {
			MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			return method == null ? null : method.Invoke(behaviour, args);
		}

		// Box colliders at their objects' positions; OnCollisionEnter goes to both when they begin
		// to overlap.
		static void Collide() {
			List<Collider> on = objects.Select(o => o.collider).Where(c => c != null && c.enabled && !doomed.Contains(c.gameObject)).ToList();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < on.Count; i++)
				for (int j = i + 1; j < on.Count; j++)
					if (Overlap(on[i], on[j])) {
						now.Add((on[i], on[j]));
						if (touching.Contains((on[i], on[j]))) continue;
						Hit(on[i], on[j]);
						Hit(on[j], on[i]);
					}
			touching = now;
		}

		static bool Overlap(Collider a, Collider b) {
			Vector3 d = a.transform.position - b.transform.position;
			return Math.Abs(d.x) < (a.size.x + b.size.x) / 2 && Math.Abs(d.y) < (a.size.y + b.size.y) / 2 && Math.Abs(d.z) < (a.size.z + b.size.z) / 2;
		}

		static void Hit(Collider a, Collider b) {
			foreach (MonoBehaviour behaviour in a.gameObject.components.OfType<MonoBehaviour>().ToList())
				Call(behaviour, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
		}
	}

	public static class GUI {
		public static List<Drawn> drawn = new List<Drawn>();
		static Rect screen = new Rect(0, 0, Screen.width, Screen.height);
		static Rect group = screen;

		public class Drawn {
			public string kind;
			public string text;
			public Rect rect;
			public Texture2D background;
			public bool shown;

			public override string ToString() {
				return string.Format(CultureInfo.InvariantCulture, "{0} \"{1}\" ({2:0.#}, {3:0.#}, {4:0.#}, {5:0.#}){6}{7}", kind, text,
					rect.x, rect.y, rect.width, rect.height, background == null ? "" : " " + background.name, shown ? "" : " hidden");
			}
		}

		public static void Label(Rect position, string text, GUIStyle style) {
			Draw("Label", position, text, style);
		}
		public static void Box(Rect position, string text) {
			Draw("Box", position, text, null);
		}
		public static void Box(Rect position, string text, GUIStyle style) {
			Draw("Box", position, text, style);
		}
		// A click makes the first button drawn whose visible part holds it return true, once.
		public static bool Button(Rect position, string text, GUIStyle style) {
			Rect r = Draw("Button", position, text, style).rect;
			Vector2? at = Engine.click;
			bool hit = at != null && at.Value.x >= Math.Max(r.x, group.x) && at.Value.x < Math.Min(r.x + r.width, group.x + group.width)
				&& at.Value.y >= Math.Max(r.y, group.y) && at.Value.y < Math.Min(r.y + r.height, group.y + group.height);
			if (hit) Engine.click = null;
			return hit;
		}
		/// <summary>
		/// Groups do not nest here: a new group replaces the current one and EndGroup goes back to
		/// the whole screen, unlike Unity, where groups nest and EndGroup returns to the enclosing
		/// one.
		/// </summary>
		public static void BeginGroup(Rect position) {
			group = position;
		}
		public static void EndGroup() {
			group = screen;
		}

		static Drawn Draw(string kind, Rect position, string text, GUIStyle style) {
			Rect r = new Rect(position.x + group.x, position.y + group.y, position.width, position.height);
			bool shown = Overlaps(r, group) && Overlaps(r, screen);
			Drawn d = new Drawn { kind = kind, text = text, rect = r, background = style == null ? null : style.normal.background, shown = shown };
			drawn.Add(d);
			return d;
		}

		static bool Overlaps(Rect a, Rect b) {
			return a.x <= b.x + b.width && a.x + a.width >= b.x && a.y <= b.y + b.height && a.y + a.height >= b.y;
		}
	}
}
