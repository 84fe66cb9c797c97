/*
 * Every second, shows the move button when the player is at location 1 to 3, meets that location's
 * week, game-count and money thresholds, and the move window is closed. Each condition array is
 * indexed by location minus one. A click opens the move window for the next location with that
 * location's moneycondition and hides the button.
 */
using UnityEngine;

public class showmovebutton : MonoBehaviour {
public int[] daycondition;
public int[] moneycondition;
public int[] gamenumbercondition;
public int[] waituntilmoney;

public GameObject window;

private _Main globs;

void Start () {
globs = _Main.vars();
// The first check runs after half a second, then one runs every second.
Invoke("upd", 0.5f);
InvokeRepeating("upd", 1f, 1f);
}


public void upd()
{
if(globs.location < 4)
	{
		if(globs.weeks >= daycondition[globs.location-1] && globs.ongamenumber >= gamenumbercondition[globs.location-1]
		 && globs.money >= waituntilmoney[globs.location-1] && movelocationwindowhandler.me.window.activeSelf == false)
			{
				gameObject.SetActive(true);
			}
		else
		{
		gameObject.SetActive(false);
		}
	}
	else
	{
	gameObject.SetActive(false);
	}
}

public void OnClick()
	{
	if(globs.weeks >= daycondition[globs.location-1] && globs.ongamenumber >= gamenumbercondition[globs.location-1]
		 && globs.money >= waituntilmoney[globs.location-1])
		 {
		 movelocationwindowhandler.me.ActivateWindow(globs.location+1, moneycondition[globs.location-1]);
		 this.gameObject.SetActive(false);
		 }
	}

}
