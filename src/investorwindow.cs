/*
 * switchpanel2 shows panel n only; an out-of-range n hides all.
 */
using UnityEngine;

public class investorwindow : MonoBehaviour {

	public GameObject[] panels;

	public void switchpanel2(int n){
		for(int i = 0; i < panels.Length; i++){
			panels[i].SetActive(i == n);
		}
	}
}
