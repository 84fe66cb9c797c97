using UnityEngine;

/// <summary>
/// One applicant row in the team leader picker; choosing it makes employee mynum the leader of
/// viewteamleaderapplicants.whichteam.
/// </summary>
public class leaderselectemplate : MonoBehaviour {

	public float salary;
	public float[] stats = new float[4];
	public UIProgressBar[] bars;
	public UILabel nametext;
	public UISprite pic;
	public int mynum;
	public string myname;
	public int picnum;

	public void UpdateText(){
		nametext.text = myname + " | $" + salary.ToString("0") + " K/" + I2.Loc.LocalizationManager.GetTermTranslation("Month", false);
	}

	void OnClick(){
		_Main.vars().teamleaders[viewteamleaderapplicants.whichteam] = mynum;
		employeewindowhandler.instance.changepanel2(0);
	}
}
