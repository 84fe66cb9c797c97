/*
 * On click, clears createprojectwindowhandler's gotolastobject flag.
 */
using UnityEngine;

public class updatelastobject : MonoBehaviour {

void OnClick () {
createprojectwindowhandler.me.gotolastobject = false;
}

}
