using UnityEngine;

/// <summary>
/// The ticker: its four child panels take turns, one shown at a time, while nothing is busy and the
/// scroll is not paused. Each online game on sale gets a turn of its own on salesinfopane.me.
/// </summary>
public class ScrollPanelManager : MonoBehaviour {

	public static ScrollPanelManager me;
	public bool pausedscroll;
	public float turntime = 5;
	public int turn = -1;
	_Main globs;

	void Awake(){
		me = this;
	}

	void Start(){
		globs = _Main.vars();
		InvokeRepeating("nextturn", turntime, turntime);
	}

	public void nextturn(){
		if(globs.busy || pausedscroll){
			return;
		}
		// Turns 0 to 3 are the panels, 4 and 5 the two online-game slots.
		turn = (turn + 1) % 6;
		if(turn >= 4){
			if(GameSaleHandler.me.mmogamesinprogress[turn - 4] >= 0 && GameSaleHandler.me.mmoonsale[turn - 4]){
				globs.busy = true;
				salesinfopane.me.gamenumber = turn - 4;
				salesinfopane.me.cycle();
				return;
			}
			if(turn == 4){
				nextturn();
				return;
			}
			turn = 0;
		}
		for(int i = 0; i < 4; i++){
			transform.GetChild(i).gameObject.GetComponent<UIPanel>().alpha = 0;
		}
		TweenAlpha.Begin(transform.GetChild(turn).gameObject, 0.5f, 1);
	}
}
