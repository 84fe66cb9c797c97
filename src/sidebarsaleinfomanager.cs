/*
 * Fills one sidebar entry for sales slot mygamenum with the game's name, total money and
 * weekly-sales bars, and hides the entry when the slot holds no game.
 */
using UnityEngine;

public class sidebarsaleinfomanager : MonoBehaviour {

public UIProgressBar[] bars;
public UILabel name;
public UILabel total;
public int mygamenum;
public int lasteq;


public void reset(int num)
{
lasteq = 0;
mygamenum = num;
updateself();
}

public void updateself()
{
if(GameSaleHandler.me.gamesinprogess[mygamenum] >= 0)
	{
	this.gameObject.SetActive(true);
	name.text = _SaveManager.LoadString("GameHandlerName" + GameSaleHandler.me.games[mygamenum].gamenum);
	total.text = "$" + GameSaleHandler.me.games[mygamenum].totalmoney.ToString("N") + "K";
	
	// From day 56 on, the bars start at week daynum/7 minus 7, so day 70 shows from week 3;
	// earlier games start at week 0.
	if(GameSaleHandler.me.games[mygamenum].daynum >= 56)
		lasteq = Mathf.FloorToInt(GameSaleHandler.me.games[mygamenum].daynum/7) - 7;
	else
		lasteq = 0;
	
	float value = 0;
	// The scale is the peak over weeks 0 to 19; each bar is its week's sales divided by it, or 0
	// when no sale is positive.
	for(int i = 0; i < 20; i++)
	{
	
	if(GameSaleHandler.me.games[mygamenum].weeklysales[i] > value)
		value = GameSaleHandler.me.games[mygamenum].weeklysales[i];
	
	}
	for(int i = 0; i < bars.Length; i++)
	{
	
	bars[i].value = value > 0 ? GameSaleHandler.me.games[mygamenum].weeklysales[i + lasteq]/value : 0;
	}
	
	}
	else
	{
	// Bars are zeroed only if the entry was visible before it is hidden.
	if(this.gameObject.activeSelf)
		{
		for(int i = 0; i < bars.Length; i++)
		{
		bars[i].value = 0;
		}
		}
	
	this.gameObject.SetActive(false);
	}
}
}
