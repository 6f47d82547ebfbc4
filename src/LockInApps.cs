/*
 * Marks ten level flags true in PlayerPrefsX once, guarded by a stored flag checked when the
 * component starts.
 */
using UnityEngine;

public class LockInApps : MonoBehaviour {



	// Use this for initialization
	void Start () {


		if (!PlayerPrefsX.GetBool ("isFirstTime")) {
			PlayerPrefsX.SetBool("level1",true);
			PlayerPrefsX.SetBool("level2",true);
			PlayerPrefsX.SetBool("level3",true);
			PlayerPrefsX.SetBool("level4",true);
			PlayerPrefsX.SetBool("level5",true);
			PlayerPrefsX.SetBool("level6",true);
			PlayerPrefsX.SetBool("level7",true);
			PlayerPrefsX.SetBool("level8",true);
			PlayerPrefsX.SetBool("level9",true);
			PlayerPrefsX.SetBool("level10",true);
			// Setting isFirstTime last makes the guard skip this block on later starts.
			PlayerPrefsX.SetBool("isFirstTime",true);
		}

	}

}
