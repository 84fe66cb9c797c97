/*
 * On click, opens the achievements display through OnlineHandler.
 */
using UnityEngine;

public class viewach : MonoBehaviour {

	void OnClick()
	{
	OnlineHandler.showachievements();
	}
}
