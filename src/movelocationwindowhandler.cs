/*
 * Confirms a move to a new location. The move only takes effect after the confirm button.
 */
using UnityEngine;

public class movelocationwindowhandler : MonoBehaviour {

	public GameObject window;
	public UILabel cost;
	public float costtomove;
	public int newlocationnum;
	private _Main globs;
	public static movelocationwindowhandler me;

	void Start() {
		window = transform.GetChild(0).gameObject;
		me = this;
	}

	/// <summary>
	/// Stores the target and its cost for moveconfirm and pauses the game while the window is open.
	/// </summary>
	public void ActivateWindow(int location, float costt){
		newlocationnum = location;
		costtomove = costt;
		SpeedControls.statpause();
		cost.text = I2.Loc.LocalizationManager.GetTermTranslation("Cost:") + " " + costt.ToString("N0") + "K";
		window.SetActive(true);
	}
	public void DeactivateWindow(){
		SpeedControls.statnormal();
		window.SetActive(false);
	}

	public void moveconfirm(){
		globs = _Main.vars();
		// Achievement 3 is sent only when leaving location 1.
		if(globs.location == 1)  OnlineHandler.submitachievements(3);
		globs.money = globs.money - costtomove;
		globs.location = newlocationnum;
		// Saving happens before the scene load, so the new location and the reduced money are
		// stored.
		_SaveManager._save();
		globs.reloadgsh = true;
		DeactivateWindow();
		// The location number is also used as the scene index.
		Application.LoadLevel(newlocationnum);
		Destroy(transform.root.gameObject);
	}
}
