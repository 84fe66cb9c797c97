using UnityEngine;

/// <summary>
/// The platform's online services: achievements through Social, the rate prompt and the store page.
/// </summary>
public class OnlineHandler : MonoBehaviour {

	public static OnlineHandler me;
	public GameObject ratewindow;
	public string storeurl;

	void Awake(){
		me = this;
	}

	public static void submitachievements(int n){
		Social.ReportProgress("achievement" + n, 100.0, null);
	}

	public static void rateappdialog(){
		me.ratewindow.SetActive(true);
	}

	public static void rateapplink(){
		Application.OpenURL(me.storeurl);
	}

	public static void showachievements(){
		Social.ShowAchievementsUI();
	}
}
