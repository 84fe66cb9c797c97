/*
 * Shows the platform in slot mynum of the game being set up, refreshed each frame.
 */
using UnityEngine;

public class platformbuttonhandler : MonoBehaviour {

	public UITexture consolepic;
	public UILabel name;
	public int mynum = 0;
	public Texture2D nullpic;
	public Texture2D[] pics;


	void Update () {
		int currentplatform = newgamehandler.me.platforms[mynum];
		// An empty slot (-1) shows the placeholder picture and no name.
		if(currentplatform == -1){
			consolepic.mainTexture = nullpic;
			name.text = string.Empty;
		}else{
			if(!newgamehandler.me.customplatform[mynum]){
				name.text = staticglobs.consolecsv[newgamehandler.me.platforms[mynum],0];
				for(int i = 0; i < 40; i++){
					if(staticglobs.consolecsv[newgamehandler.me.platforms[mynum],1] == pics[i].name){
						consolepic.mainTexture = pics[i];
						i = 1000;
					}
				}
			}else{
				// Custom hardware is loaded from the save by number and shown with the placeholder
				// picture.
				CustomHardware newc = _SaveManager.LoadHardware(newgamehandler.me.platforms[mynum]);
				name.text = newc.name;
				consolepic.mainTexture = nullpic;
			}
		}
	}
}
