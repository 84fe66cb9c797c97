/*
 * Fills one platform entry in a scrollable list. Start2 must be called after mynum is set.
 */
using UnityEngine;

public class platformabouttemplate : MonoBehaviour {

	public Texture2D[] pics;
	public UITexture thepic;
	public UILabel name;
	public UILabel marketshare;
	public UILabel fee;
	public bool customcon = false;
	public int mynum = 0;
	private _Main globs;

	public void Start2(){
		globs = _Main.vars();
		// Year index is weeks divided by 336, rounded down; for example, 700 weeks gives year 2.
		int currentyear = Mathf.FloorToInt(globs.weeks/336f);

		gameObject.GetComponent<UIDragScrollView>().scrollView = createprojectwindowhandler.me.scrollstatic;
		// Makes the entry and its first child drag the shared list.
		transform.GetChild(0).gameObject.GetComponent<UIDragScrollView>().scrollView = createprojectwindowhandler.me.scrollstatic;

		name.text = staticglobs.consolecsv[mynum,0];
		// Market columns stop at 49, so later years reuse column 49.
		marketshare.text = I2.Loc.LocalizationManager.GetTermTranslation("Sold:")+" " + int.Parse(staticglobs.consolemarket[mynum, Mathf.Min(49,currentyear)]).ToString("N0") + "K "+I2.Loc.LocalizationManager.GetTermTranslation("Units");
		if (mynum == 1) {
			// Platform 1's fee grows with units sold: a base of 50 with 200 sold shows 50 + 200 ×
			// 0.6 = 170K.
			fee.text = I2.Loc.LocalizationManager.GetTermTranslation ("License Fee:") + " $" + (int.Parse (staticglobs.consolefeeandsuch [mynum, 0]) + int.Parse (staticglobs.consolemarket [mynum, Mathf.Min (49, currentyear)]) * .6f).ToString ("N0") + "K";
		} else {
			fee.text = I2.Loc.LocalizationManager.GetTermTranslation("License Fee:") + " $" + int.Parse (staticglobs.consolefeeandsuch [mynum, 0]).ToString ("N0") + "K";
		}
		// Looks for the texture whose name matches column 1 among the first 40 pictures; setting i
		// to 1000 stops the loop at the first match.
		for(int i = 0; i < 40; i++){
			if(staticglobs.consolecsv[mynum,1] == pics[i].name){
				thepic.mainTexture = pics[i];
				i = 1000;
			}
		}
	}
}
