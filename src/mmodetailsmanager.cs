/*
 * Shows and changes the upkeep level of the MMO whose index is held in
 * mmopanelmanager.me.workingonmmonum, and can take that MMO off sale. OnEnable works out three
 * monthly costs from the game's first-day sales, writes the label for the current level, turns the
 * update button on or off from the project slots, and hides each arrow at its end of the 0..2
 * range. left and right change the level, copy the matching cost into monthlyupkeepcost, save, and
 * then redraw through OnEnable.
 */
using UnityEngine;

public class mmodetailsmanager : MonoBehaviour {

	public UILabel upkeeplevel;
	public GameObject promotion;
	public GameObject createupdate;
	public GameObject endmmosale;
	public UILabel profit;
	public GameObject leftar;
	public GameObject rightar;
	public _Main globs;
	/// <summary>
	/// One cost per upkeep level 0, 1 and 2, in thousands per month; left and right read the values
	/// from the most recent OnEnable.
	/// </summary>
	public float[] supportlevelcosts = new float[3];
	void OnEnable () {
		globs = _Main.vars();

		// Each level is a base plus a multiple of first-day sales: with firstdaysalenumber 10 the
		// costs are 56, 83 and 127.
		supportlevelcosts[0] = (6+GameSaleHandler.me.mmogames[mmopanelmanager.me.workingonmmonum].firstdaysalenumber*5f);
		supportlevelcosts[1] = (10+GameSaleHandler.me.mmogames[mmopanelmanager.me.workingonmmonum].firstdaysalenumber*7.3f);
		supportlevelcosts[2] = (16+GameSaleHandler.me.mmogames[mmopanelmanager.me.workingonmmonum].firstdaysalenumber*11.1f);

		// Term keys count from one, so level 0 shows the term upkeep1.
		upkeeplevel.text = I2.Loc.LocalizationManager.GetTermTranslation("upkeep"+(GameSaleHandler.me.mmogames[mmopanelmanager.me.workingonmmonum].upkeeplevel+1))+"\n$"+supportlevelcosts[GameSaleHandler.me.mmogames[mmopanelmanager.me.workingonmmonum].upkeeplevel].ToString("N2")+"K / "+I2.Loc.LocalizationManager.GetTermTranslation("Month");

		// A slot passes only if it is not of type 5 and is either idle (0) or on another project
		// number. Any slot of type 5, or any busy slot whose project number matches this MMO,
		// turns the button off.
		if ((globs.workingOnProject[0] != 5 && (globs.projectnumber[0] != mmopanelmanager.me.workingonmmonum || globs.workingOnProject[0] == 0)) && (globs.workingOnProject[1] != 5 && (globs.projectnumber[1] != mmopanelmanager.me.workingonmmonum || globs.workingOnProject[1] == 0)) && (globs.workingOnProject[2] != 5 && (globs.projectnumber[2] != mmopanelmanager.me.workingonmmonum || globs.workingOnProject[2] == 0))) createupdate.GetComponent<UIButton>().isEnabled = true;
		else createupdate.GetComponent<UIButton>().isEnabled = false;

		if(GameSaleHandler.me.mmogames[mmopanelmanager.me.workingonmmonum].upkeeplevel <= 0) leftar.SetActive(false);
		else leftar.SetActive(true);

		if(GameSaleHandler.me.mmogames[mmopanelmanager.me.workingonmmonum].upkeeplevel >= 2) rightar.SetActive(false);
		else rightar.SetActive(true);
	}

	public void left(){
		if(GameSaleHandler.me.mmogames[mmopanelmanager.me.workingonmmonum].upkeeplevel > 0){
			GameSaleHandler.me.mmogames[mmopanelmanager.me.workingonmmonum].upkeeplevel--;
			// The cost is read after the decrement, so it matches the new level.
			GameSaleHandler.me.mmogames[mmopanelmanager.me.workingonmmonum].monthlyupkeepcost = supportlevelcosts[GameSaleHandler.me.mmogames[mmopanelmanager.me.workingonmmonum].upkeeplevel];
			_SaveManager.Save(GameSaleHandler.me);
		}
		OnEnable();
	}

	public void right(){
		if(GameSaleHandler.me.mmogames[mmopanelmanager.me.workingonmmonum].upkeeplevel < 2){
			GameSaleHandler.me.mmogames[mmopanelmanager.me.workingonmmonum].upkeeplevel++;
			GameSaleHandler.me.mmogames[mmopanelmanager.me.workingonmmonum].monthlyupkeepcost = supportlevelcosts[GameSaleHandler.me.mmogames[mmopanelmanager.me.workingonmmonum].upkeeplevel];
			_SaveManager.Save(GameSaleHandler.me);
		}
		OnEnable();
	}

	public void removeconfirm(){
		if(globs.workingOnProject[0] == 5 && globs.projectnumber[0] == mmopanelmanager.me.workingonmmonum){
			globs.workingOnProject[0] = 0;
			globs.projectnumber[0] = 0;
		}
		if(globs.workingOnProject[1] == 5 && globs.projectnumber[1] == mmopanelmanager.me.workingonmmonum){
			globs.workingOnProject[1] = 0;
			globs.projectnumber[1] = 0;
		}
		if(globs.workingOnProject[2] == 5 && globs.projectnumber[2] == mmopanelmanager.me.workingonmmonum){
			globs.workingOnProject[2] = 0;
			globs.projectnumber[2] = 0;
		}
		// The message is built before the entries are nulled below, because it reads the game's
		// name and total money from them.
		_messageHandler.NewMessageUnimportant(GameSaleHandler.me.mmogamehandlers[mmopanelmanager.me.workingonmmonum].gamename, I2.Loc.LocalizationManager.GetTermTranslation("gameoffsale")+" $"+GameSaleHandler.me.mmogames[mmopanelmanager.me.workingonmmonum].totalmoney.ToString("N2")+"K");
		_SaveManager._save();
		GameSaleHandler.me.mmoonsale[mmopanelmanager.me.workingonmmonum] = false;
		GameSaleHandler.me.mmogamesinprogress[mmopanelmanager.me.workingonmmonum]=-1;
		GameSaleHandler.me.mmogames[mmopanelmanager.me.workingonmmonum] = null;
		GameSaleHandler.me.mmogamehandlers[mmopanelmanager.me.workingonmmonum] = null;
		_SaveManager._save();
		createprojectwindowhandler.me.DeactivateWindow();
	}
}
