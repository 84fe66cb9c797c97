/*
 * Toggles all game audio with a button and keeps the muted state in the saved soundoff flag.
 * OnEnable applies the saved state to the audio listener and the icon. OnClick flips the flag,
 * saves it and updates both.
 */
using UnityEngine;

public class soundonoff : MonoBehaviour {

void OnEnable()
{
if(_SaveManager.LoadBoolOutside("soundoff") == true)
	{
	transform.GetChild(0).gameObject.GetComponent<UISprite>().spriteName = "icon_b_mute";
	AudioListener.pause = true;
	}
	else
	{
	transform.GetChild(0).gameObject.GetComponent<UISprite>().spriteName = "icon_b_volume";
	AudioListener.pause = false;
	}
}

public void OnClick()
{
if(_SaveManager.LoadBoolOutside("soundoff") == false)
	{
	_SaveManager.Save(true,"soundoff",true);
	AudioListener.pause = true;
	transform.GetChild(0).gameObject.GetComponent<UISprite>().spriteName = "icon_b_mute";
	}
	else
	{
	_SaveManager.Save(false,"soundoff",true);
	AudioListener.pause = false;
	transform.GetChild(0).gameObject.GetComponent<UISprite>().spriteName = "icon_b_volume";
	}
}
}
