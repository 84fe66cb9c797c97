/*
 * Pause menu actions. While the component is active, Update keeps the game paused.
 */
using UnityEngine;

public class pausemenuhandler : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}

	void Update () {
		// Called every frame, so a speed change elsewhere cannot resume the game behind the menu.
		SpeedControls.statpause();
	}

	public void gomainmenu(){
		// Resets the speed so the loaded scene does not start paused.
		SpeedControls.statnormal();
		Application.LoadLevel(5);
	}
	
	public void musicswitch(){
		// Inverts the saved flag rather than the static field, then stores it and applies it at
		// once.
		mymusicplayer.nomusic = !_SaveManager.LoadBoolOutside("nomusic");
		_SaveManager.Save(mymusicplayer.nomusic, "nomusic", true);
		mymusicplayer.me.upd();
	}
	
	public void soundswitch(){
		AudioListener.pause = !_SaveManager.LoadBoolOutside("soundoff");
		_SaveManager.Save(AudioListener.pause, "soundoff", true);
	}
}
