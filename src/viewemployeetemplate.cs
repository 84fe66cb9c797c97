/*
 * One employee row in the staff list, showing that employee's data and letting the player change
 * team or task or open the fire and train panels. The spawner fills its fields first. Start then
 * reads the current team and task from _Main at mynum, and the click handlers write changes back
 * to those same arrays. The button of the current team or task is disabled to mark the choice.
 */
using UnityEngine;

public class viewemployeetemplate : MonoBehaviour {

	public UIProgressBar[] bars;
	public UISprite pic;
	public UILabel name;
	public int mynum;
	public GameObject[] teambuttons;
	public GameObject[] tasks;
	public int mytask, myteam;
	public int picnum;
	public int gender;
	public float salary;
	public int position;
	public string myname;
	public float stat1, stat2, stat3, stat4; 
	public GameObject firebutton;
	public GameObject trainbutton;
	_Main globs;

	void Start(){
		globs = _Main.vars ();
		gameObject.AddComponent<UIDragScrollView>();
		// The row, its fire and train buttons, and every task and team button get a
		// UIDragScrollView aimed at the scroll view two levels up, so dragging on any of them
		// still scrolls the list.
		GetComponent<UIDragScrollView>().scrollView = transform.parent.parent.gameObject.GetComponent<UIScrollView>();
		firebutton.AddComponent<UIDragScrollView>();
		trainbutton.AddComponent<UIDragScrollView>();
		firebutton.GetComponent<UIDragScrollView>().scrollView = transform.parent.parent.gameObject.GetComponent<UIScrollView>();
		trainbutton.GetComponent<UIDragScrollView>().scrollView = transform.parent.parent.gameObject.GetComponent<UIScrollView>();

		mytask = globs.employeetask [mynum];
		myteam = globs.employeeteam [mynum];

		for(int i = 0; i < tasks.Length; i++){
			tasks[i].AddComponent<UIDragScrollView>();
			tasks[i].GetComponent<UIDragScrollView>().scrollView = transform.parent.parent.gameObject.GetComponent<UIScrollView>();
		}

		for(int i = 0; i < teambuttons.Length; i ++){
			teambuttons[i].AddComponent<UIDragScrollView>();
			teambuttons[i].GetComponent<UIDragScrollView>().scrollView = transform.parent.parent.gameObject.GetComponent<UIScrollView>();
		}
		teambuttons [myteam].GetComponent <UIButton> ().isEnabled = false;
		tasks [mytask].GetComponent <UIButton> ().isEnabled = false;
		
		if(globs.teamsunlocked[1] == false){
			teambuttons[1].SetActive(false);
		}
		if(globs.teamsunlocked[2] == false){
			teambuttons[2].SetActive(false);
		}
		// The employee at index 0 can never be fired from this row.
		if(mynum == 0){
			firebutton.GetComponent<UIButton>().isEnabled = false;
		}
		// Training stays blocked while employeereturndate holds any nonzero value.
		if(globs.employeereturndate[mynum] != 0){
			trainbutton.GetComponent<UIButton>().isEnabled = false;
		}
		else{
			trainbutton.GetComponent<UIButton>().isEnabled = true;
		}
	}

	void OnEnable () {
		updatetext ();
	}

	public void updatetext(){
		// Salary is rounded to a whole number, so 12.6 shows as "$13 K/" followed by the localized
		// term for Month.
		name.text = myname + " | $" + salary.ToString ("0") + " K/"+I2.Loc.LocalizationManager.GetTermTranslation("Month", false);
		pic.spriteName = picnum.ToString ();
	}

	public void fireme(){
		// The static employeeinuse tells the next panel which employee to act on. Panel 5 is
		// opened for firing and panel 3 for training, on the employeewindowhandler five levels up.
		employeedatahandler.employeeinuse = mynum;
		transform.parent.parent.parent.parent.parent.gameObject.GetComponent<employeewindowhandler> ().changepanel2 (5);
	}

	public void trainme(){
		employeedatahandler.employeeinuse = mynum;
		transform.parent.parent.parent.parent.parent.gameObject.GetComponent<employeewindowhandler> ().changepanel2(3);
	}

	public void updateteam(){
		myteam = UIButton.current.gameObject.GetComponent<mynumber> ().num;

		for(int i = 0; i < teambuttons.Length; i ++){
			teambuttons[i].GetComponent<UIButton>().isEnabled = true;
		}
		teambuttons [myteam].GetComponent <UIButton> ().isEnabled = false;
		
		globs.employeeteam [mynum] = myteam;
	}

	public void updatetask(){
		mytask = UIButton.current.gameObject.GetComponent<mynumber> ().num;
		globs.employeetask[mynum] = mytask;

		for(int i = 0; i < tasks.Length; i++){
			tasks[i].GetComponent<UIButton>().isEnabled = true;
		}
		// Task values 0 to 2 disable their own button, and any value above 2 disables tasks[3], so
		// a task of 5 marks the fourth button.
		if (mytask < 2) {
			tasks [mytask].GetComponent <UIButton> ().isEnabled = false;
		} else if (mytask == 2) {
			tasks[2].GetComponent <UIButton> ().isEnabled = false;
		} else{tasks[3].GetComponent <UIButton> ().isEnabled = false;}
	}
}
