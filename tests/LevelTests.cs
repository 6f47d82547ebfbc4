/*
 * Drives whole levels through the stub engine and checks GamePlay and its helper scripts by what
 * they leave in the scene. Level loads a level with a chosen vehicle, and Started also clicks
 * GameStart. Meet and Hit stand in for the physics messages Unity would send. Each test then
 * clicks handlers, runs frames of 0.05 seconds, and asserts on active objects, texts, clips,
 * preferences and ad counts.
 */
using ChartboostSDK;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Fresh {

	/// <summary>Loads the level with that vehicle chosen and runs its first frames.</summary>
	static GamePlay Level (int level, int car = 0) {
		GameManager.Instance.selected_Level = level;
		GameManager.Instance.selected_Car = car;
		Scenes.Load ("Level" + level);
		Engine.Frame ();
		return Find ("GamePlay").GetComponent<GamePlay> ();
	}

	static GamePlay Started (int level, int car = 0) {
		GamePlay play = Level (level, car);
		Scenes.Click ("GamePlay", "GameStart");
		Engine.Frame ();
		return play;
	}

	/// <summary>Sends a physics event about the object with that tag to the one who meets it.</summary>
	static void Meet (GameObject who, string message, string tag) {
		who.SendMessage (message, GameObject.FindGameObjectWithTag (tag).GetComponent<BoxCollider> ());
	}

	/// <summary>
	/// The hit is always sent to the truck now held in GameManager.Instance.car, with the struck
	/// object in the Collision.
	/// </summary>
	static void Hit (GameObject thing) {
		GameManager.Instance.car.SendMessage ("OnCollisionEnter", new Collision { gameObject = thing });
	}

	[Fact]
	public void A_level_starts_frozen_in_the_chosen_truck_until_GameStart () {
		Level (1, 2);
		GameObject truck = Find ("Cars").transform.GetChild (2).gameObject;
		Assert.NotNull (Find ("Environment(Clone)"));
		Assert.True (truck.activeSelf);
		Assert.Same (truck, GameManager.Instance.car);
		Assert.Same (truck.transform, Find ("RCCMainCamera").GetComponent<RCCCarCamera> ().playerCar);
		Assert.Null (Find ("Btn_Car"));
		Assert.Null (Find ("Btn_Luggage"));
		Assert.True (Playing ("GamePlay"));
		// Two seconds of frames pass, but with Time.timeScale at 0 deltaTime is 0, so the
		// countdown text stays at 100.
		Scenes.Run (2);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal ("100", Text ("Txt_Time"));
		Scenes.Click ("GamePlay", "GameStart");
		Engine.Frame ();
		Assert.Null (Find ("Obj_Panel"));
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void Level_2_starts_on_foot_beside_the_dummy_truck () {
		Level (2, 3);
		Assert.Null (Find ("RCCMainCamera"));
		Assert.Null (Find ("Gas"));
		Assert.NotNull (Find ("Player_Controls"));
		Assert.False (Find ("Cars").transform.GetChild (3).gameObject.activeSelf);
		Assert.True (Find ("Dummy_Cars").transform.GetChild (3).gameObject.activeSelf);
	}

	[Fact]
	public void The_countdown_fails_the_level_at_zero () {
		GamePlay play = Started (1);
		// 1.1 seconds is 22 frames of 0.05 at scale 1, one whole second off the countdown: 100
		// becomes 99.
		Scenes.Run (1.1f);
		Assert.Equal ("99", Text ("Txt_Time"));
		// Setting level_time to 1 leaves one second, so the next 1.1 seconds reach zero.
		play.level_time = 1;
		Scenes.Run (1.1f);
		Assert.True (play.Level_Faild.activeSelf);
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void Pause_freezes_ReSume_goes_on_and_Exit_returns_to_the_main_menu_running () {
		GamePlay play = Started (1);
		Scenes.Click ("GamePlay", "Show_Pause_panal");
		Engine.Frame ();
		Assert.True (play.Pause_panal.activeSelf);
		Assert.Equal (0, Time.timeScale);
		Scenes.Click ("GamePlay", "ReSume");
		Engine.Frame ();
		Assert.False (play.Pause_panal.activeSelf);
		Assert.Equal (1, Time.timeScale);
		Scenes.Click ("GamePlay", "Show_Pause_panal");
		Engine.Frame ();
		Scenes.Click ("GamePlay", "Exit");
		Engine.Frame ();
		Assert.Equal ("MainMenu", SceneManager.loadedScene);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void ReStart_and_Exit_rotate_the_ad_network_tried_first () {
		// With every network ready, each click shows one ad, and the network tried first moves on
		// each time: Unity Ads, then AdMob, then Chartboost. GamePlay.Counter is back at 0 after
		// the third click.
		Level (1);
		Chartboost.ready = Advertisement.ready = AdmobAds.ready = true;
		Scenes.Click ("GamePlay", "ReStart");
		Assert.Equal (1, Advertisement.shown);
		Scenes.Click ("GamePlay", "Exit");
		Assert.Equal (1, AdmobAds.shown);
		Scenes.Click ("GamePlay", "ReStart");
		Assert.Equal (1, Chartboost.shown);
		Assert.Equal (0, GamePlay.Counter);
		// The pending scene keeps only the last one asked for, so the frame end builds the last
		// ReStart's Level_Selection, not the Exit's MainMenu.
		Engine.Frame ();
		Assert.Equal ("Level_Selection", SceneManager.loadedScene);
	}

	[Fact]
	public void Control_schemes_reach_the_trucks_controller () {
		Started (1);
		RCCCarControllerV2 controller = GameManager.Instance.car.GetComponent<RCCCarControllerV2> ();
		Scenes.Click ("GamePlay", "select_Tilt");
		Engine.Frame ();
		Assert.True (controller.useAccelerometerForSteer);
		Assert.False (controller.steeringWheelControl);
		Scenes.Click ("GamePlay", "select_steering");
		Engine.Frame ();
		Assert.False (controller.useAccelerometerForSteer);
		Assert.True (controller.steeringWheelControl);
		Scenes.Click ("GamePlay", "select_Arrow");
		Engine.Frame ();
		Assert.False (controller.useAccelerometerForSteer);
		Assert.False (controller.steeringWheelControl);
	}

	/// <summary>
	/// Each click toggles its panel's arrow sprite and clip. The two arrows start opposite ways:
	/// the first click shows Open for the control panel and Close for the function panel.
	/// </summary>
	[Fact]
	public void The_control_and_function_panels_slide_out_and_back () {
		Started (1);
		Scenes.Click ("GamePlay", "Game_Controll");
		Assert.Equal ("Open", Find ("Car_Control_Arrow").GetComponent<Image> ().sprite.name);
		Assert.Equal ("Car_Control_Bg_Off", Find ("Car_Control_Bg").GetComponent<Animation> ().clip);
		Scenes.Click ("GamePlay", "Game_Controll");
		Assert.Equal ("Close", Find ("Car_Control_Arrow").GetComponent<Image> ().sprite.name);
		Assert.Equal ("Car_Control_Bg_On", Find ("Car_Control_Bg").GetComponent<Animation> ().clip);
		Scenes.Click ("GamePlay", "Game_Function");
		Assert.Equal ("Close", Find ("Car_Function_Arrow").GetComponent<Image> ().sprite.name);
		Assert.Equal ("Car_Function_Bg_Off", Find ("Car_Function_BG").GetComponent<Animation> ().clip);
		Scenes.Click ("GamePlay", "Game_Function");
		Assert.Equal ("Open", Find ("Car_Function_Arrow").GetComponent<Image> ().sprite.name);
		Assert.Equal ("Car_Function_Bg_On", Find ("Car_Function_BG").GetComponent<Animation> ().clip);
	}

	[Fact]
	public void A_collision_costs_health_but_luggage_does_not_and_the_damage_shows_a_second () {
		GamePlay play = Started (1);
		Image damage = Find ("Truck_Damage").GetComponent<Image> ();
		Hit (Find ("Ground"));
		Assert.True (damage.enabled);
		Hit (play.Luggage.transform.GetChild (0).gameObject);
		Engine.Frame ();
		// 0.9 means the ground hit took 0.1 of health and the luggage hit took nothing; the value
		// is compared to 4 decimal places.
		Assert.Equal (0.9f, Find ("Health_Bar").GetComponent<Image> ().fillAmount, 4);
		Scenes.Run (1.1f);
		Assert.False (damage.enabled);
	}

	[Fact]
	public void The_tenth_collision_fails_the_level () {
		GamePlay play = Started (1);
		// Nine hits at 0.1 each leave the level going; the tenth takes health to zero.
		for (int i = 0; i < 9; i++) Hit (Find ("Ground"));
		Assert.False (play.Level_Faild.activeSelf);
		Hit (Find ("Ground"));
		Assert.True (play.Level_Faild.activeSelf);
		Assert.True (play.gamestop);
	}

	[Fact]
	public void Water_and_enemies_fail_the_level () {
		GamePlay play = Started (1);
		Meet (GameManager.Instance.car, "OnTriggerEnter", "Water");
		Assert.True (play.Level_Faild.activeSelf);
		Assert.True (play.Water.activeSelf);
		Assert.True (play.gamestop);
		// Calling Started again loads a fresh Level1 at the end of its first frame, so the enemy
		// case begins with new panels.
		play = Started (1);
		Meet (GameManager.Instance.car, "OnTriggerEnter", "Enemy");
		Assert.True (play.Level_Faild.activeSelf);
		Assert.False (play.Water.activeSelf);
		Assert.True (play.gamestop);
	}

	[Fact]
	public void Gate_triggers_open_their_gate_once () {
		Started (1);
		for (int n = 1; n <= 3; n++) {
			Meet (GameManager.Instance.car, "OnTriggerEnter", "Gate" + n + "_Open");
			// Gate n's trigger plays clip Gate n on object gate n and disables its own collider,
			// so it can't fire again.
			Assert.Equal ("Gate" + n, Find ("gate" + n).GetComponent<Animation> ().clip);
			Assert.False (GameObject.FindGameObjectWithTag ("Gate" + n + "_Open").GetComponent<BoxCollider> ().enabled);
		}
	}

	[Fact]
	public void Parking_fills_the_bar_then_pays_by_level_and_vehicle_and_unlocks_the_next () {
		PlayerPrefs.SetInt ("currency", 50);
		GamePlay play = Started (3, 2);
		// A single OnTriggerStay starts the bar, which then fills on its own: shown at 0.5 s, done
		// by 1.1 s.
		Meet (GameManager.Instance.car, "OnTriggerStay", "Parking_Point");
		Scenes.Run (0.5f);
		Assert.True (play.Red_Bar.activeSelf);
		Assert.False (play.Level_Complection.activeSelf);
		Scenes.Run (0.6f);
		Assert.False (play.Red_Bar.activeSelf);
		Assert.True (play.Level_Complection.activeSelf);
		// This is the 50 saved before, plus 3 × 100 × 3 for level 3 in vehicle index 2. The level
		// 2 case in vehicle 1 expects 2 × 100 × 2; both fit level × 100 × (vehicle index + 1).
		Assert.Equal (50 + 3 * 100 * 3, PlayerPrefs.GetInt ("currency"));
		// With true as the default, false shows that level4 was written, with a value other than
		// 1.
		Assert.False (PlayerPrefsX.GetBool ("level4", true));
		Assert.True (play.gamestop);
	}

	[Fact]
	public void The_parking_bar_starts_once_and_Parking_Bar_Off_cancels_it () {
		GamePlay play = Started (1);
		Meet (GameManager.Instance.car, "OnTriggerStay", "Parking_Point");
		Scenes.Run (0.5f);
		Scenes.Click ("GamePlay", "Parking_Bar_Off");
		// After the cancel, a second stay doesn't start the bar again, so nothing is paid in the
		// next second.
		Meet (GameManager.Instance.car, "OnTriggerStay", "Parking_Point");
		Scenes.Run (1);
		Assert.False (play.Red_Bar.activeSelf);
		Assert.False (play.Level_Complection.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("currency"));
	}

	[Fact]
	public void Level_10_holds_the_truck_at_the_end_and_puts_the_driver_back_on_foot () {
		GamePlay play = Started (10);
		Meet (GameManager.Instance.car, "OnTriggerEnter", "Ending_Point");
		// The end point makes the truck's Rigidbody kinematic at once. A second later the driver
		// is back on foot, with no level complete and no pay.
		Assert.True (GameManager.Instance.car.GetComponent<Rigidbody> ().isKinematic);
		Scenes.Run (1.1f);
		Assert.False (play.Level_Complection.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("currency"));
		Assert.Null (Find ("RCCMainCamera"));
		Assert.NotNull (Find ("Player_Controls"));
		Assert.Null (Find ("Parking_Point"));
	}

	[Fact]
	public void Truck_cars_met_are_kept_in_the_GameManager () {
		Started (1);
		Meet (GameManager.Instance.car, "OnTriggerEnter", "Truck_Cars");
		Assert.Same (GameObject.FindGameObjectWithTag ("Truck_Cars"), GameManager.Instance.Truck_Cars);
	}

	[Fact]
	public void On_foot_the_driver_loads_the_luggage_drives_off_and_unloads_it () {
		GamePlay play = Started (2, 1);
		GameObject man = Find ("Man");
		// Meeting the truck before the luggage is loaded leaves Btn_Car hidden.
		Meet (man, "OnTriggerEnter", "Truck");
		Assert.False (play.Btn_Car.activeSelf);
		Meet (man, "OnTriggerEnter", "Dummy_Luggage");
		Assert.True (play.Btn_Luggage.activeSelf);
		Meet (man, "OnTriggerExit", "Dummy_Luggage");
		Assert.False (play.Btn_Luggage.activeSelf);
		// Loading shows the luggage on the truck and takes the tagged Dummy_Luggage out of the
		// scene.
		Scenes.Click ("GamePlay", "Load_Luggage");
		Assert.True (play.Luggage.activeSelf);
		Assert.Null (Find ("Dummy_Luggage"));
		Meet (man, "OnTriggerEnter", "Truck");
		Assert.True (play.Btn_Car.activeSelf);
		Scenes.Click ("GamePlay", "Enter_Into_Truck");
		Assert.False (play.Btn_Car.activeSelf);
		Assert.False (man.activeSelf);
		Assert.True (GameManager.Instance.car.activeSelf);
		Assert.NotNull (Find ("RCCMainCamera"));
		Assert.Null (Find ("Dummy_Truck1"));
		// The man object is inactive now, but SendMessage still reaches its scripts; unloading is
		// offered at the Level10_Truck.
		Meet (man, "OnTriggerEnter", "Level10_Truck");
		Assert.True (play.Btn_Luggage.activeSelf);
		Scenes.Click ("GamePlay", "UnLoad_Luggage");
		Assert.False (play.Luggage.activeSelf);
		Assert.True (play.Level_Complection.activeSelf);
		Assert.Equal (2 * 100 * 2, PlayerPrefs.GetInt ("currency"));
		Assert.False (PlayerPrefsX.GetBool ("level3", true));
	}

	[Fact]
	public void Luggage_breaks_on_the_ground_and_the_level_fails_with_none_left () {
		GamePlay play = Started (2);
		Scenes.Click ("GamePlay", "Load_Luggage");
		Transform luggage = play.Luggage.transform;
		Collision ground = new Collision { gameObject = Find ("Ground") };
		GameObject piece = luggage.GetChild (0).gameObject;
		piece.SendMessage ("OnCollisionEnter", ground);
		// A broken piece shows its Broken child and hides its own renderer. A second later the
		// piece is removed, leaving two of the three.
		Assert.True (piece.transform.GetChild (0).gameObject.activeSelf);
		Assert.False (piece.GetComponent<MeshRenderer> ().enabled);
		Scenes.Run (1.1f);
		Assert.Equal (2, luggage.childCount);
		Assert.False (play.Level_Faild.activeSelf);
		luggage.GetChild (0).gameObject.SendMessage ("OnCollisionEnter", ground);
		luggage.GetChild (1).gameObject.SendMessage ("OnCollisionEnter", ground);
		Scenes.Run (1.1f);
		Assert.True (play.Level_Faild.activeSelf);
		Assert.True (play.gamestop);
	}

	[Fact]
	public void The_crane_cycles_through_the_group_points_while_IsMove () {
		Started (1);
		Crain_Anim crane = Find ("Crane").GetComponent<Crain_Anim> ();
		// The builder set target_Number to 1; by now it has moved on to 2.
		Assert.Equal (2, crane.target_Number);
		Scenes.Run (3.05f);
		// After 3.05 s the crane is at x 1, the x of GroupPoint1. 31 s more bring it to
		// GroupPoint11 at x 11, with the target back at 1.
		Assert.Equal (1, crane.transform.position.x, 3);
		Scenes.Run (31);
		Assert.Equal (1, crane.target_Number);
		Assert.Equal (11, crane.transform.position.x, 3);
		crane.IsMove = false;
		// With IsMove false, 6.5 s pass and the target stays at 1.
		Scenes.Run (6.5f);
		Assert.Equal (1, crane.target_Number);
	}

	[Fact]
	public void Play_Animation_walks_idles_and_sets_the_joystick_speed () {
		Started (2);
		Scenes.Click ("Play_Animation", "Walk");
		Assert.Equal ("Walk", Find ("Man").GetComponent<Animator> ().trigger);
		Scenes.Click ("Play_Animation", "Idle");
		Assert.Equal ("Idle", Find ("Man").GetComponent<Animator> ().trigger);
		Scenes.Click ("Play_Animation", "Slow");
		Assert.Equal (1, Find ("New Joystick").GetComponent<ETCJoystick> ().axisY.speed);
		Scenes.Click ("Play_Animation", "Fast");
		Assert.Equal (5, Find ("New Joystick").GetComponent<ETCJoystick> ().axisY.speed);
	}

	[Fact]
	public void The_horn_plays_on_its_button () {
		Started (1);
		// The horn's AudioSource has playOnAwake off, so only the button starts it.
		Assert.False (Playing ("Car_Horn"));
		Scenes.Click ("GamePlay", "Play_Car_Horn");
		Assert.True (Playing ("Car_Horn"));
	}
}
