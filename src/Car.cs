/*
 * Applies the level's rules to the player vehicle. Each frame it copies the control scheme stored
 * in GameManager onto the RCCCarControllerV2 steering flags and shows health on the Health_Bar
 * image. Trigger contacts, sorted by tag, open gates, record a Truck_Cars object, fail the level
 * on water or Enemy, and call Parking_Bar_On on the GamePlay object at parking and ending points.
 * Collisions with anything not tagged Luggage cost health and briefly show a damage image.
 */
using UnityEngine;
using System.Collections;

public class Car : MonoBehaviour {


    GameObject gameplay;

    /// <summary>
    /// Cleared after the first Parking_Point contact so that OnTriggerStay, which fires every
    /// physics step while overlapping, calls Parking_Bar_On only once.
    /// </summary>
    bool collide = true;

    /// <summary>
    /// Starts full at 1, the same 0 to 1 range as the bar's fillAmount; each non-Luggage hit
    /// subtracts 0.1.
    /// </summary>
    float health = 1;

	// Use this for initialization
	void Start () {

		// Looked up once by name; the trigger and collision handlers below rely on this object
		// having been found.
		gameplay = GameObject.Find ("GamePlay");



    }
	
	// Update is called once per frame
	void Update () {


        // 1 turns on accelerometer steering, 2 turns both steering modes off, and 3 turns on the
        // steering wheel; any other value leaves the flags as they were.
        switch (GameManager.Instance.selected_Controll)
        {

            case 1:
                gameObject.GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
                gameObject.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = true;

                break;

            case 2:
                gameObject.GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
                gameObject.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = false;

                break;

            case 3:
                gameObject.GetComponent<RCCCarControllerV2>().steeringWheelControl = true;
                gameObject.GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = false;

                break;

        }

        GameObject.Find ("Health_Bar").GetComponent<UnityEngine.UI.Image>().fillAmount = health;


	}


    void OnTriggerStay(Collider other)
    {

        // Only the first frame of overlap acts, because collide is cleared right after.
        if (other.gameObject.tag.Equals("Parking_Point") && collide == true)
        {

            gameplay.GetComponent<GamePlay>().Parking_Bar_On();
			collide = false;
        }

    }

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag.Equals("Water"))  //Faild
		{
            gameplay.GetComponent<GamePlay>().Level_Faild.SetActive(true);
            gameplay.GetComponent<GamePlay>().Water.SetActive (true);
            gameplay.GetComponent<GamePlay>().gamestop = true;

		}

        if (other.gameObject.tag.Equals("Ending_Point")) //Win
        {
            // Making the body kinematic stops physics from moving the vehicle any further once it
            // reaches the end.
            gameObject.GetComponent<Rigidbody>().isKinematic = true;

       

            gameplay.GetComponent<GamePlay>().Parking_Bar_On();

		}

        if (other.gameObject.tag.Equals("Truck_Cars"))
        {
            GameManager.Instance.Truck_Cars = other.gameObject;

        }

        if (other.gameObject.tag.Equals("Gate1_Open"))
		{
            // Disabling the trigger collider keeps the gate animation from being started again on
            // a later pass.
            other.gameObject.GetComponent<BoxCollider>().enabled = false;

            GameObject.Find("gate1").GetComponent<UnityEngine.Animation>().CrossFade("Gate1");



        }
        if (other.gameObject.tag.Equals("Gate2_Open"))
        {
            other.gameObject.GetComponent<BoxCollider>().enabled = false;

            GameObject.Find("gate2").GetComponent<UnityEngine.Animation>().CrossFade("Gate2");



        }
        if (other.gameObject.tag.Equals("Gate3_Open"))
        {
            other.gameObject.GetComponent<BoxCollider>().enabled = false;

            GameObject.Find("gate3").GetComponent<UnityEngine.Animation>().CrossFade("Gate3");

        }


		if (other.gameObject.tag.Equals("Enemy"))
        {

            GameObject.Find("GamePlay").GetComponent<GamePlay>().Level_Faild.SetActive(true);
            GameObject.Find("GamePlay").GetComponent<GamePlay>().gamestop = true;

        }
	}

	void OnCollisionEnter(Collision obj){


		print ("OnCollionEnter");
        if (!obj.gameObject.tag.Equals("Luggage")) {
		

			health = health - 0.1f;
			GameObject.Find ("Truck_Damage").GetComponent<UnityEngine.UI.Image> ().enabled = true;
			StartCoroutine (Truck_Damage_Off ());

        }

		// Checked after every collision, Luggage included, so the level fails on the hit that
		// takes health to zero or below.
		if (health <= 0) {

			gameplay.GetComponent<GamePlay> ().Level_Faild.SetActive (true);
			gameplay.GetComponent<GamePlay>().gamestop = true;

		}

	}

	/// <summary>
	/// Each hit starts its own one-second timer, so with hits close together the earliest timer
	/// hides the image.
	/// </summary>
	IEnumerator Truck_Damage_Off()
	{

		yield return new WaitForSeconds (1.0f);

		GameObject.Find ("Truck_Damage").GetComponent<UnityEngine.UI.Image> ().enabled = false;
	}

}
