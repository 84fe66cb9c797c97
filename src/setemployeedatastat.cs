/*
 * On click, sets employeedatahandler's stat in use to mystatnum and switches the employee window,
 * five levels up, to panel 4.
 */
using UnityEngine;

public class setemployeedatastat : MonoBehaviour {

public int mystatnum;

void OnClick()
{
employeedatahandler.statinuse = mystatnum;
transform.parent.parent.parent.parent.parent.gameObject.GetComponent<employeewindowhandler>().changepanel2(4);
}

}
