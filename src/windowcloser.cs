/*
 * Keeps the main menu buttons locked while any window is open. Start copies the inspector arrays
 * into statics so that the static helpers can reach them. Update then checks windows 0 to 11 every
 * frame, so windows needs at least twelve entries and menus at least four.
 */
using UnityEngine;

public class windowcloser : MonoBehaviour {

	public GameObject[] windowsa;
	public GameObject[] menuss;
	public static GameObject[] menus;
	public static bool windowsopen;
	public static GameObject[] windows;
	public static bool allowwindows = true;

	void Start(){
		menus = menuss;
		windows = windowsa;
	}

	void Update(){
		if(windows[0].activeSelf || windows[1].activeSelf || windows[2].activeSelf || windows[3].activeSelf || windows[4].activeSelf || windows[5].activeSelf || windows[6].activeSelf || windows[7].activeSelf || windows[8].activeSelf || windows[9].activeSelf || windows[10].activeSelf || windows[11].activeSelf) {
			disablemenubuttons();
			windowsopen = true;
		}
		else{
			enablemenubuttons();
			windowsopen = false;
		}
	}

	/// <summary>
	/// Deactivates every entry in windows. The next Update then finds none open and re-enables the
	/// menu buttons.
	/// </summary>
	public static void closeall(){
		for (int i = 0; i < windows.Length; i ++) {
			windows [i].SetActive (false);
		}
	}


	public static void closemenu(){
				menus [1].GetComponent<ExpandMenu> ().Retract ();
				menus [1].GetComponent<ExpandMenu> ().Retract ();
			
	}


	public static void disablemenubuttons(){
		menus [0].GetComponent<UIButton> ().isEnabled = false;
		menus [3].GetComponent<UIButton> ().isEnabled = false;
	}

	public static void enablemenubuttons(){
		menus[0].GetComponent<UIButton>().isEnabled = true;
		menus[3].GetComponent<UIButton>().isEnabled = true;
	}
}
