/*
 * Steps through tutorial pages one at a time and expands or retracts the manage and finance menus
 * on pages 2, 5 and 7. A saved tutorialdone flag skips the tutorial on later starts. Ending the
 * tutorial sets that flag and restores normal speed.
 */
using UnityEngine;

public class tutorialhandler : MonoBehaviour {

public GameObject[] pages;
public int currpage;
public ExpandMenu manage;
public ExpandMenu finance;

void Start () {
currpage = 0;

if(_SaveManager.LoadBool("tutorialdone") == true)
	{
	SpeedControls.statnormal();
	Destroy(this.gameObject);
	}
}

public void endtutorial()
{
_SaveManager.Save(true, "tutorialdone");
SpeedControls.statnormal();
Destroy(gameObject);
}

public void nextpage()
{
if(currpage < pages.Length-1)
	{
	currpage += 1;
	for(int i = 0; i < pages.Length; i++)
	{
	pages[i].SetActive(false);
	}
	pages[currpage].SetActive(true);
	}

if(currpage == 2)
	{
	manage.Expand();
	}

	if(currpage == 5)
	{
	manage.Retract();
	finance.Expand();
	}

	if(currpage == 7)
	{
	finance.Retract();
	}
}


public void previouspage()
{
if(currpage > 0)
	{
	currpage -= 1;
	for(int i = 0; i < pages.Length; i++)
	{
	pages[i].SetActive(false);
	}
	pages[currpage].SetActive(true);
	}
}

}
