/*
 * Shows a sales panel for one MMO game, chosen by gamenumber: sales and expense bars on a shared
 * scale, total and latest-week profit, and upkeep details. cycle hides four ScrollPanelManager
 * panels, fades this panel in and refreshes it every second. After eight seconds cycle3 fades it
 * out, and cycle4 clears globs.busy and restarts the cycle if ScrollPanelManager's scroll is
 * paused. Override stops a run at any point.
 */
using UnityEngine;

public class salesinfopane : MonoBehaviour {

private _Main globs;
/// <summary>
/// False while a display cycle is running; cycle4 and Override set it back to true.
/// </summary>
public bool cycledone = true;

public UIProgressBar[] bars;
public UIProgressBar[] expensebars;
public UILabel GameName;
public UILabel totalMoney;
public UIPanel panels;
public UILabel prevmoney;
public int gamenumber;
public int cyclethrough;


public static salesinfopane me;

public UILabel managementtypetext;
public UILabel monthlyexpensestext;

void Awake()
{
me = this;
globs = _Main.vars();

for(int i = 0; i < expensebars.Length; i++)
{
expensebars[i].alpha = 0.5f;
}
}

void Updatev2()
{
cyclethrough = gamenumber;

if(GameSaleHandler.me.mmoonsale[cyclethrough] == true)
{
float value = 0;
int lag = 0;

// Finds the largest weekly sale or expense over the shown weeks so both bar sets share one scale.
// With a peak of 50, a week of 25 fills half a bar.
for(int i = 0; i < bars.Length; i++)
{

if(GameSaleHandler.me.mmogames[cyclethrough].weeklysales[lag + i] > value)
	value = GameSaleHandler.me.mmogames[cyclethrough].weeklysales[i];
if(GameSaleHandler.me.mmogames[cyclethrough].weeklyexpenses[lag + i] > value){
print(GameSaleHandler.me.mmogames[cyclethrough].weeklyexpenses.Length);
	value = GameSaleHandler.me.mmogames[cyclethrough].weeklyexpenses[i];
	}

}
// When no value is positive, value stays 0 and every bar is set to 0 instead of dividing.
for(int i = 0; i < bars.Length; i++)
{

bars[i].value = value > 0 ? GameSaleHandler.me.mmogames[cyclethrough].weeklysales[i + lag]/value : 0;
expensebars[i].value = value > 0 ? GameSaleHandler.me.mmogames[cyclethrough].weeklyexpenses[i + lag]/value : 0;
}

totalMoney.text = "$" + (GameSaleHandler.me.mmogames[cyclethrough].totalmoney - GameSaleHandler.me.mmogames[cyclethrough].totalexpenses).ToString("N2") + "K";
GameName.text = GameSaleHandler.me.mmogamehandlers[cyclethrough].gamename;
// Last-week profit, formatted as currency for the current culture, with K appended.
prevmoney.text = (GameSaleHandler.me.mmogames[cyclethrough].weeksales - GameSaleHandler.me.mmogames[cyclethrough].weekexpense).ToString("C2") + "K";

// The management label's term is built from the upkeep level; level 2 uses "mmomantype2".
managementtypetext.text = I2.Loc.LocalizationManager.GetTermTranslation("mmomantype" + GameSaleHandler.me.mmogames[cyclethrough].upkeeplevel.ToString(), false);
monthlyexpensestext.text = I2.Loc.LocalizationManager.GetTermTranslation("Monthly Cost", false) + ": " + GameSaleHandler.me.mmogames[cyclethrough].monthlyupkeepcost.ToString("N2") + "K";

}


}



public void cycle()
{
ScrollPanelManager.me.transform.GetChild(0).gameObject.GetComponent<UIPanel>().alpha = 0;
ScrollPanelManager.me.transform.GetChild(1).gameObject.GetComponent<UIPanel>().alpha = 0;
ScrollPanelManager.me.transform.GetChild(2).gameObject.GetComponent<UIPanel>().alpha = 0;
ScrollPanelManager.me.transform.GetChild(3).gameObject.GetComponent<UIPanel>().alpha = 0;

Updatev2();
this.GetComponent<UIPanel>().alpha = 0;
cycledone = false;
TweenAlpha.Begin(this.gameObject, 0.05f, 1);
// Refreshes every second, starting after one second, until cycle4 or Override cancels all invokes.
InvokeRepeating("Updatev2", 1f, 1f);
Invoke("cycle3", 8);



}
public void cycle3()
{
TweenAlpha.Begin(this.gameObject, 0.05f, 0);
Invoke("cycle4", 0.05f);
}

public void cycle4()
{
CancelInvoke();
globs.busy = false;
cycledone = true;
this.GetComponent<UIPanel>().alpha = 0;

// While the scroll is paused, the cycle restarts at once and busy is set again.
if(ScrollPanelManager.me.pausedscroll)
	{
	cycle();
	globs.busy = true;
	}
}

public void Override()
{
TweenAlpha.Begin(this.gameObject, 0.05f, 0);
globs.busy = false;
CancelInvoke();
cycledone = true;
}







}
