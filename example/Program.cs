// The start: plays one round of the game, doing the engine's part (scenes, frames, clicks and
// physics events) through Scenes, and prints a line a step.
using System;
using UnityEngine;

static class Program {

	static void Main () {
		// Builders must be registered before the first Load, because the scene load at the end of
		// a frame looks its builder up by name.
		Scenes.Register ();
		Scenes.Load ("MainMenu");
		Console.WriteLine ("Main menu; music playing: " + GameObject.Find ("MainMenu").GetComponent<AudioSource> ().isPlaying);
		Scenes.Click ("MainMenu", "Play");
		Scenes.Run (0.1f);
		Scenes.Click ("Character_Selection", "Next");
		Scenes.Run (0.1f);
		Console.WriteLine ("Showroom; vehicle 1 costs " + GameObject.Find ("Txt_Price").GetComponent<UnityEngine.UI.Text> ().text);
		Scenes.Click ("Character_Selection", "Back");
		Scenes.Run (0.1f);
		Scenes.Click ("Character_Selection", "Select");
		Console.WriteLine ("Vehicle " + GameManager.Instance.selected_Car + " chosen");
		Scenes.Run (0.1f);
		// Select_Level gets the clicked button's tk2dUIItem as its argument; Btn_Level1 is the
		// only level button built with its collider enabled.
		Scenes.Click ("Level_Selection", "Select_Level", GameObject.Find ("Btn_Level1").GetComponent<tk2dUIItem> ());
		Scenes.Run (0.1f);
		Console.WriteLine ("Level " + GameManager.Instance.selected_Level + " chosen; GameStart");
		Scenes.Click ("GamePlay", "GameStart");
		Collider spot = GameObject.Find ("Parking_Point").GetComponent<BoxCollider> ();
		// The physics message is sent once a frame here. Thirty frames of 0.05 seconds give 1.5
		// seconds of scaled time while Time.timeScale stays at 1.
		for (int i = 0; i < 30; i++) {
			Engine.Frame ();
			GameManager.Instance.car.SendMessage ("OnTriggerStay", spot);
		}
		Console.WriteLine ("Truck held on Parking_Point; level complete: " + GameObject.Find ("Level_Complection").activeSelf);
		Console.WriteLine ("Currency earned with vehicle " + GameManager.Instance.selected_Car + ": " + PlayerPrefs.GetInt ("currency"));
		Scenes.Click ("GamePlay", "ReStart");
		// Run (1) is twenty frames, which gives the load asked for by ReStart a frame end to build
		// the next scene.
		Scenes.Run (1);
		Console.WriteLine ("Level_Selection; level 2 unlocked: " + (GameObject.Find ("Lock2") == null && GameObject.Find ("Btn_Level2").GetComponent<BoxCollider> ().enabled));
	}
}
