/*
 * Main menu: it sets up background music and the sound button from the saved sound setting,
 * handles the menu buttons and shows an ad before Play leaves for character selection. The sound
 * setting defaults to on, and the other scenes read the same key to stop their own music.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using ChartboostSDK;
using UnityEngine.Advertisements;

public class MainMenu : MonoBehaviour {

	public string more_Fun;
	public string rate_Us;

	public GameObject Environment;

	void Awake(){
		Instantiate (Environment);
	}
	// Use this for initialization
	void Start () {
		if (PlayerPrefsX.GetBool("sound", true)) {
			gameObject.GetComponent<AudioSource>().Play();
			// Sprite names on and off are loaded from a Resources folder.
			GameObject.Find("Btn_Sound").GetComponent<Image>().sprite = Resources.Load<Sprite>("on");
		}else{
			gameObject.GetComponent<AudioSource>().Stop();
			GameObject.Find("Btn_Sound").GetComponent<Image>().sprite = Resources.Load<Sprite>("off");
		}
	}
	
	void Exit () {
		Application.Quit ();
	}

	void Play () {
		// One interstitial per Play press: AdMob if loaded, else Unity Ads, else Chartboost; the
		// scene load follows straight after.
		if (GameObject.FindGameObjectWithTag ("Admob").GetComponent<AdmobAds> ().IsInterstitialAvailable ()) {
			GameObject.FindGameObjectWithTag ("Admob").GetComponent<AdmobAds> ().ShowInterstitial ();
		}else if (Advertisement.IsReady ()) {
			StartCoroutine (ShowAd ());
		}else{
			Chartboost.showInterstitial (CBLocation.Default);
		}
		Application.LoadLevel ("Character_Selection");
	}

	/// <summary>
	/// Both links are inspector-set strings.
	/// </summary>
	void More_Fun () {
		Application.OpenURL (more_Fun);
	}

	void Rate_Us () {
		Application.OpenURL (rate_Us);
	}

	public void Sound_On_Off () {
		// Flips music, button sprite and the saved flag together so they stay in step.
		if (PlayerPrefsX.GetBool("sound",true)) {
			gameObject.GetComponent<AudioSource>().Stop();
			GameObject.Find("Btn_Sound").GetComponent<Image>().sprite = Resources.Load<Sprite>("off");
			PlayerPrefsX.SetBool("sound", false);
		} else {
			gameObject.GetComponent<AudioSource>().Play();
			GameObject.Find("Btn_Sound").GetComponent<Image>().sprite = Resources.Load<Sprite>("on");
			PlayerPrefsX.SetBool("sound", true);
		}
	}

	IEnumerator ShowAd()
	{
		while (!Advertisement.IsReady())
		{
			yield return null;
		}
		
		Advertisement.Show();
	}
}
