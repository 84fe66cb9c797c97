/*
 * Shows or hides the monthly statement, the first child object.
 */
using UnityEngine;

public class monthlystatementwindowhandler : MonoBehaviour {
	public _Main globs;
	public GameObject window;

	void Start() {
		window = transform.GetChild(0).gameObject;
	}
	public void DeactivateWindow(){
		globs = _Main.vars();
		window.SetActive(false);
	}
	
	public void ActivateWindow(){
		globs = _Main.vars();
		window.SetActive(true);
	}
}
