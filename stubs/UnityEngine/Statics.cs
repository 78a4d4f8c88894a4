// Stand-in for the Unity engine's static services: time, input, prefs, levels, screen, immediate-mode GUI, resources and the log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static float timeScale = 1f;
	}

	public enum KeyCode { W, Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>
	/// What the host gave for this frame: keys pressed by name, the mouse position (y up) and touches.
	/// </summary>
	public static class Input {
		internal static HashSet<string> keysDown = new HashSet<string>();
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];

		public static bool GetKeyDown(string name) => keysDown.Contains(name);
		public static bool GetKeyDown(KeyCode key) => GetKeyDown(key.ToString().ToLowerInvariant());
	}

	/// <summary>
	/// Ints in memory; Save writes them to the file that the next run reads.
	/// </summary>
	public static class PlayerPrefs {
		public static string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		internal static void Load() {
			ints = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
		}

		public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int value) ? value : defaultValue;

		public static void SetInt(string key, int value) {
			ints[key] = value;
		}

		public static void DeleteAll() {
			ints.Clear();
		}

		public static void Save() {
			File.WriteAllLines(path, ints.Select(p => p.Key + "=" + p.Value));
		}
	}

	/// <summary>
	/// Records each level asked for (index or name); loadedLevel is the host's to set for the level that runs.
	/// </summary>
	public static class Application {
		public static int loadedLevel;
		public static List<object> levelsAskedFor = new List<object>();

		public static void LoadLevel(int index) {
			Load(index);
		}

		public static void LoadLevel(string name) {
			Load(name);
		}

		static void Load(object level) {
			levelsAskedFor.Add(level);
			Debug.Log("LoadLevel " + level);
			Time.timeSinceLevelLoad = 0f;
		}

		/// <summary>
		/// There is no renderer: the file is a blank placeholder image.
		/// </summary>
		public static void CaptureScreenshot(string filename) {
			File.WriteAllBytes(filename, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR4nGNgAAIAAAUAAXpeqz8AAAAASUVORK5CYII="));
		}
	}

	public static class Screen {
		public static int width = 1280, height = 720;
	}

	public class GUIStyleState {
		public Texture2D background;
	}

	public class GUIStyle {
		public GUIStyleState normal = new GUIStyleState();
	}

	/// <summary>
	/// A button is true on the frame a click falls inside its Rect (y down), and uses the click up.
	/// The textures drawn this frame stay for the host to see.
	/// </summary>
	public static class GUI {
		internal static Vector3? click;
		public static List<Texture> drawn = new List<Texture>();

		public static bool Button(Rect position, string text, GUIStyle style) {
			if (click == null || !position.Contains(click.Value))
				return false;
			click = null;
			return true;
		}

		public static void DrawTexture(Rect position, Texture image) {
			drawn.Add(image);
		}
	}

	/// <summary>
	/// Textures are the placeholder files in the Resources folder beside the game.
	/// </summary>
	public static class Resources {
		public static Object Load(string path) {
			return File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new Texture2D { name = path } : null;
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}

		public static void DrawLine(Vector3 start, Vector3 end, Color color) {
		}
	}
}
