/*
 * Level menu: it unlocks level buttons from saved flags, slides the level panel in and loads the
 * chosen level scene. A levelN key counts as locked unless it is stored as false, which GamePlay
 * writes on completing level N−1.
 */
using UnityEngine;
using System.Collections;
using ChartboostSDK;
using UnityEngine.Advertisements;

public class Level_Selection : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (!PlayerPrefsX.GetBool("sound", true)) {
			gameObject.GetComponent<AudioSource>().Stop();
		}
		StartCoroutine (Set_Scene ());
	}
	
	IEnumerator Set_Scene () {

		// A zero wait still defers the work by one frame, after Start.
		yield return new WaitForSeconds (0);

		// Level 1 is never checked, so its button keeps whatever state the scene gives it.
		if(!PlayerPrefsX.GetBool("level2",true)) {
			lockCheck(2);
		}
		if(!PlayerPrefsX.GetBool("level3",true)) {
			lockCheck(3);
		}
		if(!PlayerPrefsX.GetBool("level4",true)) {
			lockCheck(4);
		}
		if(!PlayerPrefsX.GetBool("level5",true)) {
			lockCheck(5);
		}
		if(!PlayerPrefsX.GetBool("level6",true)) {
			lockCheck(6);
		}
		if(!PlayerPrefsX.GetBool("level7",true)) {
			lockCheck(7);
		}
		if(!PlayerPrefsX.GetBool("level8",true)) {
			lockCheck(8);
		}
		if(!PlayerPrefsX.GetBool("level9",true)) {
			lockCheck(9);
		}
		if(!PlayerPrefsX.GetBool("level10",true)) {
			lockCheck(10);
		}
		yield return new WaitForSeconds (0.3f);
		// Slides Container to x = 0 over 2 s with an overshoot ease, after the unlocks are done.
		iTween.MoveTo(GameObject.Find("Container"),iTween.Hash("x",0,"time",2,"easeType",iTween.EaseType.easeOutBack));
	}

	void lockCheck(int i){
		GameObject lockObject = GameObject.Find ("Lock"+i);
		// The clickable collider sits two levels above the lock icon; enabling it makes the level
		// selectable.
		lockObject.transform.parent.parent.GetComponent<BoxCollider> ().enabled = true;
		lockObject.SetActive (false);
	}

	public void Select_Level(tk2dUIItem item){
		// The level number comes from the clicked item's tag, so each button's tag must be a plain
		// integer or int.Parse throws.
		GameManager.Instance.selected_Level = int.Parse (item.tag);
		GameObject.Find ("Loading").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("Loading").GetComponent<BoxCollider> ().enabled = true;
		// Scene names must be Level1 to Level10 to match.
		Application.LoadLevel ("Level" + GameManager.Instance.selected_Level);
	}

	void Goto_Player_Selection(){
		// Ad priority here is AdMob, then Unity Ads, then Chartboost.
		if (GameObject.FindGameObjectWithTag ("Admob").GetComponent<AdmobAds> ().IsInterstitialAvailable ()) {
			GameObject.FindGameObjectWithTag ("Admob").GetComponent<AdmobAds> ().ShowInterstitial ();
		}else if (Advertisement.IsReady ()) {
			StartCoroutine (ShowAd ());
		}else{
			Chartboost.showInterstitial (CBLocation.Default);
		}
		Application.LoadLevel ("Character_Selection");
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
