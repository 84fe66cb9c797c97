/*
 * Lists the two MMO slots that are on sale as buttons labelled with the game name. A click stores
 * that button's mynumber as workingonmmonum, which the details panel then uses as its index, and
 * switches to panel 11.
 */
using UnityEngine;

public class mmopanelmanager : MonoBehaviour {

	public GameObject[] mmobuttons;
	public static mmopanelmanager me;
	public int workingonmmonum = -1;
	_Main globs;

	void OnEnable() {
		me = this;
		globs = _Main.vars();
		// Cleared on every open, so a stale choice cannot carry over before a button is clicked.
		workingonmmonum = -1;

		if(GameSaleHandler.me.mmoonsale[0]){
			newgamehandler game = GameSaleHandler.me.mmogamehandlers[0];
			mmobuttons[0].SetActive(true);

			mmobuttons[0].transform.GetChild(0).gameObject.GetComponent<UILabel>().text = game.gamename;
		}else{
			mmobuttons[0].SetActive(false);
		}
		
		if(GameSaleHandler.me.mmoonsale[1]){
			newgamehandler game = GameSaleHandler.me.mmogamehandlers[1];
			mmobuttons[1].SetActive(true);
			
			mmobuttons[1].transform.GetChild(0).gameObject.GetComponent<UILabel>().text = game.gamename;
		}else{
			mmobuttons[1].SetActive(false);
		}
	}

	public void mmochosen(){
		workingonmmonum = UIButton.current.gameObject.GetComponent<mynumber>().num;
		createprojectwindowhandler.me.changepanel2(11);
	}
}
