/*
 * Keeps the last-awoken instance in me; ActivateWindow shows the first child.
 */
using UnityEngine;

public class ExpoWindow : MonoBehaviour {

	public static ExpoWindow me;

	void Awake(){
		me = this;
	}

	public void ActivateWindow(){
		transform.GetChild(0).gameObject.SetActive(true);
	}
}
