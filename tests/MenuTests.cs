/*
 * Drives the main menu, vehicle showroom and level selection scenes through scripted clicks and
 * checks the saved preferences, ad calls and scene changes that result. Each test loads a scene,
 * clicks its handlers by name, then advances time with Engine.Frame or Scenes.Run. Ad readiness
 * flags are switched on one at a time so the counters show which provider a button tries first.
 * Scene changes asked for by a click show up in SceneManager.loadedScene only after the next
 * frame.
 */
using ChartboostSDK;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Fresh {

	/// <summary>Opens the showroom with that balance and browses to vehicle 1, priced 500.</summary>
	static void Vehicle1 (int currency) {
		// The balance must be stored before the load, because the showroom shows the stored value
		// (700 appears as "700").
		PlayerPrefs.SetInt ("currency", currency);
		Scenes.Load ("Character_Selection");
		// Next moves from vehicle 0 to vehicle 1.
		Scenes.Click ("Character_Selection", "Next");
		// The showroom swaps the vehicle model only on this frame.
		Engine.Frame ();
	}

	[Fact]
	public void Sound_is_on_for_a_new_install_and_the_toggle_saves_it () {
		Scenes.Load ("MainMenu");
		Assert.True (Playing ("MainMenu"));
		Assert.Equal ("on", Find ("Btn_Sound").GetComponent<Image> ().sprite.name);
		// Turning sound off must persist through a reload of MainMenu and carry over to
		// Level_Selection.
		Scenes.Click ("MainMenu", "Sound_On_Off");
		Assert.False (Playing ("MainMenu"));
		Scenes.Load ("MainMenu");
		Assert.False (Playing ("MainMenu"));
		Assert.Equal ("off", Find ("Btn_Sound").GetComponent<Image> ().sprite.name);
		Scenes.Load ("Level_Selection");
		Assert.False (Playing ("Level_Selection"));
	}

	[Fact]
	public void Main_menu_buttons_try_Admob_then_Unity_Ads_then_Chartboost_open_links_and_quit () {
		Scenes.Load ("MainMenu");
		// With no provider ready, Play falls through to Chartboost; readying Unity Ads and then
		// Admob shows that the first ready provider wins and the others stay at 1.
		Scenes.Click ("MainMenu", "Play");
		Assert.Equal (1, Chartboost.shown);
		Advertisement.ready = true;
		Scenes.Click ("MainMenu", "Play");
		Assert.Equal (1, Advertisement.shown);
		AdmobAds.ready = true;
		Scenes.Click ("MainMenu", "Play");
		Assert.Equal (1, AdmobAds.shown);
		Assert.Equal (1, Advertisement.shown);
		Assert.Equal (1, Chartboost.shown);
		Scenes.Click ("MainMenu", "More_Fun");
		Scenes.Click ("MainMenu", "Rate_Us");
		// Both links are recorded in click order.
		Assert.Equal (new[] { "https://example.com/more-games", "https://example.com/rate" }, Application.openedURLs);
		Scenes.Click ("MainMenu", "Exit");
		Assert.True (Application.hasQuit);
		// The earlier Play clicks asked for the showroom, and that load happens on this frame even
		// after the quit call.
		Engine.Frame ();
		Assert.Equal ("Character_Selection", SceneManager.loadedScene);
	}

	[Fact]
	public void LockInApps_writes_the_level_keys_on_the_first_run_only () {
		Scenes.Load ("MainMenu");
		// The first MainMenu load sets isFirstTime and level1 to level10, all true.
		Assert.True (PlayerPrefsX.GetBool ("isFirstTime"));
		for (int n = 1; n <= 10; n++) Assert.True (PlayerPrefsX.GetBool ("level" + n));
		// Clearing one key and loading again shows that the second run does not rewrite it.
		PlayerPrefsX.SetBool ("level2", false);
		Scenes.Load ("MainMenu");
		Assert.False (PlayerPrefsX.GetBool ("level2"));
	}

	[Fact]
	public void The_showroom_shows_one_vehicle_with_its_price_and_buttons () {
		Vehicle1 (700);
		Engine.Frame ();
		Assert.True (Playing ("Character_Selection"));
		Assert.Equal ("700", Text ("Txt_Total_Earning"));
		Assert.NotNull (Find ("Truck1"));
		Assert.NotNull (Find ("Info1"));
		Assert.Null (Find ("Truck0"));
		Assert.Null (Find ("Info0"));
		// Vehicle 1 is still locked, so Unlock and Lock are shown and Select is not.
		Assert.Equal ("$ 500", Text ("Txt_Price"));
		Assert.Equal ("Price", Text ("Txt_Price_Label"));
		Assert.NotNull (Find ("Btn_Unlock"));
		Assert.NotNull (Find ("Btn_Lock"));
		Assert.Null (Find ("Btn_Select"));
	}

	[Fact]
	public void Browsing_wraps_at_both_ends () {
		Scenes.Load ("Character_Selection");
		// Back from vehicle 0 wraps to vehicle 3, and Next from 3 wraps to 0, so the indices run
		// from 0 to 3.
		Scenes.Click ("Character_Selection", "Back");
		Engine.Frame ();
		Assert.NotNull (Find ("Truck3"));
		Scenes.Click ("Character_Selection", "Next");
		Engine.Frame ();
		Assert.NotNull (Find ("Truck0"));
		Assert.Null (Find ("Truck3"));
	}

	[Fact]
	public void Unlock_buys_a_vehicle_when_the_balance_equals_its_price () {
		Vehicle1 (500);
		Scenes.Click ("Character_Selection", "Unlock");
		Engine.Frame ();
		// A balance of 500 against a price of 500 leaves exactly 0, so an equal balance is enough.
		Assert.Equal (0, PlayerPrefs.GetInt ("currency"));
		Assert.NotNull (Find ("Btn_Select"));
		Assert.Null (Find ("Cash_Dialog"));
	}

	[Fact]
	public void Unlock_without_the_money_shows_the_cash_dialog_until_Ok () {
		// One short of the price: nothing is deducted and Unlocked1 stays 0.
		Vehicle1 (499);
		Scenes.Click ("Character_Selection", "Unlock");
		Assert.NotNull (Find ("Cash_Dialog"));
		Assert.Equal (499, PlayerPrefs.GetInt ("currency"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Unlocked1"));
		Scenes.Click ("Character_Selection", "Ok");
		Assert.Null (Find ("Cash_Dialog"));
	}

	[Fact]
	public void Select_tries_Chartboost_then_Unity_Ads_then_Admob_and_keeps_the_vehicle () {
		Scenes.Load ("Character_Selection");
		// Vehicle 3 is reached by wrapping and can be selected at once.
		Scenes.Click ("Character_Selection", "Back");
		Engine.Frame ();
		// Here the fallback order is the reverse of the main menu's: Admob is used when nothing is
		// ready.
		Scenes.Click ("Character_Selection", "Select");
		Assert.Equal (1, AdmobAds.shown);
		Advertisement.ready = true;
		Scenes.Click ("Character_Selection", "Select");
		Assert.Equal (1, Advertisement.shown);
		Chartboost.ready = true;
		Scenes.Click ("Character_Selection", "Select");
		Assert.Equal (1, Chartboost.shown);
		Assert.Equal (3, GameManager.Instance.selected_Car);
		Assert.NotNull (Find ("Loading"));
		Engine.Frame ();
		Assert.Equal ("Level_Selection", SceneManager.loadedScene);
	}

	[Fact]
	public void PreviousLevel_returns_to_the_main_menu () {
		Scenes.Load ("Character_Selection");
		// PreviousLevel shows the loading screen and calls Chartboost, and MainMenu is loaded on
		// the next frame.
		Scenes.Click ("Character_Selection", "PreviousLevel");
		Assert.NotNull (Find ("Loading"));
		Assert.Equal (1, Chartboost.shown);
		Engine.Frame ();
		Assert.Equal ("MainMenu", SceneManager.loadedScene);
	}

	[Fact]
	public void The_showroom_colours_change_every_second () {
		Scenes.Load ("Character_Selection");
		Light light = Find ("Light").GetComponent<Light> ();
		Material material = Find ("Base").GetComponent<MeshRenderer> ().material;
		// After 0.9 s the colour is still the default; by 1.1 s it has changed, and one more
		// second changes it again.
		Scenes.Run (0.9f);
		Assert.Equal (default (Color), light.color);
		Scenes.Run (0.2f);
		Color first = light.color;
		Assert.NotEqual (default (Color), first);
		Assert.NotEqual (default (Color), material.color);
		Scenes.Run (1);
		Assert.NotEqual (first, light.color);
	}

	[Fact]
	public void Level_selection_clears_the_locks_of_finished_levels_and_slides_in () {
		// A false level key removes that level's lock and enables its button, while true keeps it
		// locked.
		PlayerPrefsX.SetBool ("level2", false);
		PlayerPrefsX.SetBool ("level3", true);
		Scenes.Load ("Level_Selection");
		Assert.True (Playing ("Level_Selection"));
		Scenes.Run (0.2f);
		Assert.Null (Find ("Lock2"));
		Assert.True (Find ("Btn_Level2").GetComponent<BoxCollider> ().enabled);
		Assert.NotNull (Find ("Lock3"));
		Assert.False (Find ("Btn_Level3").GetComponent<BoxCollider> ().enabled);
		// The container starts at x = 20 and has slid to 0, within 3 decimals, by 2.7 s.
		Assert.Equal (20, Find ("Container").transform.position.x);
		Scenes.Run (2.5f);
		Assert.Equal (0, Find ("Container").transform.position.x, 3);
	}

	[Fact]
	public void Select_Level_loads_the_level_named_by_the_buttons_tag () {
		Scenes.Load ("Level_Selection");
		// The button item is passed in, so the level number 3 comes from that button.
		Scenes.Click ("Level_Selection", "Select_Level", Find ("Btn_Level3").GetComponent<tk2dUIItem> ());
		Assert.True (Find ("Loading").GetComponent<SpriteRenderer> ().enabled);
		Assert.True (Find ("Loading").GetComponent<BoxCollider> ().enabled);
		Assert.Equal (3, GameManager.Instance.selected_Level);
		Engine.Frame ();
		Assert.Equal ("Level3", SceneManager.loadedScene);
	}

	[Fact]
	public void Goto_Player_Selection_returns_to_the_showroom () {
		Scenes.Load ("Level_Selection");
		// Going back calls Chartboost with nothing ready, and the showroom loads on the next
		// frame.
		Scenes.Click ("Level_Selection", "Goto_Player_Selection");
		Assert.Equal (1, Chartboost.shown);
		Engine.Frame ();
		Assert.Equal ("Character_Selection", SceneManager.loadedScene);
	}
}
