/*
 * Every 0.33 seconds, shows globs.money on the label with two decimals, a dollar sign and a K
 * suffix.
 */
using UnityEngine;
using I2.Loc;
using InControl;

public class UpdateMoneyText : MonoBehaviour {


	_Main globs;


	void Start () {
		
		globs = _Main.vars();



		
		InvokeRepeating("upd", 0.33f, 0.33f);
			
			
			
	}
	

	public void upd(){

	
		GetComponent<UILabel>().text = "$" + globs.money.ToString("N2")+"K";

	
	
				
	}

}
