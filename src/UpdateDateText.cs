/*
 * Shows the in-game date on a label and drives the game clock from the shared state returned by
 * _Main.vars(). upd redraws the date every 0.33 seconds. timer advances weeks by one every 2
 * seconds and runs the events tied to that tick. Checks placed before the increment see the old
 * week, and checks after it see the new one.
 */
using UnityEngine;
using I2.Loc;
using System.Linq;
using InControl;

public class UpdateDateText : MonoBehaviour {


	_Main globs;

	public bool amdate = true;

	void Start () {

		// Any system language other than English switches the label to day/month/year order.
		if(Application.systemLanguage != SystemLanguage.English){
			amdate = false;
			
		}


		globs = _Main.vars();



		// Both repeating calls read globs, so they are started only after it is set just above.
		InvokeRepeating("upd", 0.33f, 0.33f);
		InvokeRepeating("timer", 2f, 2f);

		if(_SaveManager.LoadBoolOutside("nomusic")){
			mymusicplayer.nomusic = true;
		}else{
			mymusicplayer.nomusic = false;
		}

		if(_SaveManager.LoadBoolOutside("soundoff")){
			AudioListener.pause = true;
		}else{
			AudioListener.pause = false;
		}
	}


	public void upd(){
		int year;
		int month;
		
		// A year has 12 months of 28 weeks, 336 weeks in all; for weeks = 700 this gives day 1,
		// month 2, year 1972.
		int day = (int)(globs.weeks%28)+1;
		year = Mathf.FloorToInt(globs.weeks/336f)+1970;
		month = Mathf.FloorToInt(globs.weeks/28f)%12+1;

		if(amdate){
			GetComponent<UILabel>().text = month+"/"+day+"/"+year;
		}else{
			GetComponent<UILabel>().text = day+"/"+month+"/"+year;
		}
	}


