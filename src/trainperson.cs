/*
 * A training button for type 1, 2 or 3, which cost 10, 40 or 120; any other type costs 0. Update
 * enables the button only when money covers the cost. OnClick pays, trains through
 * employeedatahandler and switches the employee window to panel 0.
 */
using UnityEngine;

public class trainperson : MonoBehaviour {

public int mytype;
private _Main globs;

void Update () {

int cost = 0;

switch(mytype)
	{
	case 1:
	cost = 10;
	break;
	
	case 2:
	cost = 40;
	break;
	
	case 3:
	cost = 120;
	break;
	}

globs = _Main.vars();
if(globs.money < cost)
{
GetComponent<UIButton>().isEnabled = false;
}
else
{
GetComponent<UIButton>().isEnabled = true;
}

}

void OnClick () {
int cost = 0;

switch(mytype)
	{
	case 1:
	cost = 10;
	break;
	
	case 2:
	cost = 40;
	break;
	
	case 3:
	cost = 120;
	break;
	}

globs.money = globs.money - cost;

employeedatahandler.TrainPerson(mytype);
transform.parent.parent.parent.parent.parent.gameObject.GetComponent<employeewindowhandler>().changepanel2(0);
}
}
