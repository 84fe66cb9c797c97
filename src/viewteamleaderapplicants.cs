/*
 * Builds a scroll list of the active employees on the team held in whichteam, and destroys those
 * rows again on disable. Each row is a template clone holding a leaderselectemplate. Rows are
 * spaced gap units apart, and each one gets the salary, name, picture index and four stats from
 * the shared _Main arrays at the employee's index.
 */
using UnityEngine;

public class viewteamleaderapplicants : MonoBehaviour {

	public GameObject template;
	public Vector3 FirstToSpawn;

	_Main globs;
	public float gap;
	/// <summary>
	/// This is static, so any caller can set it. The filter is applied only in OnEnable, so it must
	/// hold the wanted team before this object is enabled.
	/// </summary>
	public static int whichteam = 0;


	void OnDisable(){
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
			if(globs.employeeactive[i] == true && globs.employeeteam[i] == whichteam){
				GameObject Clone = NGUITools.AddChild(this.gameObject, template);
				Clone.transform.localPosition = new Vector3(FirstToSpawn.x, (FirstToSpawn.y - (gap * j)), FirstToSpawn.z);

				Clone.GetComponent<leaderselectemplate>().salary = globs.salary[i];
				float[] stats = new float[4];
				stats[0] = globs.stat1[i];
				stats[1] = globs.stat2[i];
				stats[2] = globs.stat3[i];
				stats[3] = globs.stat4[i];
				for(int h = 0; h < 4; h ++){
					Clone.GetComponent<leaderselectemplate>().stats[h] = stats[h];
					Clone.GetComponent<leaderselectemplate>().bars[h].value = stats[h];
				}
						
				Clone.GetComponent<leaderselectemplate>().mynum = i;
				Clone.GetComponent<leaderselectemplate>().myname = globs.names[i];
				Clone.GetComponent<leaderselectemplate>().UpdateText();
				Clone.GetComponent<leaderselectemplate>().picnum = globs.picnum[i];
				Clone.GetComponent<leaderselectemplate>().pic.spriteName = Clone.GetComponent<leaderselectemplate>().picnum.ToString();

				j ++;
			}
			transform.parent.gameObject.GetComponent <UIScrollView> ().ResetPosition ();
		}
		
		transform.parent.gameObject.GetComponent <UIPanel> ().Refresh ();
		transform.parent.gameObject.GetComponent <UIScrollView> ().ResetPosition ();
	}
}
