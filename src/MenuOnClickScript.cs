/*
 * Click handler that either loads scene index 5 or moves the main menu to a page.
 */
using UnityEngine;

public class MenuOnClickScript : MonoBehaviour {

    public int gotothispage;
    public bool resetmain;


    void OnClick(){
        if(resetmain)
			Application.LoadLevel (5);
        else
        MainMenuController.gotopage(gotothispage);
    }



}
