/*
 * On click, passes the parent template's mynum to newgamehandler as a normal or custom platform
 * choice, depending on the template's customcon flag.
 */
using UnityEngine;

public class selectplatform : MonoBehaviour {

	void OnClick () {
	if(transform.parent.gameObject.GetComponent<platformabouttemplate>().customcon == false)
		newgamehandler.platformchosen(transform.parent.gameObject.GetComponent<platformabouttemplate>().mynum);
	else
		newgamehandler.customplatformchosen(transform.parent.gameObject.GetComponent<platformabouttemplate>().mynum);
	}
}
