/*
 * Shows a browsable sales summary for released games. ActivateWindow collects into gamelist the
 * game numbers whose saved "GameHandlerReleased" flag is set and starts on the newest one. right
 * and left move position through that list, and each calls reloadtext, which loads the saved game
 * data into the labels and sliders. Update hides whichever arrow would step past an end while the
 * window is open. The summary covers design-choice sliders, release date, platforms, genre and
 * themes, profit, average review score and a combo rating.
 */
using UnityEngine;
using System.Collections.Generic;

public class salesinfo : MonoBehaviour {
	
private _Main globs;	

public string[] releasedgames;
/// <summary>
/// Index into gamelist of the game shown; right and left check the bounds first, so it stays
/// between 0 and maxgames.
/// </summary>
public int position;
/// <summary>
/// Last valid index of gamelist, or -1 when no released game was found.
/// </summary>
public int maxgames;
public GameObject leftar;
public GameObject rightar;
public UILabel[] textobj;
public GameObject window;

/// <summary>
/// Game numbers of released games in ascending order, rebuilt each time the window opens.
/// </summary>
public int[] gamelist;
public GameObject[] sliders;


void Start () {
globs = _Main.vars();
}



void Update () {
// This runs only while the window is open: the left arrow hides on the first game and the right
// arrow on the last.
if(window.activeSelf)
	{
		if(position <= 0)
		{
		leftar.SetActive(false);
		}
		else
		{
		leftar.SetActive(true);
		}
		
		if(position >= maxgames)
		{
		rightar.SetActive(false);
		}
		else
		{
		rightar.SetActive(true);
		}
		}
}

public void reloadtext()
{
// Loads the saved data of the game at the current position; every label below is filled from this
// object.
newgamehandler load = _SaveManager.LoadGameData(gamelist[position]);
int releaseday = load.releaseday;
sliders[0].GetComponent<UISlider>().value = load.designchoices[0];
sliders[1].GetComponent<UISlider>().value = load.designchoices[1];
sliders[2].GetComponent<UISlider>().value = load.designchoices[2];
sliders[0].transform.GetChild(2).GetChild(1).GetChild(0).gameObject.GetComponent<UILabel>().text = (load.designchoices[0]*100).ToString("N0") + " %";
sliders[1].transform.GetChild(2).GetChild(1).GetChild(0).gameObject.GetComponent<UILabel>().text = (load.designchoices[1]*100).ToString("N0") + " %";
sliders[2].transform.GetChild(2).GetChild(1).GetChild(0).gameObject.GetComponent<UILabel>().text = (load.designchoices[2]*100).ToString("N0") + " %";




// The calendar uses 28-day months and 336-day years, starting in 1970.
// Example: releaseday 400 gives day of month 9, month 3, year 1971.
int month, year;
int dayofmonth = (releaseday%28) + 1;
// releaseday/336 is integer division, so the value is already floored before FloorToInt.
year = Mathf.FloorToInt(releaseday/336)+1970;
month = (Mathf.FloorToInt(releaseday/28)%12) + 1;

// Slot 0 is always counted. Slots 1 and 2 count only when they hold a non-negative platform index,
// so platforms 3, -1, -1 give a count of one.
int platforms = 1;
if(load.platforms[1] >= 0)
	platforms += 1;
if(load.platforms[2] >= 0)
	platforms += 1;

switch(platforms)
{
case 1:
textobj[4].text = staticglobs.consolecsv[load.platforms[0],0];
break;
case 2:
textobj[4].text = staticglobs.consolecsv[load.platforms[0],0] + "/" + staticglobs.consolecsv[load.platforms[1],0];
break;
case 3:
textobj[4].text = staticglobs.consolecsv[load.platforms[0],0] + "/" + staticglobs.consolecsv[load.platforms[1],0] + "/" + staticglobs.consolecsv[load.platforms[2],0];
break;
}


// A negative theme2 means no second theme, so only the genre and the first theme are joined with
// slashes.
if(load.theme2 >= 0)
textobj[3].text = I2.Loc.LocalizationManager.GetTermTranslation(staticglobs.genrenames[load.genre,0], false) + "/" + I2.Loc.LocalizationManager.GetTermTranslation(staticglobs.themenames[load.theme,0], false) + "/" + I2.Loc.LocalizationManager.GetTermTranslation(staticglobs.themenames[load.theme2,0], false);
else
textobj[3].text = I2.Loc.LocalizationManager.GetTermTranslation(staticglobs.genrenames[load.genre,0], false) + "/" + I2.Loc.LocalizationManager.GetTermTranslation(staticglobs.themenames[load.theme,0], false);


// Profit is sale income minus development expenses, and MMO games also subtract their running
// expenses. Figures are in thousands, so income 120.5 and expenses 40 show "$80.50K".
if(load.mmo == false)
{
GameSalesNumbers gsn = _SaveManager.LoadGSN(load.myprojectnumber);
textobj[5].text = "$" + (gsn.totalmoney - load.expenses).ToString("N2") + "K";
}
else
{
MMOGameSaleNumbers mmosales = _SaveManager.MMOLoadGSN(load.myprojectnumber);
textobj[5].text = "$" + (mmosales.totalmoney - (load.expenses + mmosales.totalexpenses)).ToString("N2") + "K";
}


float score = 0;
// Averages the four review scores; 7, 8, 6 and 9 give 7.5, shown as "7.5".
score = (load.reviews[0] + load.reviews[1] + load.reviews[2] + load.reviews[3])/4f;
		
		
textobj[0].text = load.gamename;
textobj[1].text = score.ToString("N1");

		
// With no second theme, the first theme is paired with itself so the theme-combo lookup gets a
// valid index.
if(load.theme2 < 0)
load.theme2 = load.theme;
		
// Both tables hold numbers as text. Their sum, from 3 down to -3, picks one of seven labels, and
// higher sums take lower-numbered labels. A sum outside that range leaves the previous text.
switch(int.Parse(staticglobs.themegenrecombo[load.theme,load.genre]) + int.Parse(staticglobs.themecombo[load.theme,load.theme2]))
{
case 3:
textobj[6].text = I2.Loc.LocalizationManager.GetTermTranslation("combo1", false);
break;
case 2:
textobj[6].text = I2.Loc.LocalizationManager.GetTermTranslation("combo2", false);
break;
case 1:
textobj[6].text = I2.Loc.LocalizationManager.GetTermTranslation("combo3", false);
break;
case 0:
textobj[6].text = I2.Loc.LocalizationManager.GetTermTranslation("combo4", false);
break;
case -1:
textobj[6].text = I2.Loc.LocalizationManager.GetTermTranslation("combo5", false);
break;
case -2:
textobj[6].text = I2.Loc.LocalizationManager.GetTermTranslation("combo6", false);
break;
case -3:
textobj[6].text = I2.Loc.LocalizationManager.GetTermTranslation("combo7", false);
break;
}



if(dayofmonth == 0)
	dayofmonth+= 1;


// The date shows month first when the system language is English and day first otherwise;
// unreleased games get an empty date.
if(load.released)
	if(Application.systemLanguage == SystemLanguage.English)
	{
	textobj[2].text = month.ToString() + "/" + dayofmonth.ToString() + "/" + year.ToString();
	}
	else
	{
	textobj[2].text = dayofmonth.ToString() + "/" + month.ToString() + "/" + year.ToString();
	}
else
	textobj[2].text = string.Empty;
	
}
public void ActivateWindow()
{
if(window.activeSelf)
{
window.SetActive(false);
}
else
{

// Every game number from 0 up to and including ongamenumber is checked.
List<int> datetokeep = new List<int>();
for(int i=0; i<=globs.ongamenumber; i++)
	{
		if(_SaveManager.LoadBool("GameHandlerReleased" + i))
		datetokeep.Add(i);
	}
	
gamelist = datetokeep.ToArray();	

// Starts on the newest released game, the last one in the list.
position = gamelist.Length - 1;
maxgames = gamelist.Length - 1;

// With no released games, every label is cleared and the sliders are zeroed so values from an
// earlier opening do not remain.
if(maxgames < 0)
{
textobj[0].text = I2.Loc.LocalizationManager.GetTermTranslation("No Games Released!", false);
textobj[1].text = string.Empty;
textobj[2].text = string.Empty;
textobj[3].text = string.Empty;
textobj[4].text = string.Empty;
textobj[5].text = string.Empty;
textobj[6].text = string.Empty;
sliders[0].GetComponent<UISlider>().value = 0;
sliders[1].GetComponent<UISlider>().value = 0;
sliders[2].GetComponent<UISlider>().value = 0;
sliders[0].transform.GetChild(2).GetChild(1).GetChild(0).gameObject.GetComponent<UILabel>().text = 0 + " %";
sliders[1].transform.GetChild(2).GetChild(1).GetChild(0).gameObject.GetComponent<UILabel>().text = 0 + " %";
sliders[2].transform.GetChild(2).GetChild(1).GetChild(0).gameObject.GetComponent<UILabel>().text = 0 + " %";
}
else
{
reloadtext();
}

window.SetActive(true);
// Resets the scroll view at child 0, then 5, then 0 so its content starts from its initial
// position.
transform.GetChild(0).GetChild(5).GetChild(0).gameObject.GetComponent<UIScrollView>().ResetPosition();

}



}
public void DeactivateWindow()
{
window.SetActive(false);
}
public void right()
{
if(position < (maxgames))
	{
	position += 1;
	reloadtext();
	}
}
public void left()
{
if(position > 0)
	{
	position -= 1;
	reloadtext();
	}
}
}
