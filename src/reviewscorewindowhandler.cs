/*
 * Shows a saved game's review scores and their average, pausing until closed.
 */
using UnityEngine;

public class reviewscorewindowhandler : MonoBehaviour {

	private GameObject window;
	public GameObject[] Reviews;
	public UILabel averagescore;
	public UILabel header;
	public static reviewscorewindowhandler me;
	
	
	void Start() {
		window = transform.GetChild(0).gameObject;
		me = this;
	}
	public void ActivateWindow(int gamenum){
		newgamehandler game = _SaveManager.LoadGameData(gamenum);
		header.text = game.gamename;
		SpeedControls.statpause();
		float totalscore = 0;
		// Reviews must not have more than four entries, the size of the game's review arrays.
		for(int i = 0; i < Reviews.Length; i++){
			Reviews[i].transform.GetChild(0).gameObject.GetComponent<UILabel>().text = game.reviews[i].ToString() + " / 10";
			Reviews[i].transform.GetChild(1).gameObject.GetComponent<UILabel>().text = I2.Loc.LocalizationManager.GetTermTranslation(game.reviewtext[i]);
			totalscore += game.reviews[i];
		}
		// Always divided by 4: scores 7, 8, 6, 9 give 30 / 4 = 7.5.
		averagescore.text = I2.Loc.LocalizationManager.GetTermTranslation("Score: ") + (totalscore/4f).ToString("N1") + " / 10";
		window.SetActive(true);
	}
	public void DeactivateWindow(){
		SpeedControls.statnormal();
		window.SetActive(false);
	}
}
