/*
 * On click, maps the button's genrebutton number through globs.themeorder and stores the result as
 * the first theme when selectingtheme is 0, or as the second theme otherwise, then returns the
 * project window to panel 1.
 */
using UnityEngine;

public class themepickonclick : MonoBehaviour {

private _Main globs;

void OnClick () {
globs = _Main.vars();
if(newgamehandler.me.selectingtheme == 0)
	{
	newgamehandler.me.theme = globs.themeorder[GetComponent<genrebutton>().mynumber];
	}
else
	{
	newgamehandler.me.theme2 = globs.themeorder[GetComponent<genrebutton>().mynumber];
	}
	
createprojectwindowhandler.me.changepanel2(1);
}
}
