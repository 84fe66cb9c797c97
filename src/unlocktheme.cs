/*
 * Spends 10 research points to unlock the first locked theme and saves. Update disables the button
 * below 10 points and hides it once theme 32 is unlocked.
 */
using UnityEngine;

public class unlocktheme : MonoBehaviour {
	private _Main globs;
	void OnClick()
	{
	globs = _Main.vars();
	if(globs.researchpoints >= 10)
		{
		globs.researchpoints -= 10;
		
		for(int i = 0; i < globs.themesunlocked.Length; i++)
			{
				if(globs.themesunlocked[i] == false)
					{
					globs.themesunlocked[i] = true;
					// Setting i past the array's end stops the loop, so one click unlocks only one
					// theme.
					i = 10000;
					
					_SaveManager._save();
					}
			}
		}
	}
	
	void Update () {
	globs = _Main.vars();
	
	if(globs.researchpoints < 10)
	{
	GetComponent<UIButton>().isEnabled = false;
	}
	else
	{
	GetComponent<UIButton>().isEnabled = true;
	}
	
	if(globs.themesunlocked[32] == true)
		{
		gameObject.SetActive(false);
		}
		else
		{
		gameObject.SetActive(true);
		}
	}
}
