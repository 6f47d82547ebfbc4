/*
 * Resets, before each test, the static state that outlives a scene in one process: registered
 * builders, saved preferences, ad flags and counts, the application record, GamePlay.Counter,
 * Time.timeScale and GameManager fields. Tests run one at a time because they all share that
 * state.
 */
using ChartboostSDK;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test starts as a new install: no saved values, no ads ready, time running.</summary>
public abstract class Fresh {

	protected Fresh () {
		Scenes.Register ();
		PlayerPrefs.DeleteAll ();
		Chartboost.ready = Advertisement.ready = AdmobAds.ready = false;
		Chartboost.shown = Advertisement.shown = AdmobAds.shown = 0;
		Application.hasQuit = false;
		Application.openedURLs.Clear ();
		GamePlay.Counter = 0;
		Time.timeScale = 1;
		GameManager.Instance.selected_Controll = 0;
		GameManager.Instance.Truck_Cars = null;
	}

	protected static GameObject Find (string name) {
		return GameObject.Find (name);
	}

	protected static bool Playing (string name) {
		return Find (name).GetComponent<AudioSource> ().isPlaying;
	}

	protected static string Text (string name) {
		return Find (name).GetComponent<UnityEngine.UI.Text> ().text;
	}
}
