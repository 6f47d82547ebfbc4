/*
 * Runs the vehicle selection screen. Next and Back move an index that Update wraps into range.
 * Update then shows only that vehicle and its info panel and its price, and switches between the
 * buy and select buttons. A vehicle counts as owned when its price is zero or the PlayerPrefs key
 * "Unlocked" plus its index holds that index. Unlock spends stored currency, and Select saves the
 * index to GameManager and loads level selection after trying an interstitial ad.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using ChartboostSDK;
using UnityEngine.Advertisements;

public class Character_Selection : MonoBehaviour {

    public Transform[] Characters, Info;

    /// <summary>
    /// Index of the vehicle on show; Next and Back can push it one step out of range, and Update
    /// pulls it back before using it.
    /// </summary>
    int i;

    public int[] prices;

    public GameObject unlockbtn, lockBtn;

    int currCarPrice;

    public Text price, price2;

    public Text TotalEarning;

    public GameObject selectbtn;

    public GameObject cashDialog, loadingScreenBG;

    public GameObject Light, Base;

    public float speed = 2.5f;

	// Use this for initialization
	void Start () {

		if (!PlayerPrefsX.GetBool ("sound", true)) {

			GetComponent<AudioSource> ().Stop ();

		}

        Time.timeScale = 1;
		cashDialog.SetActive (false);

        StartCoroutine(Change_Colour());
    }
	
	// Update is called once per frame
	void Update () {

        TotalEarning.text = PlayerPrefs.GetInt("currency").ToString();
		// With four vehicles, Back from 0 gives -1, which becomes 3, and Next from 3 gives 4,
		// which becomes 0.
		if (i < 0) {

			i = Characters.Length - 1;   
		}
		if (i == Characters.Length) {

			i = 0;   
		}
		// PlayerPrefs.GetInt returns 0 for a missing key, so for index 0 the stored value always
		// equals the index and the first vehicle counts as owned.
		if (currCarPrice == 0 || PlayerPrefs.GetInt ("Unlocked" + i) == i) {

			price.text = " ";
			price2.text = " ";

		} else {

			price2.text = "Price";
			price.text = "$ " + currCarPrice.ToString ();
		}

		currCarPrice = prices[i];
		
		if (currCarPrice == 0 || PlayerPrefs.GetInt ("Unlocked" + i) == i) {

			unlockbtn.SetActive (false);
			lockBtn.SetActive (false);
			selectbtn.SetActive (true);
		} else {
			
			lockBtn.SetActive (true);
            unlockbtn.SetActive(true);
            selectbtn.SetActive(false);
		}
		ActiveCars (i);
       
        

    }


	public void Next()
	{
		i +=1;

	}

	public void Back()
	{

		i-=1;
	}


	public void Unlock()
	{
		
		// A balance that covers the price buys the vehicle; a smaller one opens the cash dialog.
		if (PlayerPrefs.GetInt ("currency") >= currCarPrice) {
			
			
			// Spends the price and records ownership by storing the index under the "Unlocked" key
			// for that index.
			PlayerPrefs.SetInt ("currency", PlayerPrefs.GetInt ("currency") - currCarPrice);

			PlayerPrefs.SetInt ("Unlocked" + i, i);
            // Every purchase sets the stored unlockedLevels value back to 0.
            PlayerPrefs.SetInt("unlockedLevels", 0);


        }
		else {

			cashDialog.SetActive (true);
		}

	}
    public void Ok()
    {

        cashDialog.SetActive(false);
    }
    public void Select()
	{

        // Tries a Chartboost interstitial first, then a Unity ad, then the Admob object; the scene
        // load below runs whichever is chosen.
        if (Chartboost.hasInterstitial (CBLocation.Default))
        {

            Chartboost.showInterstitial(CBLocation.Default);
        }
        else if (Advertisement.IsReady())
        {

            StartCoroutine(ShowAd());

        } else {
           

            GameObject.FindGameObjectWithTag("Admob").GetComponent<AdmobAds>().ShowInterstitial();

        }

        GameManager.Instance.selected_Car = i;
        loadingScreenBG.SetActive(true);
        Application.LoadLevel ("Level_Selection");
	}

    public void PreviousLevel()
    {

        loadingScreenBG.SetActive(true);

        // Going back uses a different order: Unity ad first, then Admob if it has one ready, then
        // Chartboost.
        if (Advertisement.IsReady() )
        {

            StartCoroutine(ShowAd());

        } else if (GameObject.FindGameObjectWithTag("Admob").GetComponent<AdmobAds>().IsInterstitialAvailable()) {
   

            GameObject.FindGameObjectWithTag("Admob").GetComponent<AdmobAds>().ShowInterstitial();

        } else {

            Chartboost.showInterstitial(CBLocation.Default);

        }

        Application.LoadLevel("MainMenu");
    }

    /// <summary>
    /// Shows entry j in both Characters and Info and hides every other entry, so Info needs at
    /// least as many entries as Characters.
    /// </summary>
    void ActiveCars(int j)
	{

		for (int a = 0; a < Characters.Length; a++) {


			if (a == j) {

				Characters [a].gameObject.SetActive (true);
				Info [a].gameObject.SetActive (true);
			} else {
				
				Characters [a].gameObject.SetActive (false);
				Info [a].gameObject.SetActive (false);
			}

		}

	}

    IEnumerator Change_Colour()
    {

        yield return new WaitForSeconds(1.0f);

        // Random.Range with int bounds returns 0 to 255, so dividing by 255 gives each color
        // channel a value from 0 to 1.
        Light.GetComponent<Light>().color = new Color(Random.Range(0, 256) / 255f, Random.Range(0, 256) / 255f, Random.Range(0, 256) / 255f);
        Base.GetComponent<MeshRenderer>().material.color = new Color(Random.Range(0, 256) / 255f, Random.Range(0, 256) / 255f, Random.Range(0, 256) / 255f);
        // Restarting itself makes the recoloring repeat about once a second.
        StartCoroutine(Change_Colour());

    }

    IEnumerator ShowAd()
    {


        // Polls once per frame until the ad is ready, then shows it.
        while (!Advertisement.IsReady() )
        {
            yield return null;
        }

        Advertisement.Show();

    }



}
