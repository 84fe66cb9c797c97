/*
 * On click, marks the new project as a sequel to game mynum and moves the project window to panel
 * 1.
 */
using UnityEngine;

public class sequelboxonclick : MonoBehaviour {

public int mynum;

void OnClick () {
newgamehandler.me.sequelgamenumber = mynum;
newgamehandler.me.sequel = true;
createprojectwindowhandler.me.changepanel2(1);
}

}
