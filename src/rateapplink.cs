/*
 * Forwards a button click to OnlineHandler.rateapplink.
 */
using UnityEngine;

public class rateapplink : MonoBehaviour {
	void OnClick(){
		OnlineHandler.rateapplink();
	}
}
