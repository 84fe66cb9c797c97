/*
 * Fills a scroll list with one row per active employee whenever this object is enabled, and
 * removes the rows when it is disabled. Each row is a clone of the template. Its
 * viewemployeetemplate receives the salary, four stats, name and picture index from the shared
 * _Main arrays at the employee's index. The parent must carry a UIPanel and a UIScrollView, which
 * are refreshed and reset so the list starts at the top.
 */
using UnityEngine;

public class viewemployeemainhandler : MonoBehaviour {

	public GameObject template;
	public Vector3 FirstToSpawn;
	_Main globs;

	void OnDisable(){
		// Child 0 is kept and every later child is destroyed. Destroy only takes effect at the end
		// of the frame, so childCount and the indices stay fixed during the loop.
		for (int i = 0; i < transform.childCount; i++){

			if(i > 0){
				Destroy(transform.GetChild(i).gameObject);
			}
		}
	}

	void OnEnable(){
		globs = _Main.vars ();
		int j = 0;
		transform.parent.gameObject.GetComponent <UIPanel> ().Refresh ();
		transform.parent.gameObject.GetComponent <UIScrollView> ().ResetPosition ();

		for(int i = 0; (i < globs.employeeactive.Length); i++){
				if(globs.employeeactive[i] == true){
					GameObject Clone = NGUITools.AddChild(this.gameObject, template);
					// j counts only the rows already placed, so inactive employees leave no gap:
					// active indices 0 and 3 land at FirstToSpawn.y and at FirstToSpawn.y - 390.
					Clone.transform.localPosition = new Vector3(FirstToSpawn.x, (FirstToSpawn.y - (390 * j)), FirstToSpawn.z);
					
					Clone.GetComponent<viewemployeetemplate>().salary = globs.salary[i];
					float[] stats = new float[4];
					stats[0] = globs.stat1[i];
					stats[1] = globs.stat2[i];
					stats[2] = globs.stat3[i];
					stats[3] = globs.stat4[i];
					Clone.GetComponent<viewemployeetemplate>().stat1 = stats[0];
					Clone.GetComponent<viewemployeetemplate>().stat2 = stats[1];
					Clone.GetComponent<viewemployeetemplate>().stat3 = stats[2];
					Clone.GetComponent<viewemployeetemplate>().stat4 = stats[3];
					for(int h = 0; h < 4; h++){
						Clone.GetComponent<viewemployeetemplate>().bars[h].value = stats[h];
					}
						
					Clone.GetComponent<viewemployeetemplate>().mynum = i;
					Clone.GetComponent<viewemployeetemplate>().myname = globs.names[i];
					Clone.GetComponent<viewemployeetemplate>().updatetext();

					Clone.GetComponent<viewemployeetemplate>().picnum = globs.picnum[i];
					Clone.GetComponent<viewemployeetemplate>().pic.spriteName = Clone.GetComponent<viewemployeetemplate>().picnum.ToString();
					j ++;
				}
			transform.parent.gameObject.GetComponent <UIScrollView> ().ResetPosition ();
		}

		transform.parent.gameObject.GetComponent <UIPanel> ().Refresh ();
		transform.parent.gameObject.GetComponent <UIScrollView> ().ResetPosition ();
	}
}
