/*
 * Button hooks that fire Walk or Idle triggers on the player's Animator and set the joystick's
 * vertical axis speed.
 */
using UnityEngine;

public class Play_Animation : MonoBehaviour {

	public GameObject Player;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Walk(){
		Player.GetComponent<Animator> ().SetTrigger ("Walk");
	}

	public void Idle(){
		Player.GetComponent<Animator> ().SetTrigger ("Idle");
	}

	public void Slow(){
		// Slow gives a Y axis speed of 1 and Fast gives 5, on the object named New Joystick.
		GameObject.Find ("New Joystick").GetComponent<ETCJoystick> ().axisY.speed = 1;
	}
	
	public void Fast(){
		GameObject.Find ("New Joystick").GetComponent<ETCJoystick> ().axisY.speed = 5;
	}
}
