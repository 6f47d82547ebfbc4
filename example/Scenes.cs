// The engine's part of the start: builds each scene that the game's scripts look up, with the
// names, tags, components and inspector fields that they use, and registers the builders under
// the scene names. No game logic of its own.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes {

	/// <summary>
	/// Each scene name that a script may load needs an entry here. Level1 to Level10 all share
	/// BuildLevel, which reads no level number itself.
	/// </summary>
	public static void Register () {
		SceneManager.builders["MainMenu"] = BuildMainMenu;
		SceneManager.builders["Character_Selection"] = BuildCharacter_Selection;
		SceneManager.builders["Level_Selection"] = BuildLevel_Selection;
		for (int n = 1; n <= 10; n++) SceneManager.builders["Level" + n] = BuildLevel;
	}

	/// <summary>Loads the scene at the end of a frame, as the engine does, then runs its first frame.</summary>
	public static void Load (string scene) {
		// LoadScene only marks the scene as pending. The first frame still runs the old scene and
		// builds the new one at its end. The second frame gives the new objects Awake, Start and a
		// first Update.
		SceneManager.LoadScene (scene);
		Engine.Frame (2);
	}

	/// <summary>Runs frames for that many unscaled seconds.</summary>
	public static void Run (float seconds) {
		// The frame count is seconds over Engine.step, rounded: 0.1 gives 2 frames and 1.1 gives
		// 22. Time.timeScale plays no part, so at scale 0 the frames still run but scaled time
		// stands still.
		Engine.Frame ((int)System.Math.Round (seconds / Engine.step));
	}

	/// <summary>A click: the handler's name, with its argument, sent to the named object.</summary>
	public static void Click (string name, string handler, object value = null) {
		// GameObject.Find returns only active objects, so the named object must exist and be
		// active or this throws. Each script on it that has the handler gets the call, and a
		// handler with no parameter ignores value.
		GameObject.Find (name).SendMessage (handler, value);
	}

	/// <summary>
	/// The object is parented before SetActive; an inactive parent hides its children from Find and
	/// from frames.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, string tag = "Untagged", bool active = true) {
		GameObject o = new GameObject (name) { tag = tag };
		if (parent != null) o.transform.parent = parent.transform;
		o.SetActive (active);
		return o;
	}

	static T Make<T> (string name, GameObject parent = null, string tag = "Untagged", bool active = true) where T : Component, new () {
		return Make (name, parent, tag, active).AddComponent<T> ();
	}

	/// <summary>A prefab: an object kept out of the scene, for Instantiate to copy.</summary>
	static GameObject Prefab (string name) {
		GameObject o = new GameObject (name);
		Object.Destroy (o);
		return o;
	}

	static void Admob () {
		Make<AdmobAds> ("Admob", tag: "Admob");
	}

	static void BuildMainMenu () {
		MainMenu menu = Make<MainMenu> ("MainMenu");
		menu.Environment = Prefab ("Environment");
		menu.more_Fun = "https://example.com/more-games";
		menu.rate_Us = "https://example.com/rate";
		menu.gameObject.AddComponent<AudioSource> ();
		menu.gameObject.AddComponent<LockInApps> ();
		Make<Image> ("Btn_Sound");
		Admob ();
	}

	static void BuildCharacter_Selection () {
		Character_Selection showroom = Make<Character_Selection> ("Character_Selection");
		showroom.gameObject.AddComponent<AudioSource> ();
		// Four vehicles: the Characters, Info and prices arrays line up by vehicle index 0 to 3.
		showroom.Characters = new Transform[4];
		showroom.Info = new Transform[4];
		for (int i = 0; i < 4; i++) {
			showroom.Characters[i] = Make ("Truck" + i).transform;
			showroom.Info[i] = Make ("Info" + i).transform;
		}
		showroom.prices = new[] { 0, 500, 1000, 2000 };
		showroom.unlockbtn = Make ("Btn_Unlock");
		showroom.lockBtn = Make ("Btn_Lock");
		showroom.selectbtn = Make ("Btn_Select");
		showroom.cashDialog = Make ("Cash_Dialog");
		showroom.loadingScreenBG = Make ("Loading", active: false);
		showroom.price = Make<Text> ("Txt_Price");
		showroom.price2 = Make<Text> ("Txt_Price_Label");
		showroom.TotalEarning = Make<Text> ("Txt_Total_Earning");
		showroom.Light = Make<Light> ("Light").gameObject;
		showroom.Base = Make<MeshRenderer> ("Base").gameObject;
		Admob ();
	}

	static void BuildLevel_Selection () {
		Make<Level_Selection> ("Level_Selection").gameObject.AddComponent<AudioSource> ();
		GameObject container = Make ("Container");
		container.transform.position = new Vector3 (20, 0, 0);
		for (int n = 1; n <= 10; n++) {
			// Each button's tag is its level number as text.
			GameObject button = Make ("Btn_Level" + n, container, n.ToString ());
			button.AddComponent<BoxCollider> ().enabled = n == 1;
			button.AddComponent<tk2dUIItem> ();
			// Levels 2 to 10 get a Lock object inside a Frame inside the button. The example
			// treats level 2 as unlocked once Lock2 can't be found and its collider is enabled.
			if (n > 1) Make ("Lock" + n, Make ("Frame" + n, button));
		}
		GameObject loading = Make ("Loading");
		loading.AddComponent<SpriteRenderer> ().enabled = false;
		loading.AddComponent<BoxCollider> ().enabled = false;
		Admob ();
	}

	static void BuildLevel () {
		GamePlay play = Make<GamePlay> ("GamePlay");
		play.gameObject.AddComponent<Controll_Selection> ();
		play.gameObject.AddComponent<AudioSource> ();
		play.Gas = Make ("Gas");
		play.Brake = Make ("Brake");
		play.Right = Make ("Right");
		play.Left = Make ("Left");
		play.Btn_Steering = Make ("Btn_Steering");
		play.Player_Controls = Make ("Player_Controls", active: false);
		play.Car_Function_BG = Make<Animation> ("Car_Function_BG").gameObject;
		play.Car_Control_Bg = Make<Animation> ("Car_Control_Bg").gameObject;
		play.Pause_panal = Make ("Pause_panal", active: false);
		play.Level_Faild = Make ("Level_Faild", active: false);
		play.Level_Complection = Make ("Level_Complection", active: false);
		play.Red_Bar = Make<Image> ("Red_Bar", active: false).gameObject;
		play.Water = Make ("Water_Panel", active: false);
		play.Environment = Prefab ("Environment");
		Make<RCCCarCamera> ("RCCMainCamera");
		GameObject cars = Make ("Cars"), dummies = Make ("Dummy_Cars");
		// Four trucks and four dummy trucks, all inactive, become children in vehicle order, so a
		// child's index matches selected_Car; the tests read them with GetChild.
		for (int i = 0; i < 4; i++) {
			GameObject car = Make ("Truck" + i, cars, active: false);
			car.AddComponent<Car> ();
			car.AddComponent<RCCCarControllerV2> ();
			car.AddComponent<Rigidbody> ();
			Make ("Dummy_Truck" + i, dummies, active: false);
		}
		GameObject man = Make<Get_Car> ("Man").gameObject;
		man.AddComponent<Animator> ();
		foreach (string name in new[] { "Btn_Car", "Btn_Luggage", "Obj_Panel" }) Make (name);
		foreach (string name in new[] { "Txt_Time", "Txt_Currency" }) Make<Text> (name);
		foreach (string name in new[] { "Health_Bar", "Truck_Damage", "Car_Control_Arrow", "Car_Function_Arrow" }) Make<Image> (name);
		GameObject.Find ("Truck_Damage").GetComponent<Image> ().enabled = false;
		// With playOnAwake off, the horn stays silent until Play is called; an AudioSource
		// otherwise starts playing on its object's first frame.
		Make<AudioSource> ("Car_Horn").playOnAwake = false;
		for (int n = 1; n <= 3; n++) {
			Make<Animation> ("gate" + n);
			Make<BoxCollider> ("Gate" + n + "_Trigger", tag: "Gate" + n + "_Open");
		}
		// Each of these objects is tagged with its own name, so it can be found by either.
		foreach (string tag in new[] { "Parking_Point", "Water", "Enemy", "Ending_Point", "Truck_Cars", "Truck", "Level10_Truck", "Ground", "Dummy_Luggage" }) Make<BoxCollider> (tag, tag: tag);
		play.Luggage = Make<Luggage> ("Luggage", active: false).gameObject;
		// Three pieces go under the inactive Luggage object, each tagged Luggage, with a renderer
		// and an inactive Broken child.
		for (int i = 1; i <= 3; i++) {
			GameObject piece = Make<Luggage_Drop> ("Luggage" + i, play.Luggage, "Luggage").gameObject;
			piece.AddComponent<MeshRenderer> ();
			Make ("Broken" + i, piece, active: false);
		}
		Make<ETCJoystick> ("New Joystick");
		Make<Play_Animation> ("Play_Animation").Player = man;
		Crain_Anim crane = Make<Crain_Anim> ("Crane");
		crane.target_Number = 1;
		crane.IsMove = true;
		// Eleven points sit at x = 1 to 11, all at height 10; a test checks the crane's position
		// against these x values.
		for (int n = 1; n <= 11; n++) Make ("GroupPoint" + n).transform.position = new Vector3 (n, 10, 0);
		Admob ();
	}
}
