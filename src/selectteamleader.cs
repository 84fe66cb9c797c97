/*
 * Drives the button that picks the leader of team mynum. Every 0.1 seconds it disables the button
 * while any window is open and labels it with the leader's name or a localized "Select".
 * SelectLeader opens the employee window on panel 6 with viewteamleaderapplicants set to this
 * team.
 */
using UnityEngine;

public class selectteamleader : MonoBehaviour {

public int mynum;

private _Main globs;

void Start () {
globs = _Main.vars();
InvokeRepeating("Updatev2", 0.1f, 0.1f);
}

public void Updatev2()
{
if(windowcloser.windowsopen == true)
	{
		this.GetComponent<UIButton>().isEnabled = false;
	}
	else
	{
		this.GetComponent<UIButton>().isEnabled = true;
	}


// -1 marks no leader. A stored leader who is inactive or now belongs to another team is reset to
// -1.
if(globs.teamleaders[mynum] == -1)
	transform.GetChild(0).gameObject.GetComponent<UILabel>().text = I2.Loc.LocalizationManager.GetTermTranslation("Select", false);
else if(globs.employeeactive[globs.teamleaders[mynum]] == true && globs.employeeteam[globs.teamleaders[mynum]] == mynum)
	transform.GetChild(0).gameObject.GetComponent<UILabel>().text = globs.names[globs.teamleaders[mynum]];
else
	{
	globs.teamleaders[mynum] = -1;
	transform.GetChild(0).gameObject.GetComponent<UILabel>().text = I2.Loc.LocalizationManager.GetTermTranslation("Select", false);
	}




}





public void SelectLeader()
{
if(windowcloser.windowsopen == false)
	{
		viewteamleaderapplicants.whichteam = mynum;
		employeewindowhandler.instance.ActivateWindow();
		employeewindowhandler.instance.changepanel2(6);
	}
}
}
