/*
 * Runs daily sales for up to eight ordinary games and two MMO games held in fixed slots. Each slot
 * pairs a sales-numbers record, loaded by game id, with that game's design data. Loadgame puts a
 * game id into the first free slot, upd reloads every occupied slot from saved data, and dosales
 * moves every active slot on by one day, pays revenue into the shared _Main globals and saves the
 * record. A single static instance is kept in me, and Awake may swap it for a saved one. Ordinary
 * games leave their slot when revenue falls too low or at day 139.
 */
using UnityEngine;

public class GameSaleHandler : MonoBehaviour {
	/// <summary>
	/// Static instance; only the first Awake to run sets it.
	/// </summary>
	public static GameSaleHandler me;
	private _Main globs;

	/// <summary>
	/// Slot table of game ids, where -1 marks a free slot; slot i's records sit at the same index
	/// in games and gamehandlers.
	/// </summary>
	public int[] gamesinprogess = new int[]{-1,-1,-1,-1,-1,-1,-1,-1};

	public GameSalesNumbers[] games = new GameSalesNumbers[8]; 
	public newgamehandler[] gamehandlers = new newgamehandler[8];

	public newgamehandler[] mmogamehandlers = new newgamehandler[2];
	public MMOGameSaleNumbers[] mmogames = new MMOGameSaleNumbers[2]; 

	/// <summary>
	/// MMO slot table of game ids, -1 for free; mmoonsale decides whether an occupied slot earns
	/// anything in dosales.
	/// </summary>
	public int[] mmogamesinprogress = new int[]{-1,-1};
	public bool[] mmoonsale = new bool[2];

	void Awake(){
		globs = _Main.vars ();

		// A later instance leaves me pointing at the first one. When reloadgsh is set, the saved
		// handler replaces this instance as me, and the flag is cleared so later Awake calls do
		// not reload again.
		if (me == null) {
			me = this;
			if(globs.reloadgsh){
				me = _SaveManager.LoadGSH();
				globs.reloadgsh = false;
			}
		}
	}

	/// <summary>
	/// Reloads both record kinds for every occupied slot by game id so the arrays match the id
	/// tables; free slots keep whatever they held.
	/// </summary>
	public void upd(){
		for(int i = 0; i < gamesinprogess.Length; i++){
			if(gamesinprogess[i] >= 0){
				games[i] = _SaveManager.LoadGSN(gamesinprogess[i]);
				gamehandlers[i] = _SaveManager.LoadGameData(gamesinprogess[i]);
			}
		}

		for(int i = 0; i < mmogamesinprogress.Length; i++){
			if(mmogamesinprogress[i] >= 0){
				mmogames[i] = _SaveManager.MMOLoadGSN(mmogamesinprogress[i]);
				mmogamehandlers[i] = _SaveManager.LoadGameData(mmogamesinprogress[i]);
			}
		}
	}

	/// <summary>
	/// Raises an MMO's revenue, capped by its baseline, and grows the baseline by 35%. Example:
	/// basefirstday 10 and prevrev 4 give min(4×2.2+10×0.2, 10×1.15) = min(10.8, 11.5) = 10.8.
	/// basefirstday is first copied from firstdaysalenumber if still zero.
	/// </summary>
	public void mmoupdatebump(int num){
		if(mmogames[num].basefirstday == 0){
			mmogames[num].basefirstday = mmogames[num].firstdaysalenumber;
		}
		mmogames[num].prevrev = Mathf.Min(mmogames[num].prevrev * 2.2f + mmogames[num].basefirstday*0.2f, mmogames[num].basefirstday * 1.15f);
		mmogames[num].firstdaysalenumber = mmogames[num].firstdaysalenumber * 1.35f;
	}

