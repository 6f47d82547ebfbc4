/*
 * Moves this object from one GroupPoint object to the next with iTween, taking three seconds per
 * leg at constant speed, starting in Start and again from Play_Ani.
 */
using UnityEngine;
using System.Collections;

public class Crain_Anim : MonoBehaviour {

    public int target_Number;
    public bool IsMove;

	// Use this for initialization
	void Start () {
      

        StartCoroutine(move());


    }

    public void Play_Ani()
    {

        StartCoroutine(move());


    }

    IEnumerator move()
    {

        iTween.MoveTo(gameObject, iTween.Hash("position", GameObject.Find("GroupPoint" + target_Number).transform.position, "time", 3, "EaseType", iTween.EaseType.linear));

        target_Number++;


        // After GroupPoint11 the target goes back to 1, so the path cycles through points 1 to 11.
        if (target_Number == 12)
        { 
           


            target_Number = 1;

        }

        // Waits slightly longer than the three-second move so each leg finishes before the next
        // starts; clearing IsMove stops the loop after the current leg.
        yield return new WaitForSeconds(3.1f);

		if (IsMove) {
			
			StartCoroutine (move ());

		}
    }

}
