using UnityEngine;

public class employeedatahandler : MonoBehaviour {

	public static int employeeinuse;
	public static int statinuse;
	/// <summary>
	/// What each course (types 1 to 3) adds to the stat; dearer courses teach more.
	/// </summary>
	public static float[] courseamounts = new float[]{0, 0.05f, 0.15f, 0.35f};

	/// <summary>
	/// Raises stat statinuse (0 to 3) of employee employeeinuse by the course's amount, at most to 1.
	/// </summary>
	public static void TrainPerson(int type){
		_Main globs = _Main.vars();
		float[] stat = globs.stat1;
		switch(statinuse){
			case 1:
				stat = globs.stat2;
				break;
			case 2:
				stat = globs.stat3;
				break;
			case 3:
				stat = globs.stat4;
				break;
		}
		stat[employeeinuse] = Mathf.Min(1f, stat[employeeinuse] + courseamounts[type]);
	}
}
