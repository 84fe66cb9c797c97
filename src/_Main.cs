using UnityEngine;

/// <summary>
/// The game state. vars() returns the one instance: the save slot's state when it holds one, else a
/// new game's. Money and salaries are in thousands; a week is one clock tick.
/// </summary>
public class _Main {

	public static _Main instance;

	public float weeks;
	public float money = 100;
	public float fansnum;
	public float popularity;
	public float monthsalary, monthdevcost, monthtraincost, monthothercost, monthgamerev, monthcontractrev, monthotherrev;
	public float ratemeday = 500;
	public float endtrendday;
	public float nexttrendstartday = 100;

	public int industrytrend = -1;
	public int soldshares;
	public int location = 1;
	public int speedbefore = 1;
	public int researchpoints;
	public int ongamenumber;
	public int GOTY = -1;
	public int gameoveron;
	public int hardwarenumber;

	public bool hardmode;
	public bool busy;
	public bool reloadgsh;

	// Loans: what is still owed and the weekly payment taken by loanmanager.
	public float loan;
	public float loanpayment;

	// Per team.
	public int[] workingOnProject = new int[3];
	public int[] projectnumber = new int[3];
	public int[] teamleaders = new int[]{-1,-1,-1};
	public bool[] teamsunlocked = new bool[]{true,false,false};
	public CustomHardware[] hardware = new CustomHardware[3];

	// Per employee; employee 0 is the founder.
	public bool[] employeeactive = new bool[32];
	public string[] names = new string[32];
	public float[] salary = new float[32];
	public float[] stat1 = new float[32], stat2 = new float[32], stat3 = new float[32], stat4 = new float[32];
	public int[] picnum = new int[32];
	public int[] employeeteam = new int[32];
	public int[] employeetask = new int[32];
	public int[] employeereturndate = new int[32];

	// Per theme.
	public bool[] themesunlocked = new bool[33];
	public int[] themeorder = new int[33];

	public bool[] consoleannouced = new bool[64];
	public int[] promostudioenddates = new int[4];

	public _Main(){
		employeeactive[0] = true;
		names[0] = "Founder";
		salary[0] = 3;
		stat1[0] = stat2[0] = stat3[0] = stat4[0] = 0.3f;
		for(int i = 0; i < themeorder.Length; i++){
			themeorder[i] = i;
		}
		themesunlocked[0] = true;
	}

	public static _Main vars(){
		if(instance == null){
			instance = _SaveManager.LoadMain() ?? new _Main();
		}
		return instance;
	}
}
