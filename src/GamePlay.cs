/*
 * Runs one level scene: it builds the scene for the chosen car and level, keeps a countdown,
 * pauses through the shared gamestop flag and awards currency and unlocks the next level. Start
 * pauses the game at once, and only GameStart or ReSume sets gamestop false; Update turns that
 * flag into Time.timeScale every frame. In level 2 the player begins on foot, and Enter_Into_Truck
 * swaps to the driving view. Parking_Bar_On and Parking_Bar_Off start and cancel Fill_Effect,
 * which finishes the level. Restart and Exit show an interstitial first, rotating providers
 * through the static Counter.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using ChartboostSDK;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class GamePlay : MonoBehaviour {

	//Player_Controls
	public GameObject Gas;
	public GameObject Brake;
	public GameObject Right;
	public GameObject Left;
	public GameObject Car_Function_BG;
	public GameObject Car_Control_Bg;
	public GameObject Btn_Steering;
	public GameObject Player_Controls;

	/// <summary>
	/// Scene roots found by name in Start; each is expected to hold one child per selectable car,
	/// in car-index order.
	/// </summary>
	private GameObject Cars;
	private GameObject Dummy_Cars;

	public GameObject Pause_panal;
	public GameObject Level_Faild;
	public GameObject Level_Complection;

	public GameObject Red_Bar;
	public GameObject Water;

	private GameObject RCCMainCamera;

	public int level_time = 100;

	public GameObject Luggage;

	private GameObject Car_Tobe_Used;
	private GameObject Dummy_Car_Tobe_Used;
	private GameObject Player;

	public GameObject Btn_Car;
	public GameObject Btn_Luggage;

	/// <summary>
	/// Edited in the inspector only; the code shown never reads Total_Car_Park or Car_park.
	/// </summary>
	public int Total_Car_Park;
	public int Car_park;

	public GameObject Environment;

	/// <summary>
	/// Static, so it keeps its value across scene loads; it cycles 0, 1, 2, 0 and picks which ad
	/// network is tried first.
	/// </summary>
	public static int Counter = 0;
	
	/// <summary>
	/// Read by Update each frame: true freezes time at timeScale 0, which also freezes the
	/// WaitForSeconds countdown.
	/// </summary>
	public bool gamestop = false;

	private bool Show_Controll;
	private bool Show_Function;
	/// <summary>
	/// Awake runs before any Start, so the Environment clone already exists when Start looks up
	/// objects by name.
	/// </summary>
	void Awake(){
		Instantiate (Environment);
	}
	// Use this for initialization
	void Start () {
		if (!PlayerPrefsX.GetBool("sound", true)) {
			gameObject.GetComponent<AudioSource>().Stop();
		}
		// The first tick waits a scaled second, and Start sets gamestop true below, so the clock
		// does not move until the game is unpaused.
		StartCoroutine (Time_Counter ());
		RCCMainCamera = GameObject.Find ("RCCMainCamera");
		Cars = GameObject.Find ("Cars");
		Dummy_Cars = GameObject.Find ("Dummy_Cars");
		Player = GameObject.Find ("Man");

		Btn_Car = GameObject.Find ("Btn_Car");
		Btn_Luggage = GameObject.Find ("Btn_Luggage");
		// Both action buttons start hidden; Get_Car's trigger handlers show them when the player
		// reaches the luggage or the truck.
		Btn_Car.SetActive (false);
		Btn_Luggage.SetActive (false);

		SetScene ();

		gamestop = true;
	}

	private void SetScene(){

		// selected_Car must be 0 to 3; any other value leaves Car_Tobe_Used null and the SetActive
		// call below throws.
		switch (GameManager.Instance.selected_Car) {
		case 0:
			{
				Car_Tobe_Used = Cars.transform.GetChild (0).gameObject;
				Dummy_Car_Tobe_Used = Dummy_Cars.transform.GetChild(0).gameObject;
				break;
			}
		case 1:
			{
				Car_Tobe_Used = Cars.transform.GetChild (1).gameObject;
				Dummy_Car_Tobe_Used = Dummy_Cars.transform.GetChild(1).gameObject;
				break;
			}
		case 2:
			{
				Car_Tobe_Used = Cars.transform.GetChild (2).gameObject;
				Dummy_Car_Tobe_Used = Dummy_Cars.transform.GetChild(2).gameObject;
				break;
			}
		case 3:
			{
				Car_Tobe_Used = Cars.transform.GetChild (3).gameObject;
				Dummy_Car_Tobe_Used = Dummy_Cars.transform.GetChild(3).gameObject;
				break;
			}
		}
		Car_Tobe_Used.SetActive (true);
		// Point the follow camera and the GameManager at the real car before any level-specific
		// override hides it.
		RCCMainCamera.GetComponent<RCCCarCamera> ().playerCar = Car_Tobe_Used.transform;
		GameManager.Instance.car = Car_Tobe_Used;

		switch (GameManager.Instance.selected_Level) {
		// Level 2 starts on foot: the car camera and all driving UI are hidden, the walking
		// controls are shown, and the dummy car stands in for the real one until Enter_Into_Truck
		// reverses this.
		case 2:
			{
				RCCMainCamera.SetActive (false);
				Gas.SetActive (false);
				Brake.SetActive (false);
				Left.SetActive (false);
				Right.SetActive (false);
				Btn_Steering.SetActive (false);
				Car_Function_BG.SetActive (false);
				Car_Control_Bg.SetActive (false);
				Player_Controls.SetActive (true);
				Car_Tobe_Used.SetActive (false);
				Dummy_Car_Tobe_Used.SetActive (true);
				break;
			}
		}
	}
	// Update is called once per frame
	void Update () {

		if (gamestop) {
			Time.timeScale = 0;
		} else {
			Time.timeScale = 1;
		}
		// Rewritten every frame, so currency earned in Fill_Effect or UnLoad_Luggage appears at
		// once; it shows 0 if no currency key has been saved yet.
		GameObject.Find ("Txt_Currency").GetComponent<Text> ().text = PlayerPrefs.GetInt ("currency") + string.Empty;
	}
	
	// Handle Pause Options
	public void ReSume(){
		Pause_panal.SetActive (false);
		gamestop = false;
		print("Resume");
	}

	public void ReStart(){

		// Each call shows one interstitial and advances Counter: 0 tries Unity Ads, then AdMob,
		// then Chartboost; 1 tries AdMob first; 2 tries Chartboost first and resets to 0.
		if(Counter == 0){
			if (Advertisement.IsReady ()) {
				StartCoroutine (ShowAd ());
			}else if (GameObject.FindGameObjectWithTag ("Admob").GetComponent<AdmobAds> ().IsInterstitialAvailable ()) {
				GameObject.FindGameObjectWithTag ("Admob").GetComponent<AdmobAds> ().ShowInterstitial ();
			}else{
				Chartboost.showInterstitial (CBLocation.Default);
			}
			Counter++;
		}else if(Counter == 1){
			if (GameObject.FindGameObjectWithTag ("Admob").GetComponent<AdmobAds> ().IsInterstitialAvailable ()) {
				GameObject.FindGameObjectWithTag ("Admob").GetComponent<AdmobAds> ().ShowInterstitial ();
			}else if (Advertisement.IsReady ()) {
				StartCoroutine (ShowAd ());
			}else{
				Chartboost.showInterstitial (CBLocation.Default);
			}
			Counter++;
		}else if(Counter == 2){
			if (Chartboost.hasInterstitial (CBLocation.Default)) {
				Chartboost.showInterstitial (CBLocation.Default);
			} else if (Advertisement.IsReady ()) {
				StartCoroutine (ShowAd ());
			} else {
				GameObject.FindGameObjectWithTag ("Admob").GetComponent<AdmobAds> ().ShowInterstitial ();
			}

			Counter = 0;
		}
		// Clear the pause before leaving, or the next scene would keep timeScale 0 until something
		// else resets it.
		gamestop = false;

		Application.LoadLevel("Level_Selection");
	}

	public void Exit(){

		// Same three-step provider rotation as ReStart, sharing the same static Counter, so the
		// two methods advance one shared sequence.
		if(Counter == 0){
			if (Advertisement.IsReady ()) {
				StartCoroutine (ShowAd ());
			}else if (GameObject.FindGameObjectWithTag ("Admob").GetComponent<AdmobAds> ().IsInterstitialAvailable ()) {
				GameObject.FindGameObjectWithTag ("Admob").GetComponent<AdmobAds> ().ShowInterstitial ();
			}else{
				Chartboost.showInterstitial (CBLocation.Default);
			}
			Counter++;
		}else if(Counter == 1){
			if (GameObject.FindGameObjectWithTag ("Admob").GetComponent<AdmobAds> ().IsInterstitialAvailable ()) {
				GameObject.FindGameObjectWithTag ("Admob").GetComponent<AdmobAds> ().ShowInterstitial ();
			}else if (Advertisement.IsReady ()) {
				StartCoroutine (ShowAd ());
			}else{
				Chartboost.showInterstitial (CBLocation.Default);
			}
			Counter++;
		}else if(Counter == 2){
			if (Chartboost.hasInterstitial (CBLocation.Default)) {
				Chartboost.showInterstitial (CBLocation.Default);
			} else if (Advertisement.IsReady ()) {
				StartCoroutine (ShowAd ());
			} else {
				GameObject.FindGameObjectWithTag ("Admob").GetComponent<AdmobAds> ().ShowInterstitial ();
			}

			Counter = 0;
		}
		
		gamestop = false;
		Application.LoadLevel("MainMenu");
		print("Exit");
	}
	
	public void Show_Pause_panal(){
		Pause_panal.SetActive (true);
		gamestop = true;
	}
	
	//UI
	public IEnumerator Time_Counter () {
		GameObject.Find ("Txt_Time").GetComponent<Text> ().text = string.Empty + level_time;
		yield return new WaitForSeconds (1);
		level_time = level_time - 1;
		if (level_time > 0) {
			StartCoroutine (Time_Counter ());
		} else {
			Level_Faild.SetActive (true);
			gamestop = true;
		}
	}

	public void Parking_Bar_On () {
		// StopAllCoroutines also kills the countdown and any pending ShowAd, so the countdown is
		// restarted right away; the current partial second is lost.
		StopAllCoroutines();
		StartCoroutine (Time_Counter ());
		Red_Bar.SetActive(true);
		StartCoroutine (Fill_Effect());
	}

	public void Parking_Bar_Off () {
		StopAllCoroutines();
		StartCoroutine (Time_Counter ());
		Red_Bar.SetActive(false);
	}

	/// <summary>
	/// Ten steps of 0.1 s raise the fill from 0.1 to 1.0, about one second in all; Parking_Bar_Off
	/// stops it early by stopping all coroutines.
	/// </summary>
	IEnumerator Fill_Effect() {
		float amount = 0.1f;
		
		for (int i = 0; i < 10; i++) {
			Red_Bar.GetComponent<Image>().fillAmount = amount;
			yield return new WaitForSeconds(0.1f);
			amount = amount + 0.1f;
		}
		
		Red_Bar.GetComponent<Image>().fillAmount = 1f;
		Red_Bar.SetActive (false);
		// Reset the fill so a later parking attempt starts from empty.
		Red_Bar.GetComponent<Image>().fillAmount = 0;
		int currency = PlayerPrefs.GetInt ("currency");
		if(GameManager.Instance.selected_Level != 10){
			Level_Complection.SetActive (true);

			// A false value unlocks: Level_Selection treats a stored false for levelN as unlocked
			// and removes its lock.
			PlayerPrefsX.SetBool("level"+(GameManager.Instance.selected_Level+1),false);

			gamestop = true;
			// Reward is level × 100 × (car index + 1); for example level 3 with car 1 gives 3 ×
			// 100 × 2 = 600.
			currency = currency + (GameManager.Instance.selected_Level * 100 * (GameManager.Instance.selected_Car+1));
			PlayerPrefs.SetInt("currency",currency);
		}

		// Level 10 gives no reward on parking: the car is frozen as kinematic, the parking point
		// is removed and control passes to the walking controls.
		if (GameManager.Instance.selected_Level == 10) {

			RCCMainCamera.SetActive (false);
			Gas.SetActive (false);
			Brake.SetActive (false);
			Left.SetActive (false);
			Right.SetActive (false);
			Btn_Steering.SetActive (false);
			Car_Function_BG.SetActive (false);
			Car_Control_Bg.SetActive (false);
			Player_Controls.SetActive (true);
			GameObject.Find("Parking_Point").SetActive(false);
			Car_Tobe_Used.GetComponent<Rigidbody>().isKinematic = true;
		}
	}

	public void Game_Controll(){
		// Show_Controll starts false, so the first press plays the Off animation and sets the
		// arrow sprite to Open; each press flips the state.
		if (Show_Controll) {
			print ("Open");
			GameObject.Find("Car_Control_Arrow").GetComponent<Image>().sprite = Resources.Load<Sprite>("Close");
			Show_Controll = false;
			Car_Control_Bg.GetComponent<Animation>().Play("Car_Control_Bg_On");
		}else{
			print ("Close");
			GameObject.Find("Car_Control_Arrow").GetComponent<Image>().sprite = Resources.Load<Sprite>("Open");
			Show_Controll = true;
			Car_Control_Bg.GetComponent<Animation>().Play("Car_Control_Bg_Off");
		}
	}
	
	//Car_Function_On
	public void Game_Function(){
		// Same toggle as Game_Controll, but the arrow sprite names are the other way round.
		if (Show_Function) {
			print ("Open");
			GameObject.Find("Car_Function_Arrow").GetComponent<Image>().sprite = Resources.Load<Sprite>("Open");
			Show_Function = false;
			Car_Function_BG.GetComponent<Animation>().Play("Car_Function_Bg_On");
		}else{
			print ("Close");
			GameObject.Find("Car_Function_Arrow").GetComponent<Image>().sprite = Resources.Load<Sprite>("Close");
			Show_Function = true;
			Car_Function_BG.GetComponent<Animation>().Play("Car_Function_Bg_Off");
			
		}
	}

	/// <summary>
	/// Unpauses the start-of-level pause set in Start and hides the objective panel.
	/// </summary>
	public void GameStart(){
		gamestop = false;
		GameObject.Find ("Obj_Panel").SetActive (false);
	}

	public void Play_Car_Horn(){
		GameObject.Find ("Car_Horn").GetComponent<AudioSource> ().Play ();
	}

	IEnumerator ShowAd()
	{
		// Polls once per frame until Unity Ads is ready, then shows the default ad.
		while (!Advertisement.IsReady())
		{
			yield return null;
		}
		
		Advertisement.Show();
	}
	//player function
	public void Load_Luggage(){
		Luggage.SetActive(true);
		Btn_Luggage.SetActive(false);
		GameObject.Find ("Dummy_Luggage").SetActive (false);
	}

	/// <summary>
	/// Reverse of the level 2 setup in SetScene: the walking player and the dummy car are hidden,
	/// and the real car, its camera and the driving UI return.
	/// </summary>
	public void Enter_Into_Truck(){
			Btn_Car.SetActive (false);
			RCCMainCamera.SetActive (true);
			Gas.SetActive (true);
			Brake.SetActive (true);
			Left.SetActive (true);
			Right.SetActive (true);
			Car_Function_BG.SetActive (true);
			Car_Control_Bg.SetActive (true);
			Player_Controls.SetActive (false);
			Player.SetActive (false);
			Dummy_Car_Tobe_Used.SetActive(false);
			Car_Tobe_Used.SetActive (true);
	}

	IEnumerator Engine_Start(){
		yield return new WaitForSeconds (2);
	}

	public void UnLoad_Luggage(){
		Luggage.SetActive(false);
		Btn_Luggage.SetActive(false);
		Level_Complection.SetActive (true);

		// Same unlock, pause and reward as the non-level-10 path of Fill_Effect, with the reward
		// worked out the same way.
		PlayerPrefsX.SetBool("level"+(GameManager.Instance.selected_Level+1),false);

		gamestop = true;
		int currency = PlayerPrefs.GetInt ("currency");
		currency = currency + (GameManager.Instance.selected_Level * 100 * (GameManager.Instance.selected_Car+1));
		PlayerPrefs.SetInt("currency",currency);
	}
}
