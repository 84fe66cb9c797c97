using UnityEngine;

/// <summary>
/// A side menu whose buttons show when it expands and hide when it retracts.
/// </summary>
public class ExpandMenu : MonoBehaviour {

	public GameObject[] buttons;

	public void Expand(){
		for(int i = 0; i < buttons.Length; i++){
			buttons[i].SetActive(true);
		}
	}

	public void Retract(){
		for(int i = 0; i < buttons.Length; i++){
			buttons[i].SetActive(false);
		}
	}
}
