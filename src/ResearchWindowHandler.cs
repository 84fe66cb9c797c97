using UnityEngine;

/// <summary>
/// The research window: one list per category (column 1 of the research table). A list shows its
/// research that is not done yet, each with its points from column 2.
/// </summary>
public class ResearchWindowHandler : MonoBehaviour {

	public static string[,] researcharray;
	public GameObject[] categories;

	void Awake(){
		researcharray = CSV.LoadCsv("researchcsv3", 0);
	}

	public void showcat(int n){
		for(int i = 0; i < categories.Length; i++){
			categories[i].SetActive(i == n);
		}
		for(int i = 0; i < categories[n].transform.childCount; i++){
			researchreferences research = categories[n].transform.GetChild(i).gameObject.GetComponent<researchreferences>();
			research.pointsneeded = int.Parse(researcharray[research.researchnumber, 2]);
			research.gameObject.SetActive(!_SaveManager.loadresearch(research.researchnumber));
		}
	}
}
