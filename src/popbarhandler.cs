/*
 * Sets the progress bar to popularity once a second, starting after one second.
 */
using UnityEngine;

public class popbarhandler : MonoBehaviour {

	private _Main globs;

	void Start () {
		globs = _Main.vars();
		InvokeRepeating("upd", 1f, 1f);

	}

	public void upd(){
		gameObject.GetComponent<UIProgressBar>().value = globs.popularity;
	}

}
