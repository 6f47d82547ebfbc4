using UnityEngine;

public class Tank_button_Show : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter (Collider other){
		if (other.gameObject.name.Equals("Car_Body")) {
		}
	}

	void OnTriggerExit(Collider other) {
		if (other.gameObject.name.Equals ("Car_Body")) {
		}
	}
}
