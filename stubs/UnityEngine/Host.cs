// The host's part of the engine stand-in (not engine API): it builds nothing itself; it steps frames,
// sets the screen and the input, reads what the scripts opened, loaded and drew, and clears the state.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public static class Host {
		public static IList<string> OpenedURLs { get { return Application.openedURLs; } }
		public static IList<string> LoadedLevels { get { return Application.loadedLevels; } }
		public static IList<KeyValuePair<Rect, Texture>> Drawn { get { return GUI.drawn; } }
		public static IList<KeyValuePair<Vector3, Vector3>> Lines { get { return Gizmos.lines; } }

		public static Action<string> LevelLoader {
			set { Application.levelLoader = value; }
		}

		public static NetworkReachability Reachability {
			set { Application.internetReachability = value; }
		}

		/// <summary>Runs one frame of the given length.</summary>
		public static void Step(float seconds = 1f / 30f) {
			Loop.Step(seconds);
		}

		/// <summary>Runs frames of the given length until that much time has passed.</summary>
		public static void Run(float seconds, float frame = 1f / 30f) {
			for (float t = frame / 2f; t < seconds; t += frame) {
				Loop.Step(frame);
			}
		}

		public static void SetScreen(int width, int height) {
			Screen.width = width;
			Screen.height = height;
		}

		public static void SetMouse(Vector3 position) {
			Input.mousePosition = position;
		}

		/// <summary>Down and up are seen for one frame, the frame after the change.</summary>
		public static void SetMouseButton(bool held) {
			Input.mouseDown |= held && !Input.mouseHeld;
			Input.mouseUp |= !held && Input.mouseHeld;
			Input.mouseHeld = held;
		}

		/// <summary>Presses the mouse at a screen point for one frame and releases it the next.</summary>
		public static void Click(Vector3 position) {
			SetMouse(position);
			SetMouseButton(true);
			Step();
			SetMouseButton(false);
			Step();
		}

		public static void SetTouches(params Touch[] touches) {
			Input.touches = touches;
		}

		public static void SetKey(KeyCode key, bool held) {
			if (held && Input.keysHeld.Add(key)) {
				Input.keysDown.Add(key);
			} else if (!held && Input.keysHeld.Remove(key)) {
				Input.keysUp.Add(key);
			}
		}

		/// <summary>Ends the application as the engine does: OnApplicationQuit, then PlayerPrefs are written.</summary>
		public static void Quit() {
			foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>()) {
				Loop.Send(b, "OnApplicationQuit");
			}
			PlayerPrefs.Save();
		}

		/// <summary>Where PlayerPrefs keep their file; they are read from it on first use.</summary>
		public static string PrefsFile {
			get { return PlayerPrefs.file; }
			set {
				PlayerPrefs.file = value;
				PlayerPrefs.Forget();
			}
		}

		/// <summary>Clears the scene, time, input, recorded calls and PlayerPrefs (memory and file).</summary>
		public static void Reset() {
			Loop.Clear();
			Time.time = Time.timeSinceLevelLoad = Time.deltaTime = 0f;
			Time.timeScale = 1f;
			Input.mouseHeld = Input.mouseDown = Input.mouseUp = false;
			Input.mousePosition = Vector3.zero;
			Input.keysHeld.Clear();
			Input.EndFrame();
			Input.touches = new Touch[0];
			Application.openedURLs.Clear();
			Application.loadedLevels.Clear();
			Application.levelLoader = null;
			Application.internetReachability = NetworkReachability.NotReachable;
			GUI.drawn.Clear();
			Gizmos.lines.Clear();
			AudioListener.volume = 1f;
			File.Delete(PlayerPrefs.file);
			PlayerPrefs.Forget();
		}
	}
}
