/*
 * Button handlers that store a control scheme number in GameManager (1 tilt, 2 arrows, 3 steering
 * wheel, which Car reads each frame) and then call Game_Controll on the GamePlay component on the
 * same object.
 */
using UnityEngine;

public class Controll_Selection : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    public void select_Tilt()
    {

        GameManager.Instance.selected_Controll = 1;
        gameObject.GetComponent<GamePlay>().Game_Controll();
    }

    public void select_Arrow()
    {
        GameManager.Instance.selected_Controll = 2;
        gameObject.GetComponent<GamePlay>().Game_Controll();
    }

    public void select_steering()
    {
        GameManager.Instance.selected_Controll = 3;
        gameObject.GetComponent<GamePlay>().Game_Controll();
    }


}
