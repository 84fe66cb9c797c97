/*
 * One research button. It is enabled only while points are sufficient. A purchase deducts points
 * and records completion.
 */
using UnityEngine;

public class researchreferences : MonoBehaviour {
	public GameObject[] list;
	public int researchnumber;
	public int pointsneeded = 0;
	public _Main globs;

	// Use this for initialization
	void Start () {
		globs = _Main.vars();
	}
	
	public void OnClick(){
		if(pointsneeded <= globs.researchpoints){
			// Deducts the cost in column 2 of the research table. The check uses pointsneeded.
			globs.researchpoints -= int.Parse(ResearchWindowHandler.researcharray[researchnumber,2]);
			_SaveManager.Save(true, "researchcomplete"+researchnumber);
			_SaveManager._save();
			// Redraws category 1 of the research window four levels up.
			transform.parent.parent.parent.parent.gameObject.GetComponent<ResearchWindowHandler>().showcat(1);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(pointsneeded > globs.researchpoints){
			gameObject.GetComponent<UIButton>().isEnabled = false;
		}else{
			gameObject.GetComponent<UIButton>().isEnabled = true;
		}
	}
}