	/// <summary>
	/// globs is refreshed here because money, fans and monthly totals are written to it.
	/// </summary>
	public void dosales(){
		globs = _Main.vars ();

		for(int i = 0; i < mmogamesinprogress.Length; i++){
			if(mmogamesinprogress[i] >= 0 && mmoonsale[i]){

				// A zero prevrev marks an MMO not yet started: this call sets its opening revenue,
				// baseline and upkeep only, with no payment, save or daynum increase.
				if(mmogames[i].prevrev == 0){
					// Base rate chosen by overall review score band, higher scores giving larger
					// rates.
					float rev = 0.62f;
					if(mmogamehandlers[i].overallrev >= 9.5f){
						rev = 0.55f;
					}else if(mmogamehandlers[i].overallrev >= 9.0f){
						rev = 0.45f;
					}else if(mmogamehandlers[i].overallrev >= 8.5f){
						rev = 0.42f;
					}else if(mmogamehandlers[i].overallrev >= 8.0f){
						rev = 0.38f;
					}else if(mmogamehandlers[i].overallrev >= 7.5f){
						rev = 0.33f;
					}else if(mmogamehandlers[i].overallrev >= 6.8f){
						rev = 0.26f;
					}else if(mmogamehandlers[i].overallrev >= 5.8f){
						rev = 0.19f;
					}else if(mmogamehandlers[i].overallrev >= 4.5f){
						rev = 0.14f;
					}else if(mmogamehandlers[i].overallrev >= 3f){
						rev = 0.09f;
					}else if(mmogamehandlers[i].overallrev >= 1.6f){
						rev = 0.05f;
					}else{
						rev = 0.04f;
					}
					if(globs.industrytrend == mmogamehandlers[i].genre){
						rev += 0.05f;
					}
					// Fan bonus adds rev times 1 to 1.5, with fans counted up to ten million.
					rev += rev * (1.0f + (Mathf.Min(globs.fansnum, 10000000.0f) / 20000000.0f));
					// Takes the larger of the start-money estimate and a random share of
					// development expenses, then a third of it. A review average of at most 5.5
					// cuts it to 35%, at most 7.5 to 68%.
					mmogames[i].prevrev = 0.33f * Mathf.Max(mmogames[i].startmoney * mmogames[i].decayrate * rev * 0.997f, Random.Range(mmogamehandlers[i].expenses * 0.90f / 330.0f, mmogamehandlers[i].expenses * 1.45f / 330.0f));
					if((mmogamehandlers[i].reviews[0] + mmogamehandlers[i].reviews[1] + mmogamehandlers[i].reviews[2] + mmogamehandlers[i].reviews[3]) / 4.0f  <= 5.5f){
						mmogames[i].prevrev = mmogames[i].prevrev * 0.35f;
					}else if((mmogamehandlers[i].reviews[0] + mmogamehandlers[i].reviews[1] + mmogamehandlers[i].reviews[2] + mmogamehandlers[i].reviews[3]) / 4.0f  <= 7.5f){
						mmogames[i].prevrev = mmogames[i].prevrev * 0.68f;
					}

					// firstdaysalenumber is the baseline for the revenue floor, daily growth and
					// upkeep cost.
					mmogames[i].firstdaysalenumber = mmogames[i].prevrev * 0.7f;

					mmogames[i].monthlyupkeepcost = 6f + mmogames[i].firstdaysalenumber*3f;

					if(mmogames[i].basefirstday == 0){
						mmogames[i].basefirstday = mmogames[i].firstdaysalenumber;
					}
				}else{

					// Higher upkeep levels slow revenue decay; any other level uses 1.0.
					float upkeep = 1.0f;
					switch(mmogames[i].upkeeplevel){
						case 0:
							upkeep = 0.99f;
							break;
						case 1:
							upkeep = 0.9925f;
							break;
						case 2:
							upkeep = 0.995f;
							break;
					}

					// When globs.weeks mod 336 is 323 to 335, revenue grows 0.2% instead of
					// decaying.
					if(globs.weeks % 336 > 322){
						mmogames[i].prevrev = mmogames[i].prevrev * 1.002f * upkeep;
					}else{
						// Decay applies every second day in hard mode and every third day
						// otherwise.
						if(globs.hardmode){
							if(mmogames[i].daynum % 2 == 0){
								mmogames[i].prevrev = mmogames[i].prevrev * mmogames[i].decayrate * upkeep;
							}
						}else{
							if(mmogames[i].daynum % 3 == 0){
								mmogames[i].prevrev = mmogames[i].prevrev * mmogames[i].decayrate * upkeep;
							}
						}
					}

					if(Random.Range(0,15) == 0){
						mmogames[i].prevrev = mmogames[i].prevrev * Random.Range(1.005f,1.02f);
					}

					// Revenue is not left below 10% of the baseline; it is reset to 9–12% of it.
					if(mmogames[i].prevrev < mmogames[i].firstdaysalenumber * 0.1f){
						mmogames[i].prevrev = mmogames[i].firstdaysalenumber * Random.Range(0.09f,0.12f);
					}
					
					// The 20 weekly buckets are filled by daynum/7 until day 140. From then, every
					// seventh day shifts them left and clears the last, keeping the latest 20
					// weeks.
					if(mmogames[i].daynum >= 140){
						if(mmogames[i].daynum % 7 == 0){
							for(int j = 0; j < mmogames[i].weeklysales.Length-1; j++){
								mmogames[i].weeklysales[j] = mmogames[i].weeklysales[j+1];
								mmogames[i].weeklyexpenses[j] = mmogames[i].weeklyexpenses[j+1];
							}
							mmogames[i].weeklyexpenses[19] = 0;
							mmogames[i].weeklysales[19] = 0;
						}
						mmogames[i].weeklysales[19] += mmogames[i].prevrev;
						mmogames[i].weeklyexpenses[19] += mmogames[i].monthlyupkeepcost / 28;
					}else{
						mmogames[i].weeklysales[(Mathf.FloorToInt(mmogames[i].daynum / 7))] += mmogames[i].prevrev;
						mmogames[i].weeklyexpenses[(Mathf.FloorToInt(mmogames[i].daynum / 7))] += mmogames[i].monthlyupkeepcost / 28;
					}

					// weeksales and weekexpense restart every seventh day.
					if(mmogames[i].daynum % 7 == 0){
						mmogames[i].weekexpense = 0;
						mmogames[i].weeksales = 0;
					}

					// Upkeep is charged daily as a 28th of the monthly cost.
					mmogames[i].weekexpense += mmogames[i].monthlyupkeepcost / 28;
					mmogames[i].weeksales += mmogames[i].prevrev;

					// Dividing by 0.04–0.10 gives 10 to 25 fans per unit of revenue.
					globs.fansnum += mmogames[i].prevrev / Random.Range(0.04f, 0.10f);
					mmogames[i].totalmoney += mmogames[i].prevrev;
					mmogames[i].totalexpenses += mmogames[i].monthlyupkeepcost / 28;
					globs.monthothercost += mmogames[i].monthlyupkeepcost / 28;

					globs.monthgamerev += mmogames[i].prevrev;
					globs.money -= mmogames[i].monthlyupkeepcost / 28;

					// Once lifetime revenue exceeds development expenses and shares are sold, only
					// the unsold part of revenue reaches money and the rest is booked as other
					// cost. sharemessage makes the notice appear once per game.
					if(mmogames[i].totalmoney > mmogamehandlers[i].expenses && globs.soldshares > 0){
						globs.money += mmogames[i].prevrev * (1.0f - (globs.soldshares / 100.0f));
						globs.monthothercost += mmogames[i].prevrev * (globs.soldshares / 100.0f);
						if(!mmogames[i].sharemessage){
							mmogames[i].sharemessage = true;
							_messageHandler.NewMessageUnimportant(mmogamehandlers[i].gamename + " " + I2.Loc.LocalizationManager.GetTermTranslation("sharesprofitt"), I2.Loc.LocalizationManager.GetTermTranslation("sharesprofitb") + " " + globs.soldshares.ToString() + "%");
						}
					}else{
						globs.money += mmogames[i].prevrev;
					}

					// Baseline grows about 0.09% a day, and upkeep is recomputed from it by level.
					mmogames[i].firstdaysalenumber = mmogames[i].firstdaysalenumber * 1.000895f;

					switch(mmogames[i].upkeeplevel){
						case 0:
							mmogames[i].monthlyupkeepcost = 6f + me.mmogames[i].firstdaysalenumber*5f;
							break;
						case 1:
							mmogames[i].monthlyupkeepcost = 10f + me.mmogames[i].firstdaysalenumber*7.3f;
							break;
						case 2:
							mmogames[i].monthlyupkeepcost = 16f + me.mmogames[i].firstdaysalenumber*11.1f;
							break;
					}

					mmogames[i].daynum ++;

					_SaveManager.Save(mmogames[i], mmogames[i].gamenum);
				}
			}
				
		}

		for(int i = 0; i < gamesinprogess.Length; i++){
			if(gamesinprogess[i] >= 0){
				// First pass for an ordinary game sets opening revenue only; later calls take the
				// daily branch.
				if(games[i].prevrev == 0){
					float rev = 0.09f;
					print (gamehandlers[i].overallrev + " first overall");
					if(gamehandlers[i].overallrev >= 9.5f){
						rev = 0.7f;
					}else if(gamehandlers[i].overallrev >= 9.0f){
						rev = 0.5f;
					}else if(gamehandlers[i].overallrev >= 8.5f){
						rev = 0.44f;
					}else if(gamehandlers[i].overallrev >= 8.0f){
						rev = 0.4f;
					}else if(gamehandlers[i].overallrev >= 7.5f){
						rev = 0.31f;
					}else if(gamehandlers[i].overallrev >= 6.8f){
						rev = 0.235f;
					}else if(gamehandlers[i].overallrev >= 5.8f){
						rev = 0.15f;
					}else if(gamehandlers[i].overallrev >= 4.5f){
						rev = 0.11f;
					}else if(gamehandlers[i].overallrev >= 3f){
						rev = 0.04f;
					}else if(gamehandlers[i].overallrev >= 1.6f){
						rev = 0.02f;
					}else{
						rev = 0.01f;
					}
					if(globs.industrytrend == gamehandlers[i].genre){
						rev += 0.05f;
					}
					// Example: overall 8.2 gives 0.4, a matching trend makes 0.45, and five
					// million fans add 0.45×1.25, giving 1.0125 before start money and decay rate
					// scale it.
					rev += rev * (1.0f + (Mathf.Min(globs.fansnum, 10000000.0f) / 20000000.0f));
					games[i].prevrev = games[i].startmoney * games[i].decayrate * rev;
					if(globs.hardmode){
						games[i].prevrev = games[i].prevrev * 0.75f;
					}

					float reviews = ((gamehandlers[i].reviews[0] + gamehandlers[i].reviews[1] + gamehandlers[i].reviews[2] + gamehandlers[i].reviews[3]) / 4);
					float expenses = gamehandlers[i].expenses;
					// Opening revenue is capped by a random ceiling from expenses scaled by
					// overall score. Example: expenses 700 and score 7 give 140, so the cap lies
					// between 17.04 and 31.04.
					expenses *= gamehandlers[i].overallrev / 3.5f / 10;
					float maxrevpossible = Random.Range(expenses * 2.8f/23, expenses * 5.1f/23);
					if(games[i].prevrev > maxrevpossible){
						games[i].prevrev = maxrevpossible;
					}

					if(gamehandlers[i].overallrev < 0){
						games[i].prevrev = games[i].prevrev * 0.35f;
					}
				}else{
					// Decay rate is cut permanently on days 12, 30 and 45, so sales fall faster
					// over time.
					if(games[i].daynum == 12){
						games[i].decayrate = games[i].decayrate * 0.95f;
					}
					if(games[i].daynum == 30){
						games[i].decayrate = games[i].decayrate * 0.94f;
					}
					if(games[i].daynum == 45){
						games[i].decayrate = games[i].decayrate * 0.925f;
					}

					float popularitylift = 1.0f;

					// Active popularity drains by 0.004–0.032 for each game processed, floored at
					// 0, and lifts this game's revenue 2–5%.
					if(globs.popularity > 0.0f){
						globs.popularity = Mathf.Max(0 , globs.popularity - Random.Range(0.004f, 0.032f));
						popularitylift = 1 + Random.Range(0.02f, 0.05f);
					}

					// daynum is at most 138 here because the game leaves sale at 139, so the
					// weekly index stays within 0 to 19.
					if(globs.weeks % 336 > 322){
						games[i].prevrev = games[i].prevrev * 1.006f * popularitylift;
						games[i].weeklysales[(Mathf.FloorToInt((games[i].daynum / 7)))] += games[i].prevrev;
					}else{
						int lostmoneydayrate = 6;

						if(globs.hardmode){
							lostmoneydayrate = 10;
						}

						// Integer Random.Range excludes 10, so decay happens on 60% of days, or
						// every day in hard mode.
						if(Random.Range(0,10) < lostmoneydayrate){
							games[i].prevrev = (games[i].prevrev * popularitylift) * games[i].decayrate * (0.99f + -Random.Range(0.000024f, 0.00556f));
						}else{
							games[i].prevrev = games[i].prevrev;
						}
						games[i].weeklysales[(Mathf.FloorToInt((games[i].daynum / 7)))] += games[i].prevrev;
					}

					globs.fansnum = globs.fansnum + (games[i].prevrev / Random.Range(0.04f, 0.10f));
					games[i].totalmoney += games[i].prevrev;
					globs.monthgamerev += games[i].prevrev;

					// Same share split and one-time notice as for MMO games.
					if(games[i].totalmoney > gamehandlers[i].expenses && globs.soldshares > 0){
						globs.money += games[i].prevrev * (1.0f - (globs.soldshares / 100.0f));
						globs.monthothercost += games[i].prevrev * (globs.soldshares / 100.0f);
						if(!games[i].sharemessage){
							games[i].sharemessage = true;
							_messageHandler.NewMessageUnimportant(gamehandlers[i].gamename + " " + I2.Loc.LocalizationManager.GetTermTranslation("sharesprofitt"), I2.Loc.LocalizationManager.GetTermTranslation("sharesprofitb") + " " + globs.soldshares.ToString() + "%");
						}
					}else{
						globs.money += games[i].prevrev;
					}
					// Submitted on every call once total revenue reaches 1000.
					if(games[i].totalmoney >= 1000){
						OnlineHandler.submitachievements(2);
					}
					games[i].daynum ++;

					_SaveManager.Save(games[i], games[i].gamenum);

					// Leaving sale records the week in offmarketday, then clears both records and
					// the id so Loadgame can reuse the slot.
					if(games[i].prevrev < 0.005f || games[i].daynum >= 139){
						_messageHandler.NewMessageUnimportant(gamehandlers[i].gamename, I2.Loc.LocalizationManager.GetTermTranslation("gameoffsale") + " $" + games[i].totalmoney.ToString("N2") + "K");
						gamehandlers[i].offmarketday = (int)globs.weeks;
						gamehandlers[i] = null;
						games[i] = null;
						gamesinprogess[i]= -1;
					}
				}
			}
		}
	}

	/// <summary>
	/// Fills the first free slot; if all eight are taken nothing is added, and duplicate ids are
	/// not checked.
	/// </summary>
	public void Loadgame(int num){
		for(int i = 0; i < gamesinprogess.Length; i++){
			if(gamesinprogess[i] == -1){
				gamesinprogess[i] = num;
				games[i] = _SaveManager.LoadGSN(num);
				gamehandlers[i] = _SaveManager.LoadGameData(num);
				i = 1000;
				break;
			}
		}
	}

}

/// <summary>
/// Saved sales state for one ordinary game; weeklysales holds 20 weekly totals indexed by daynum/7.
/// </summary>
public class GameSalesNumbers : MonoBehaviour {
	public int startsaledate;
	public float salesoverarray;
	public float decayrate;
	public int daynum;
	public float prevrev;
	public int gamenum = -1;
	public float consolesalescurrrent;
	public float[] weeklysales = new float[20];
	public float startmoney;
	public float totalmoney;

	public bool sharemessage;
}
