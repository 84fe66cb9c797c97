using UnityEngine;

/// <summary>
/// The staff window. Panels: 0 the list, 3 pick the stat to train, 4 pick the course, 5 fire,
/// 6 pick a team leader.
/// </summary>
public class employeewindowhandler : MonoBehaviour {

	public static employeewindowhandler instance;
	public GameObject window;
	public GameObject[] panels;

	void Awake(){
		instance = this;
	}

	public void ActivateWindow(){
		window.SetActive(true);
		changepanel2(0);
	}

	public void changepanel2(int n){
		for(int i = 0; i < panels.Length; i++){
			if(panels[i] != null){
				panels[i].SetActive(i == n);
			}
		}
	}
}
