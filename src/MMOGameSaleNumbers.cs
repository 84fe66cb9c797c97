/*
 * Holds one game's sales, expense and update figures as public fields with no behaviour of its
 * own, since Start and Update are empty.
 */
using UnityEngine;


public class MMOGameSaleNumbers : MonoBehaviour {

    /// <summary>
    /// Both indices start at -1 until something assigns them.
    /// </summary>
    public int gamenum = -1;
    public int teamnum = -1;
    public int onupdatenum = 1;


    public int startsaledate;
    public float salesoverarray;
    public float decayrate;
    public int daynum;
    public float prevrev;
    public float consolesalescurrrent;
    public float startmoney;
    public float totalmoney;


    public bool sharemessage;
    public float firstdaysalenumber;
    public float basefirstday;
    public float totalexpenses;
    public float monthlyupkeepcost;


    public int upkeeplevel;
    public int workingonupdatenumber;
    public int promotion;
    public bool workingonupdate;
    public float updatecost;
    public float weeksales;
    public float weekexpense;

    /// <summary>
    /// These three arrays are allocated here at fixed sizes of 20, 20 and 4, so any index past
    /// those bounds throws.
    /// </summary>
    public float[] weeklysales = new float[20];
    public float[] weeklyexpenses = new float[20];
    public float[] requiredstatsforupdate = new float[4];

    public float totalreq;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
