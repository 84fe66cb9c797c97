using UnityEngine;

public class CustomHardwareSaleManager : MonoBehaviour {

	public static CustomHardwareSaleManager me;

	void Awake(){
		me = this;
	}

	/// <summary>
	/// Monthly: every saved console on sale sells a month's share (a year is 12 months) of its sale
	/// year's active users, and leaves sale at its end date.
	/// </summary>
	public void UpdateSaleNumConsoles(){
		_Main globs = _Main.vars();
		for(int i = 1; i <= globs.hardwarenumber; i++){
			CustomHardware h = _SaveManager.LoadHardware(i);
			if(h == null || !h.forsale){
				continue;
			}
			int year = Mathf.Min(9, Mathf.FloorToInt((globs.weeks - h.startsaledate) / 336f));
			h.unitssold += h.activeusersperyear[year] / 12f;
			if(globs.weeks >= h.endsaledate){
				h.forsale = false;
			}
			_SaveManager.SaveHardware(h, i);
		}
	}
}
