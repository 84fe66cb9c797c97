/*
 * Lets the player choose a number of shares and sell them for money. right and left change
 * sharestosell, which right only raises while sold plus chosen shares are under 49. OnEnable and
 * Update show the arrows and enable the sell button from those counts. Sell adds the shares to
 * globs.soldshares, pays sharestosell times the current location's price and returns the investor
 * window to panel 0.
 */
using UnityEngine;

public class sellsharemanager : MonoBehaviour {

public GameObject rightbutton;
public GameObject leftbutton;
public GameObject sellbutton;
public UILabel amountshare;
public UILabel amountlabel;
public UILabel soldalready;
private _Main globs;

/// <summary>
/// Price per share in thousands, indexed by location minus one, so location 1 reads entry 0.
/// </summary>
public float[] sellamount;
public int sharestosell;


/// <summary>
/// globs is fetched here as well as in Start because OnEnable runs before Start on first
/// activation. The choice resets to zero each time the panel is enabled.
/// </summary>
void OnEnable () {
globs = _Main.vars();
sharestosell = 0;
	
	if(sharestosell <= 0)
	{
	leftbutton.SetActive(false);
	leftbutton.GetComponent<UIButton>().isEnabled = false;
	}
	else
	{
	leftbutton.SetActive(true);
	leftbutton.GetComponent<UIButton>().isEnabled = true;
	}
	
	// The right arrow hides once sold plus chosen shares reach 49, so no more than 49 shares can
	// be sold in total.
	if(sharestosell + globs.soldshares >= 49)
	{
	rightbutton.SetActive(false);
	rightbutton.GetComponent<UIButton>().isEnabled = false;
	}
	else
	{
	rightbutton.SetActive(true);
	rightbutton.GetComponent<UIButton>().isEnabled = true;
	}
	
	if(sharestosell <= 0 || ((globs.soldshares + sharestosell) > 49))
	{
	sellbutton.GetComponent<UIButton>().isEnabled = false;
	}
	else
	{
	sellbutton.GetComponent<UIButton>().isEnabled = true;
	}
}



void Start()
{
globs = _Main.vars();
}

void Update () {
if(sharestosell <= 0)
	{
	leftbutton.GetComponent<UIButton>().isEnabled = false;
	leftbutton.SetActive(false);
	}
	else
	{
	leftbutton.SetActive(true);
	leftbutton.GetComponent<UIButton>().isEnabled = true;
	}
	
	if(sharestosell + globs.soldshares >= 49)
	{
	rightbutton.SetActive(false);
	rightbutton.GetComponent<UIButton>().isEnabled = false;
	}
	else
	{
	rightbutton.SetActive(true);
	rightbutton.GetComponent<UIButton>().isEnabled = true;
	}
if(sharestosell != 1)
	amountshare.text = sharestosell + " " + I2.Loc.LocalizationManager.GetTermTranslation("Shares", false);
else
	amountshare.text = sharestosell + " " + I2.Loc.LocalizationManager.GetTermTranslation("Share", false);
	// For example, 3 shares at a price of 12.5 show "$37.5 K".
	amountlabel.text = "$" + (sharestosell*sellamount[globs.location-1]) + " K";
	
	soldalready.text = I2.Loc.LocalizationManager.GetTermTranslation("Shares Sold:", false) + " " + globs.soldshares;
	
	if(sharestosell <= 0 || ((globs.soldshares + sharestosell) > 49))
	{
	sellbutton.GetComponent<UIButton>().isEnabled = false;
	}
	else
	{
	sellbutton.GetComponent<UIButton>().isEnabled = true;
	}

}


public void Sell()
{
globs.soldshares = globs.soldshares + sharestosell;
globs.money = globs.money + (sharestosell*sellamount[globs.location-1]);
sharestosell = 0;
// The investor window is four levels above this object.
transform.parent.parent.parent.parent.gameObject.GetComponent<investorwindow>().switchpanel2(0);

}


public void right()
{
if((globs.soldshares + sharestosell) < 49)
	{
	sharestosell += 1;
	}
}
public void left()
{
if(sharestosell > 0)
	{
	sharestosell -= 1;
	}
}

}
