using UnityEngine;

public class Luggage : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Fails the level once every child has been destroyed, and keeps reapplying the failure
		// each frame after that.
		if (gameObject.transform.childCount == 0) {
			GameObject.Find("GamePlay").GetComponent<GamePlay>().Level_Faild.SetActive(true);
			GameObject.Find("GamePlay").GetComponent<GamePlay>().gamestop = true;
		}
	}
}
