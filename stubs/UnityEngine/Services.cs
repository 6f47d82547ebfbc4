// Stand-in for the Unity engine's static services that the game's scripts call: time, random
// numbers, saved preferences, resources, the application and scene loading.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {

	/// <summary>Scaled seconds; static, so it survives scene loads.</summary>
	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime;
		internal static double now;

		public static float time { get { return (float)now; } }
	}

	public static class Random {
		static System.Random generator = new System.Random ();

		/// <summary>From min up to but not including max.</summary>
		public static int Range (int min, int max) {
			return generator.Next (min, max);
		}
	}

	/// <summary>Kept in memory for the process.</summary>
	public static class PlayerPrefs {
		static Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key) {
			return values.TryGetValue (key, out int value) ? value : 0;
		}

		public static void SetInt (string key, int value) {
			values[key] = value;
		}

		public static bool HasKey (string key) {
			return values.ContainsKey (key);
		}

		public static void DeleteAll () {
			values.Clear ();
		}
	}

	public static class Resources {
		/// <summary>A Sprite named path when Resources/path.png is in the build output, else null.</summary>
		public static T Load<T> (string path) where T : Object {
			return File.Exists (Path.Combine (System.AppContext.BaseDirectory, "Resources", path + ".png")) ? new Sprite { name = path } as T : null;
		}
	}

	/// <summary>Quit and OpenURL are recorded for the host to read.</summary>
	public static class Application {
		public static bool hasQuit;
		public static List<string> openedURLs = new List<string> ();

		public static void LoadLevel (string name) {
			SceneManagement.SceneManager.LoadScene (name);
		}

		public static void Quit () {
			hasQuit = true;
		}

		public static void OpenURL (string url) {
			openedURLs.Add (url);
		}
	}
}

namespace UnityEngine.SceneManagement {

	public static class SceneManager {
		/// <summary>The host's scene builders by scene name.</summary>
		public static Dictionary<string, System.Action> builders = new Dictionary<string, System.Action> ();
		public static string loadedScene;
		static string pending;

		/// <summary>Loads at the end of the frame: the old scene's objects and coroutines go.</summary>
		public static void LoadScene (string sceneName) {
			pending = sceneName;
		}

		internal static void EndFrame () {
			if (pending == null) return;
			loadedScene = pending;
			pending = null;
			Engine.objects.Clear ();
			Engine.routines.Clear ();
			builders[loadedScene] ();
		}
	}
}
