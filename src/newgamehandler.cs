/*
 * Holds the settings of the game being set up, through the static me, which reset replaces with a
 * fresh instance holding defaults. The platform pickers write the chosen number into the slot
 * named by selectingplatform, set that slot's custom flag, and return to panel 1.
 * platformbuttonhandler reads these slots every frame.
 */
using UnityEngine;
using System.Xml.Serialization;

public class newgamehandler : MonoBehaviour {

	public static newgamehandler me;

	public string gamename = string.Empty;
	/// <summary>
	/// Three platform slots; -1 means an empty slot.
	/// </summary>
	public int[] platforms = new int[]{-1,-1,-1};
	public int rating = 0;
	public int pricing = 0;
	public int genre = -1;
	public int theme = -1;
	public int theme2 = -1;
	public int team = -1;
	public int gameengine = -1;
	public int developmentlength = 0;
	public int designlength = 0;
	public bool sequel = false;
	public int sequelgamenumber = 0;
	public bool mmo = false;

	//RND FACTORS
	public bool earlyrelease = false;
	public bool badengine = false;
	public float overallrev = 0;
	public bool cancelled = false;

	public bool released = false;
	public int releaseday = 0;
	public int offmarketday = 0;

	public int startworkday = 0;
	public int endworkday = 0;
	public int enddesignday = 0;

	public float salemodifier = 0;
	public float scoresalemod = 0;

	public float revenue = 0;
	public float basecost = 0;
	public float expenses = 0;

	public int myprojectnumber = -1;

	/// <summary>
	/// Four review scores; reviewscorewindowhandler averages them by dividing by 4.
	/// </summary>
	public float[] reviews = new float[4];
	public int[] stats = new int[5];
	public string[] reviewtext = new string[4];
	public bool releaseit = false;

	public int selectingplatform = 0;
	public int selectingtheme = 0;
	/// <summary>
	/// Per slot: true means the platform number refers to saved custom hardware, not a row of
	/// staticglobs.consolecsv.
	/// </summary>
	public bool[] customplatform = new bool[3];
	/// <summary>
	/// Three shares of design effort that add up to 1.0.
	/// </summary>
	public float[] designchoices = new float[]{0.34f,0.33f,0.33f};
	// Use this for initialization
	void Start () {
		me = new newgamehandler();
		reset();
	}

	public static void reset(){
		me = new newgamehandler();
	}

	public static void platformchosen(int platform){
		me.platforms[me.selectingplatform] = platform;
		me.customplatform[me.selectingplatform] = false;
		createprojectwindowhandler.me.changepanel2(1);
	}

	public static void customplatformchosen(int platform){
		me.platforms[me.selectingplatform] = platform;
		me.customplatform[me.selectingplatform] = true;
		createprojectwindowhandler.me.changepanel2(1);
	}

}
