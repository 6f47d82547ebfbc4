/*
 * Trigger handler on the walking character that shows or hides the GamePlay action buttons by the
 * tag of the collider it enters or leaves. Tags Dummy_Luggage and Level10_Truck drive Btn_Luggage,
 * and Truck drives Btn_Car.
 */
using UnityEngine;

public class Get_Car : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}


	void OnTriggerExit(Collider other) {
		if (other.gameObject.tag.Equals ("Dummy_Luggage")) {
			print ("Btn_Car_Enter Hide");
			GameObject.Find("GamePlay").GetComponent<GamePlay>().Btn_Luggage.SetActive(false);
		}

		if (other.gameObject.tag.Equals ("Truck")) {
			GameObject.Find("GamePlay").GetComponent<GamePlay>().Btn_Car.SetActive(false);
		}

		if (other.gameObject.tag.Equals ("Level10_Truck")) {
			print ("Level10_Truck Exit");
			GameObject.Find("GamePlay").GetComponent<GamePlay>().Btn_Luggage.SetActive(false);
		}
	}

	void OnTriggerEnter (Collider other){

		if (other.gameObject.tag.Equals ("Dummy_Luggage")) {
			GameObject.Find("GamePlay").GetComponent<GamePlay>().Btn_Luggage.SetActive(true);
		}

		if (other.gameObject.tag.Equals ("Truck")) {
			// The enter-truck button only appears once the luggage is loaded, that is after
			// Load_Luggage has activated Luggage.
			if(GameObject.Find("GamePlay").GetComponent<GamePlay>().Luggage.activeSelf){
				GameObject.Find("GamePlay").GetComponent<GamePlay>().Btn_Car.SetActive(true);
			}
		}

		if (other.gameObject.tag.Equals ("Level10_Truck")) {
			print ("Level10_Truck ");
			GameObject.Find("GamePlay").GetComponent<GamePlay>().Btn_Luggage.SetActive(true);
		}
	}
}
