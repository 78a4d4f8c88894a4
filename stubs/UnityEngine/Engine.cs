// Stand-in for the Unity engine's host side: the scene in place of a scene file, and the frame loop that runs the scripts.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine {
		internal class Call {
			public MonoBehaviour target;
			public string method;
			public float due, rate;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Call> calls = new List<Call>();
		static HashSet<(Collider, Collider)> overlapping = new HashSet<(Collider, Collider)>();

		/// <summary>
		/// Presses a key for the next frame, by its name ("w", "escape", "f9").
		/// </summary>
		public static void Press(string key) {
			Input.keysDown.Add(key);
		}

		/// <summary>
		/// Clicks for the next frame at a point in GUI space (y down).
		/// </summary>
		public static void Click(float x, float y) {
			GUI.click = new Vector3(x, y, 0f);
			Input.mousePosition = new Vector3(x, Screen.height - y, 0f);
		}

		/// <summary>
		/// One frame of the given seconds: Awake, OnEnable and Start for what became active,
		/// OnTriggerEnter on new overlaps, Update, due invokes (in scaled time), OnGUI, then the input is cleared.
		/// </summary>
		public static void Step(float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;

			List<MonoBehaviour> behaviours = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour behaviour in behaviours) {
				if (!behaviour.gameObject.activeInHierarchy) {
					behaviour.enabledBefore = false;
					continue;
				}
				if (!behaviour.awake) {
					behaviour.awake = true;
					behaviour.Call("Awake");
				}
				if (!behaviour.enabledBefore) {
					behaviour.enabledBefore = true;
					behaviour.Call("OnEnable");
				}
			}
			foreach (MonoBehaviour behaviour in behaviours.Where(b => b.enabledBefore && !b.started)) {
				behaviour.started = true;
				behaviour.Call("Start");
			}

			List<Collider> colliders = ActiveColliders();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					if ((!a.isTrigger && !b.isTrigger) || Vector3.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius)
						continue;
					now.Add((a, b));
					if (!overlapping.Contains((a, b))) {
						a.gameObject.SendMessage("OnTriggerEnter", b);
						b.gameObject.SendMessage("OnTriggerEnter", a);
					}
				}
			overlapping = now;

			Each(behaviours, "Update");
			foreach (Call call in calls.Where(c => c.due <= Time.time).ToList()) {
				if (call.rate < 0f)
					calls.Remove(call);
				else
					call.due += call.rate;
				call.target.Call(call.method);
			}
			GUI.drawn.Clear();
			Each(behaviours, "OnGUI");

			ClearInput();
		}

		static void ClearInput() {
			Input.keysDown.Clear();
			Input.touches = new Touch[0];
			GUI.click = null;
		}

		internal static List<Collider> ActiveColliders() {
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).ToList();
		}

		static void Each(List<MonoBehaviour> behaviours, string message) {
			foreach (MonoBehaviour behaviour in behaviours)
				if (behaviour.started && behaviour.gameObject.activeInHierarchy)
					behaviour.Call(message);
		}

		/// <summary>
		/// Empties the scene and starts over as a new run would: time, input, levels, and the prefs read from their file.
		/// </summary>
		public static void Reset() {
			objects.Clear();
			calls.Clear();
			overlapping.Clear();
			Time.time = Time.deltaTime = Time.timeSinceLevelLoad = 0f;
			Time.timeScale = 1f;
			ClearInput();
			Input.mousePosition = new Vector3(0f, 0f, 0f);
			GUI.drawn.Clear();
			AudioListener.pause = false;
			Application.loadedLevel = 0;
			Application.levelsAskedFor.Clear();
			Screen.width = 1280;
			Screen.height = 720;
			PlayerPrefs.Load();
		}
	}
}
