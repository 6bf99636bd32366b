// Stand-in for the engine's Time, Screen, Input, Application, PlayerPrefs, Debug and Resources.
// A plain stand-in: what the device would give is set by the host (Host.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public enum KeyCode { None, Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = LandscapeLeft }
	public enum RuntimePlatform { Android }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
	}

	public static class Screen {
		public static int width { get; internal set; } = 800;
		public static int height { get; internal set; } = 480;
		public static ScreenOrientation orientation;
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public struct Touch {
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Input {
		internal static bool mouseHeld, mouseDown, mouseUp;
		internal static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
		internal static Touch[] touches = new Touch[0];
		static GameObject mouseTarget;

		public static Vector3 mousePosition { get; internal set; }
		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch(int index) {
			return touches[index];
		}

		public static bool GetMouseButton(int button) {
			// Only the left button (0) is ever reported here, whereas Unity also reports buttons 1
			// and 2.
			return button == 0 && mouseHeld;
		}

		public static bool GetMouseButtonDown(int button) {
			return button == 0 && mouseDown;
		}

		public static bool GetMouseButtonUp(int button) {
			return button == 0 && mouseUp;
		}

		public static bool GetKeyDown(KeyCode key) {
			return keysDown.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key) {
			return keysUp.Contains(key);
		}

		/// <summary>OnMouseDown to the object under the mouse when the button goes down, then
		/// OnMouseDrag to it each frame while the button is held.</summary>
		internal static void SendMouseEvents() {
			RaycastHit hit;
			// Only OnMouseDown and OnMouseDrag are sent here; Unity also sends OnMouseUp,
			// OnMouseUpAsButton, OnMouseEnter, OnMouseOver and OnMouseExit.
			if (mouseDown && Camera.main != null && Physics.Raycast(Camera.main.ScreenPointToRay(mousePosition), out hit)) {
				mouseTarget = hit.collider.gameObject;
				Send(mouseTarget, "OnMouseDown");
			} else if (mouseHeld && mouseTarget != null) {
				Send(mouseTarget, "OnMouseDrag");
			}
			if (!mouseHeld) {
				mouseTarget = null;
			}
		}

		static void Send(GameObject go, string message) {
			foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>().Where(b => b.enabled)) {
				Loop.Send(b, message);
			}
		}

		internal static void EndFrame() {
			mouseDown = mouseUp = false;
			keysDown.Clear();
			keysUp.Clear();
		}
	}

	public static class Application {
		internal static readonly List<string> openedURLs = new List<string>();
		internal static readonly List<string> loadedLevels = new List<string>();
		internal static Action<string> levelLoader;

		/// <summary>
		/// This is always Android here, whereas Unity reports the platform the game is actually
		/// running on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static NetworkReachability internetReachability { get; internal set; }

		public static void LoadLevel(string name) {
			loadedLevels.Add(name);
			if (levelLoader != null) {
				levelLoader(name);
			}
		}

		public static void OpenURL(string url) {
			// Nothing is opened here: the address is only recorded and printed, whereas Unity
			// hands it to the system to open.
			openedURLs.Add(url);
			Console.WriteLine("OpenURL " + url);
		}
	}

	/// <summary>Kept in a plain text file, one "key=type:value" line each, read on first use.</summary>
	public static class PlayerPrefs {
		internal static string file = "PlayerPrefs.prefs";
		static Dictionary<string, object> values;

		static Dictionary<string, object> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, object>();
					if (File.Exists(file)) {
						foreach (string line in File.ReadAllLines(file)) {
							int eq = line.IndexOf('=');
							string value = line.Substring(eq + 3);
							values[line.Substring(0, eq)] = line[eq + 1] == 'i' ? (object)int.Parse(value) : value;
						}
					}
				}
				return values;
			}
		}

		internal static void Forget() {
			values = null;
		}

		public static int GetInt(string key, int defaultValue = 0) {
			object v;
			return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}

		public static void SetInt(string key, int value) {
			Values[key] = value;
		}

		public static string GetString(string key, string defaultValue = "") {
			object v;
			return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
		}

		public static void SetString(string key, string value) {
			Values[key] = value;
		}

		/// <summary>
		/// Changes reach the file only when Save is called here, whereas Unity also writes them
		/// when the application quits.
		/// </summary>
		public static void Save() {
			File.WriteAllLines(file, Values.Select(kv => kv.Key + "=" + (kv.Value is int ? "i" : "s") + ":" + kv.Value));
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}

		public static void LogError(object message) {
			Console.Error.WriteLine(message);
		}

		/// <summary>
		/// This draws nothing here, whereas Unity draws the ray in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir) {
		}
	}

	/// <summary>Loads the blank placeholders under Resources/ beside the game's assembly: .png
	/// textures (size from the header), .wav sounds (length from the header) and .prefab objects
	/// (one "name: Component, ..." line each, children indented by one space).</summary>
	public static class Resources {
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path) {
			return Load(path, typeof(Object));
		}

		public static Object Load(string path, Type type) {
			string key = path + "|" + type.Name;
			Object asset;
			if (!loaded.TryGetValue(key, out asset)) {
				string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
				string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
				asset = file == null ? null : Read(file, type);
				if (asset != null) {
					asset.name = Path.GetFileName(path);
				}
				loaded[key] = asset;
			}
			return asset;
		}

		static Object Read(string file, Type type) {
			byte[] b = File.ReadAllBytes(file);
			// The requested type is not checked, apart from choosing a GUISkin for a .png: a file
			// of another kind is returned anyway, whereas Unity returns null when the asset is not
			// of that type.
			switch (Path.GetExtension(file)) {
			case ".png":
				Texture2D texture = new Texture2D(b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19], b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23]);
				return type == typeof(GUISkin) ? new GUISkin(texture) : (Object)texture;
			case ".wav":
				return new AudioClip(Path.GetFileNameWithoutExtension(file), (float)BitConverter.ToInt32(b, 40) / BitConverter.ToInt32(b, 28));
			case ".prefab":
				List<GameObject> parents = new List<GameObject>();
				foreach (string line in File.ReadAllLines(file)) {
					int depth = line.Length - line.TrimStart().Length;
					string[] parts = line.Trim().Split(':');
					GameObject go = new GameObject(parts[0]);
					go.asset = true;
					foreach (string component in parts[1].Split(',').Select(s => s.Trim()).Where(s => s.Length > 0)) {
						go.AddComponent(Type.GetType("UnityEngine." + component));
					}
					if (depth > 0) {
						go.transform.SetParent(parents[depth - 1].transform, false);
					}
					parents.RemoveRange(depth, parents.Count - depth);
					parents.Add(go);
				}
				return parents[0];
			}
			return null;
		}
	}
}
