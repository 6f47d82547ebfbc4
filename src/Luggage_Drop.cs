using UnityEngine;
using System.Collections;

public class Luggage_Drop : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	/// <summary>
	/// Needs at least one child, which is shown when the piece hits the ground.
	/// </summary>
	void OnCollisionEnter(Collision obj){
		if (obj.gameObject.tag.Equals ("Ground")) {
			gameObject.transform.GetChild(0).gameObject.SetActive(true);
			StartCoroutine (Destroy_Obj ());
		}
	}

	/// <summary>
	/// The mesh hides at once, and the object is destroyed a second later, which lowers its
	/// parent's child count.
	/// </summary>
	IEnumerator Destroy_Obj(){
		gameObject.GetComponent<MeshRenderer> ().enabled = false;
		yield return new WaitForSeconds (1);
		Destroy (gameObject);
	}
}
