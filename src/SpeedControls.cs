using UnityEngine;

/// <summary>
/// Game speed: paused, normal or double. Double speed runs above a time scale of 2, which is how
/// pausewindowhandler tells it apart.
/// </summary>
public class SpeedControls : MonoBehaviour {

	public static void statpause(){
		Time.timeScale = 0;
	}

	public static void statnormal(){
		Time.timeScale = 1;
	}

	public static void statdouble(){
		Time.timeScale = 3;
	}
}
