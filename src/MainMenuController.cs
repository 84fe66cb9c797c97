/*
 * Start copies the inspector-assigned panels, main panel, load bar and offsets into static fields
 * so the static gotopage can run from other scripts. Start must therefore run before any gotopage
 * call. gotopage fades every visible panel out, fades the chosen panel in and slides the main
 * panel to the offset with the same index.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour {

	public GameObject[] panels;
	public static GameObject[] staticpanels=null ;
	public static int SaveSlotInUse = 0;
	public static int AdjustedSlotNumberInUse = 0;
    public Vector3[] offsets;
	public static Vector3[] offset;

    public GameObject mainpanel;
    public static GameObject mainpanelstatic;
	public GameObject loadbar ;
	public static GameObject loadbarstatic ;
	// Use this for initialization
	void Start () {
		
        staticpanels = panels ;
        mainpanelstatic = mainpanel ;
		loadbarstatic = loadbar;
        offset = offsets ;
		TweenAlpha.Begin (staticpanels[0],1,1);
		       
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    public static void gotopage(int page){

        for(int x = 0; x<staticpanels.Length; x++){
            if(staticpanels[x].GetComponent<UIPanel>().alpha>0)
			{
                // The fade time scales with the current alpha, so a panel at 0.5 fades out over
                // 0.5 seconds.
                TweenAlpha.Begin(staticpanels[x],1*staticpanels[x].GetComponent<UIPanel>().alpha,0);
			}
        }

		TweenAlpha.Begin (staticpanels[page],1,1);
        // offsets needs an entry for every panel index, or this lookup throws.
        iTween.MoveTo(mainpanelstatic, iTween.Hash("position", offset[page], "time", 1f, "islocal", true));


    }


    public void DeleteFile(){
        _SaveManager.DeleteSlot(SaveSlotInUse);
    }


}
