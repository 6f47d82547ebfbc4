// Stand-in for the PlayerPrefsX preferences helper: booleans kept as ints in PlayerPrefs.
using UnityEngine;

public static class PlayerPrefsX {
	/// <summary>True when the stored int is 1.</summary>
	public static bool GetBool (string name) {
		return PlayerPrefs.GetInt (name) == 1;
	}

	/// <summary>The default when nothing is stored under the name.</summary>
	public static bool GetBool (string name, bool defaultValue) {
		return PlayerPrefs.HasKey (name) ? GetBool (name) : defaultValue;
	}

	public static void SetBool (string name, bool value) {
		PlayerPrefs.SetInt (name, value ? 1 : 0);
	}
}
