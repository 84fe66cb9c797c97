/*
 * Pauses the game when the window opens and restores the earlier speed when it closes.
 */
using UnityEngine;

public class pausewindowhandler : MonoBehaviour {
	public _Main globs;
	public GameObject window;
	public GameObject[] panels;

	void Start() {
		window = transform.GetChild(0).gameObject;
	}
	
	public void DeactivateWindow(){
		globs = _Main.vars();
		if(globs.speedbefore == 2)
			SpeedControls.statdouble();
		else
			SpeedControls.statnormal();
		window.SetActive(false);
	}
	
	public void gotwo(){
		panels[0].SetActive(false);
		panels[1].SetActive(true);
	}
	public void goone(){
		panels[0].SetActive(true);
		panels[1].SetActive(false);
	}

	public void ActivateWindow(){
		panels[0].SetActive(true);
		panels[1].SetActive(false);
		globs = _Main.vars();
		// Only a time scale above 2 counts as double speed.
		if(Time.timeScale > 2){
			globs.speedbefore = 2;}
		else
			globs.speedbefore = 1;
		SpeedControls.statpause();
		globs = _Main.vars();
		window.SetActive(true);
	}
}