	public void timer(){



		//once a year, mid-year
		if(globs.weeks%336 == 168 && globs.weeks>300){

			ExpoWindow.me.ActivateWindow();

		}


		if(globs.money > 1000000){
			OnlineHandler.submitachievements(10);
		}


		// Moving ratemeday 2000 weeks ahead means the dialog shows again only 2000 weeks later.
		if(globs.ratemeday == globs.weeks) {

			OnlineHandler.rateappdialog();
			globs.ratemeday += 2000;
		}


			if(globs.weeks%336 == 334){	//means its the second to last week of the year
				
				string goodmessage = LocalizationManager.GetTermTranslation("winnerforyearis") + "\n";
				
				if(globs.GOTY >= 0){	//this means we got goty
					newgamehandler yourgoty = _SaveManager.LoadGameData(globs.GOTY);
					goodmessage += yourgoty.gamename + "! " +LocalizationManager.GetTermTranslation("Congratulations");
					
					globs.GOTY = -1;	//set it back to current
					
					globs.money += 350;
				}else{
					goodmessage +=  LocalizationManager.GetTermTranslation("gotylost");
					globs.GOTY = -1;
				}
				
				
				_messageHandler.NewMessage(LocalizationManager.GetTermTranslation("goty"), goodmessage,"award");
				
				
			}


			if(globs.weeks == 400){
				_messageHandler.NewMessage(LocalizationManager.GetTermTranslation("gamingexpo"), LocalizationManager.GetTermTranslation("expocoming"),"important");
			}

			
			// Every check below this line sees the incremented week.
			globs.weeks ++;



			// Popularity and fans shrink by a random amount each tick and are clamped at zero.
			globs.popularity = Mathf.Max(globs.popularity - Random.Range(0.00082f, 0.0032f), 0f);

			globs.fansnum = Mathf.Max(0f,  globs.fansnum - Random.Range(0f, 1.35f));


			GameSaleHandler.me.dosales();


			sidesalemanager.me.oncepersecond();

			loanmanager.loancheck();


		if(_SaveManager.loadresearch(43)){
			globs.teamsunlocked[1] = true;

		}
		if(_SaveManager.loadresearch(44)){
			globs.teamsunlocked[2] = true;
		}



			// A negative balance sets a deadline 29 weeks ahead, and gameoveron stays nonzero
			// until that week is checked below.
			if(globs.money < 0 && globs.gameoveron == 0){
				_messageHandler.NewMessage(LocalizationManager.GetTermTranslation("gameoverheader"), LocalizationManager.GetTermTranslation("gameovertitle"),"highrescoin");
				globs.gameoveron = Mathf.FloorToInt(globs.weeks+29);
			}

			if(globs.weeks == 15600){
				_messageHandler.NewMessage(LocalizationManager.GetTermTranslation("Congratulations"), LocalizationManager.GetTermTranslation("gamewon"),"important");
			}




			// Every 28 weeks, the salary of each active employee is paid and added to the running
			// salary total.
			if(globs.weeks%28 == 0){








				for(int i = 0; i < globs.employeeactive.Length; i ++){
					if(globs.employeeactive[i]){
						globs.money -= globs.salary[i];
						globs.monthsalary += globs.salary[i];
					}
				}
				
			

			CustomHardwareSaleManager.me.UpdateSaleNumConsoles();


			
				//announce consoles
				
				for(int i = 2; i < staticglobs.consoledates.GetLength(0); i++){
					// Each console row from index 2 onward is announced once, as soon as the week
					// reaches the number stored in its first column.
					if(!globs.consoleannouced[i] && int.Parse(staticglobs.consoledates[i,0]) <=globs.weeks){
						_messageHandler.NewMessageUnimportant(staticglobs.consolecsv[i,0], LocalizationManager.GetTermTranslation("newconrelease"));
						globs.consoleannouced[i] = true;
					}
				}
				
			}

			// At the deadline the game ends if money is still negative; otherwise the deadline is
			// cleared, so a later debt can start a new one.
			if(globs.gameoveron == globs.weeks){
				if(globs.money < 0){
					_messageHandler.NewMessage(LocalizationManager.GetTermTranslation("gameover"), LocalizationManager.GetTermTranslation("gameovertext"),"highrescoin", true);
				}else{
					globs.gameoveron = 0;
				}
			}






			// Once a year, the running totals are saved under keys ending in the year number, for
			// example monthsalary2 at week 672, and then reset.
			if(globs.weeks%336 == 0 && globs.weeks > 0){

				int theyear = Mathf.FloorToInt(globs.weeks/336);


				_SaveManager.Save(globs.monthsalary, "monthsalary" +theyear);
				_SaveManager.Save(globs.monthdevcost, "monthdevcost" + theyear);
				_SaveManager.Save(globs.monthtraincost, "monthtraincost" + theyear);
				_SaveManager.Save(globs.monthothercost, "monthothercost" + theyear);
				_SaveManager.Save(globs.monthgamerev, "monthgamerev" + theyear);
				_SaveManager.Save(globs.monthcontractrev, "monthcontractrev" + theyear);
				_SaveManager.Save(globs.monthotherrev, "monthotherrev" + theyear);


				globs.monthsalary = 0f;
				globs.monthdevcost = 0f;
				globs.monthtraincost = 0f;
				globs.monthothercost = 0f;
				globs.monthgamerev = 0f;
				globs.monthcontractrev = 0f;
				globs.monthotherrev = 0f;



				// Each salary rises by 3 to 6.5 percent, capped at 52000.
				for(int i = 0; i < globs.salary.Length; i ++){
					globs.salary[i] = Mathf.Min(globs.salary[i] * Random.Range(1.03f, 1.065f), 52000);
				}



				_messageHandler.NewMessageUnimportant(LocalizationManager.GetTermTranslation("salarytitle"), LocalizationManager.GetTermTranslation("salarybody"));


				_SaveManager._save();
			}

			// Every 168 weeks, which is half a year, the game is saved.
			if(globs.weeks%168 == 0){
					_SaveManager._save();
			}


	}


	void OnApplicationPause(bool pauseStatus) {
		
		// Saves only when the app goes to the background, not when it resumes.
		if(pauseStatus){
			_SaveManager._save();
		}
		
	}


	void OnApplicationQuit() {
		_SaveManager._save();
	}
}
