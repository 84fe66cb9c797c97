/*
 * Runs the industry trend every three seconds. When the week reaches nexttrendstartday, a genre
 * index from 0 to 5 becomes the trend and lasts 50 to 299 weeks. It then clears, and the next
 * start is set 50 to 299 weeks ahead. The label shows the trend's localized genre name, or "None".
 */
using UnityEngine;

public class trends : MonoBehaviour {

	private _Main globs;
	
	public string[] genres = new string[0];
	
	void Start () {
	globs = _Main.vars();
	GetComponent<UILabel>().text = I2.Loc.LocalizationManager.GetTermTranslation("None", false);
	InvokeRepeating("Upd",3,3);
	}
	
	public void Upd()
	{
	
		// -1 means no trend is active.
		if(globs.industrytrend >= 0)
			{
			GetComponent<UILabel>().text = I2.Loc.LocalizationManager.GetTermTranslation(staticglobs.genrenames[globs.industrytrend,0], false);
			if(globs.endtrendday <= globs.weeks)
			{
			globs.industrytrend = -1;
			globs.nexttrendstartday = globs.weeks + Random.Range(50, 300);
			}
			}
		else if(globs.weeks >= globs.nexttrendstartday)
		{
		globs.industrytrend = Random.Range(0, 6);
		GetComponent<UILabel>().text = I2.Loc.LocalizationManager.GetTermTranslation(staticglobs.genrenames[globs.industrytrend,0], false);
		globs.endtrendday = globs.weeks + Random.Range(50, 300);
		}
		else
		{
		GetComponent<UILabel>().text = I2.Loc.LocalizationManager.GetTermTranslation("None", false);
		}
	
	}
}
