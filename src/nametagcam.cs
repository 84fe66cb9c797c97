/*
 * Creates and toggles name labels over world positions.
 */
using UnityEngine;

public class nametagcam : MonoBehaviour {
	public static nametagcam me;

	public GameObject nametemplate;
	public Camera camera;
	public GameObject thepanel;
	/// <summary>
	/// Tag numbers must be in 0..31.
	/// </summary>
	public GameObject[] thetags = new GameObject[32];

	// Use this for initialization
	void Awake () {
		me = this;

		camera = Camera.main;
		
	}

	public void createtag (int num, Vector3 pos, string name){
		// The UI camera is taken to be the first child.
		Camera cam2 = transform.GetChild(0).gameObject.GetComponent<Camera>();
		thetags[num] = NGUITools.AddChild(thepanel, nametemplate);
		thetags[num].transform.localScale = new Vector3(.5f,.5f,.5f);
		// Maps the world point as the main camera sees it into the UI camera's space.
		NGUIMath.OverlayPosition(thetags[num].transform, pos, camera, cam2);
		// z is flattened to 0 so the label lies in the UI plane.
		thetags[num].transform.position = new Vector3(thetags[num].transform.position.x, thetags[num].transform.position.y, 0);
		thetags[num].GetComponent<UILabel>().text = name;
		thetags[num].SetActive(true);
	}

	public void disabletag (int num){
		if(thetags[num] != null)
		thetags[num].SetActive(false);
	}

	/// <summary>
	/// Assumes createtag has already filled this slot.
	/// </summary>
	public void enabletag (int num, string name){
		thetags[num].GetComponent<UILabel>().text = name;
		thetags[num].SetActive(true);
	}
}
