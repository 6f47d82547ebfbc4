// Stand-ins for outside assets that the game's scripts only set fields on: the vehicle physics
// controller and its camera, a UI kit's clickable item and a touch joystick. Plain components.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour {
	public bool steeringWheelControl;
	public bool useAccelerometerForSteer;
}

public class RCCCarCamera : MonoBehaviour {
	public Transform playerCar;
}

public class tk2dUIItem : MonoBehaviour {
}

public class ETCJoystick : MonoBehaviour {
	public class Axis {
		public float speed;
	}

	public Axis axisY = new Axis ();
}
