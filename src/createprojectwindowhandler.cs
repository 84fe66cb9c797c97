using UnityEngine;

/// <summary>
/// The new-project window and its panels; only one panel shows at a time.
/// </summary>
public class createprojectwindowhandler : MonoBehaviour {

	public static createprojectwindowhandler me;
	public GameObject window;
	public GameObject[] panels;
	public UIScrollView scrollstatic;
	public bool gotolastobject;

	void Awake(){
		me = this;
	}

	public void changepanel2(int n){
		for(int i = 0; i < panels.Length; i++){
			panels[i].SetActive(i == n);
		}
	}

	public void DeactivateWindow(){
		window.SetActive(false);
	}
}
