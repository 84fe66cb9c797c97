/*
 * Plays random non-looping tracks. A coroutine calls upd every half second, and upd either stops
 * playback or starts a new random clip once the current one ends.
 */
using UnityEngine;
using System.Collections;

public class mymusicplayer : MonoBehaviour {
	
	public AudioSource MpPlayer;
	public static bool	nomusic =false;
	public AudioClip[] clips;
	public static mymusicplayer me;
	
	// Use this for initialization
	void Start () {
		me = this;
		
		// The integer Random.Range excludes its upper bound, so the index lies in
		// 0..clips.Length-1.
		MpPlayer.clip = clips[Random.Range(0,clips.Length)];
		MpPlayer.loop = false;
		MpPlayer.Play();

		StartCoroutine(WaitForTrackTOend());
	}

	IEnumerator WaitForTrackTOend(){
		while(Application.isPlaying){
			upd();
			yield return new WaitForSeconds(.5f);
		}
	}




	public void upd(){
		// Reads the saved flag, not the static nomusic field.
		if(_SaveManager.LoadBoolOutside("nomusic")){
			MpPlayer.Stop();
		}else{
			if(MpPlayer.isPlaying == false){
				MpPlayer.clip = clips[Random.Range(0,clips.Length)];
				MpPlayer.loop = false;
				MpPlayer.Play();
			}
		}
	}
}
