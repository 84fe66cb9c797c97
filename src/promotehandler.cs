/*
 * Buys a promotion, chosen with the arrows, from parallel arrays indexed by position. In studio
 * mode the costs come from the inspector, and buying sets that promotion's end week and adds a
 * random number of fans. Otherwise each cost is basecost × fanmod, rounded down, and buying adds
 * to popularity, capped at 1. The price is taken from money and added to monthothercost.
 */
using UnityEngine;

public class promotehandler : MonoBehaviour {
	public string[] translationkeys;
	public UILabel buttontext;
	public bool isstudio = true;
	/// <summary>
	/// Must not have more entries than basecost when isstudio is false.
	/// </summary>
	public int[] promocosts;
	public float[] basecost = new float[]{10f, 18f, 25f, 40f};
	public float[] mods;
	public GameObject rightarrow;
	public GameObject leftarrow;
	public int position = 0;
	private _Main globs;
	private float fanmod = 1f;
	void OnEnable(){
		globs = _Main.vars();
		position = 0;
		// fanmod is fans / 100000, held to 1..10: 350000 fans cost 18 × 3.5 = 63.
		fanmod = globs.fansnum/100000f;
		fanmod = Mathf.Min(10f, fanmod);
		fanmod = Mathf.Max(fanmod, 1f);
		if(!isstudio){
			for(int i = 0; i < promocosts.Length; i++){
				promocosts[i] = Mathf.FloorToInt(basecost[i]*fanmod);
			}
		}
		updatetext();
	}

	private void updatetext(){
		if(isstudio){
			buttontext.transform.parent.gameObject.GetComponent<UIButton>().isEnabled = true;
			buttontext.text = I2.Loc.LocalizationManager.GetTermTranslation(translationkeys[position]) + "\n$"+promocosts[position].ToString("N0")+"K";
		}else{
			// Costs are worked out again at each redraw, so they follow changes in fan count.
			fanmod = globs.fansnum/100000f;
			fanmod = Mathf.Min(10f, fanmod);
			fanmod = Mathf.Max(fanmod, 1f);
			if(!isstudio){
				for(int i = 0; i < promocosts.Length; i++){
					promocosts[i] = Mathf.FloorToInt(basecost[i]*fanmod);
				}
			}
			buttontext.transform.parent.gameObject.GetComponent<UIButton>().isEnabled = true;
			buttontext.text = "+" + I2.Loc.LocalizationManager.GetTermTranslation(translationkeys[position]) + "\n$"+promocosts[position].ToString("N0")+"K";
		}
	}
	public void Clicked(){
		globs = _Main.vars();
		if(globs.money < promocosts[position]){
			buttontext.text = I2.Loc.LocalizationManager.GetTermTranslation("Not Enough Money");
		}else{
			globs.money = globs.money - promocosts[position];
			globs.monthothercost += promocosts[position];
			if(isstudio){ 
				// The promotion ends 29 weeks from now.
				globs.promostudioenddates[position] = Mathf.FloorToInt(globs.weeks+29f);				
				// The float Random.Range includes both ends: mods 1000 gives 800..1200 fans,
				// rounded down.
				globs.fansnum+= Mathf.FloorToInt(Random.Range(mods[position]*.8f, mods[position]*1.2f));
			}else{
				globs.popularity = Mathf.Min(globs.popularity+mods[position], 1f);
			}
			// Closes the window three levels up.
			transform.parent.parent.parent.gameObject.SetActive(false);
		}
	}

	public void goright(){
		if(position < translationkeys.Length-1){
			position++;
			updatetext();
		}
	}
	public void goleft(){
		if(position > 0){
			position--;
			updatetext();
		}
	}

	void Update () {
		if(position <= 0){
			leftarrow.SetActive(false);
		}else{
			leftarrow.SetActive(true);
		}
		if(position < translationkeys.Length-1){
			rightarrow.SetActive(true);
		}else{
			rightarrow.SetActive(false);
		}
	}
}
