/*
 * Draws one year's column of the financial summary. startme fills it and sets first, and after
 * that each OnEnable draws it again. Past years read totals saved under keys such as monthgamerev
 * plus the year number. For the current year the running totals on _Main are shown instead. The
 * bottom cell shows revenue minus costs, in red when negative.
 */
using UnityEngine;

public class salescolumn : MonoBehaviour {
	public UILabel[] textobj;
	public int myyear;
	public int currentyear;
	public bool first = false;
	private _Main globs;
	void OnEnable () {
		if(first){
			gameObject.GetComponent<UIDragScrollView>().scrollView = transform.parent.gameObject.GetComponent<UIScrollView>();
			
			globs = _Main.vars();
			// Rounded up: 700 weeks gives 700 / 336 ≈ 2.08, so year 3.
			currentyear = Mathf.CeilToInt(globs.weeks/336f);
			// Year 1 shows as 1970.
			textobj[0].text = (1969+myyear).ToString();
			textobj[0].alignment = NGUIText.Alignment.Center;
			textobj[1].text = "$"+(_SaveManager.LoadFloat("monthgamerev"+myyear)).ToString ("N")+"K";
			textobj[2].text = "$"+(_SaveManager.LoadFloat("monthcontractrev"+myyear)).ToString ("N")+"K";
			textobj[3].text = "$"+(_SaveManager.LoadFloat("monthotherrev"+myyear)).ToString ("N")+"K";
			// Cell 4 is left unchanged.
			textobj[5].text = "$"+(_SaveManager.LoadFloat("monthsalary"+myyear)).ToString ("N")+"K";
			textobj[6].text = "$"+(_SaveManager.LoadFloat("monthdevcost"+myyear)).ToString ("N")+"K";
			textobj[7].text = "$"+(_SaveManager.LoadFloat("monthothercost"+myyear)).ToString ("N")+"K";
			if(currentyear == myyear) {
				textobj[1].text = "$"+globs.monthgamerev.ToString ("N")+"K";
				textobj[2].text = "$"+globs.monthcontractrev.ToString ("N")+"K";
				textobj[3].text = "$"+globs.monthotherrev.ToString ("N")+"K";
				textobj[5].text = "$"+globs.monthsalary.ToString ("N")+"K";
				textobj[6].text = "$"+globs.monthdevcost.ToString ("N")+"K";
				textobj[7].text = "$"+globs.monthothercost.ToString ("N")+"K";
			}
			// Revenue from games, contracts and other sources, minus salary, development and other
			// costs: 100 + 20 + 5 − (60 + 30 + 10) = 25, shown in black.
			float totalpolmony = _SaveManager.LoadFloat("monthgamerev"+myyear) + _SaveManager.LoadFloat("monthcontractrev"+myyear) + _SaveManager.LoadFloat("monthotherrev"+myyear) - (_SaveManager.LoadFloat("monthsalary"+myyear) + _SaveManager.LoadFloat("monthdevcost"+myyear) + _SaveManager.LoadFloat("monthothercost"+myyear));
			if(currentyear == myyear)
				totalpolmony = globs.monthcontractrev + globs.monthgamerev + globs.monthotherrev - (globs.monthdevcost + globs.monthothercost + globs.monthsalary);
			
			// "C2" adds the current culture's currency symbol, while the cells above add a dollar
			// sign by hand.
			textobj[8].text = (totalpolmony).ToString ("C2")+"K";
			if(totalpolmony < 0){
				textobj[8].color = Color.red;
			}else{
				textobj[8].color = Color.black;
			}
		}
	}
	public void startme(){
		gameObject.GetComponent<UIDragScrollView>().scrollView = transform.parent.gameObject.GetComponent<UIScrollView>();

		globs = _Main.vars();
		textobj[0].text = (1969+myyear).ToString();
		textobj[0].alignment = NGUIText.Alignment.Center;
		textobj[1].text = "$"+(_SaveManager.LoadFloat("monthgamerev"+myyear)).ToString ("N")+"K";
		textobj[2].text = "$"+(_SaveManager.LoadFloat("monthcontractrev"+myyear)).ToString ("N")+"K";
		textobj[3].text = "$"+(_SaveManager.LoadFloat("monthotherrev"+myyear)).ToString ("N")+"K";
		textobj[5].text = "$"+(_SaveManager.LoadFloat("monthsalary"+myyear)).ToString ("N")+"K";
		textobj[6].text = "$"+(_SaveManager.LoadFloat("monthdevcost"+myyear)).ToString ("N")+"K";
		textobj[7].text = "$"+(_SaveManager.LoadFloat("monthothercost"+myyear)).ToString ("N")+"K";
		// startme does not recompute currentyear; it uses whatever value the field already holds.
		if(currentyear == myyear) {
			textobj[1].text = "$"+globs.monthgamerev.ToString ("N")+"K";
			textobj[2].text = "$"+globs.monthcontractrev.ToString ("N")+"K";
			textobj[3].text = "$"+globs.monthotherrev.ToString ("N")+"K";
			textobj[5].text = "$"+globs.monthsalary.ToString ("N")+"K";
			textobj[6].text = "$"+globs.monthdevcost.ToString ("N")+"K";
			textobj[7].text = "$"+globs.monthothercost.ToString ("N")+"K";
		}
		float totalpolmony = _SaveManager.LoadFloat("monthgamerev"+myyear) + _SaveManager.LoadFloat("monthcontractrev"+myyear) + _SaveManager.LoadFloat("monthotherrev"+myyear) - (_SaveManager.LoadFloat("monthsalary"+myyear) + _SaveManager.LoadFloat("monthdevcost"+myyear) + _SaveManager.LoadFloat("monthothercost"+myyear));
		if(currentyear == myyear)
			totalpolmony = globs.monthcontractrev + globs.monthgamerev + globs.monthotherrev - (globs.monthdevcost + globs.monthothercost + globs.monthsalary);
		
		textobj[8].text = (totalpolmony).ToString ("C2")+"K";
		if(totalpolmony < 0){
			textobj[8].color = Color.red;
		}else{
			textobj[8].color = Color.black;
		}
		// Set last, so OnEnable redraws only columns that have already been filled once.
		first = true;
	}
}
