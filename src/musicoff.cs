/*
 * Keeps the music button's icon and mymusicplayer.nomusic in step with the saved nomusic flag.
 */
using UnityEngine;

public class musicoff : MonoBehaviour {

	void OnEnable () {
		if((_SaveManager.LoadBoolOutside("nomusic"))){
			transform.GetChild(0).gameObject.GetComponent<UISprite>().spriteName = "icon_b_fx_off";
			mymusicplayer.nomusic = true;
		}else{
			transform.GetChild(0).gameObject.GetComponent<UISprite>().spriteName = "icon_b_fx";
			mymusicplayer.nomusic = false;
		}
	
	}
	public void OnClick(){
		if(!(_SaveManager.LoadBoolOutside("nomusic"))){
			_SaveManager.Save(true, "nomusic", true);
			mymusicplayer.nomusic = true;
			transform.GetChild(0).gameObject.GetComponent<UISprite>().spriteName = "icon_b_fx_off";
		}else{
			_SaveManager.Save(false, "nomusic", true);
			mymusicplayer.nomusic = false;
			transform.GetChild(0).gameObject.GetComponent<UISprite>().spriteName = "icon_b_fx";
		}
		// Applies the change at once instead of waiting for the player's half-second poll.
		mymusicplayer.me.upd();
	}
}
