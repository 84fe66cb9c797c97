/*
 * Shows this panel instantly and hides the first four ScrollPanelManager child panels. After 11
 * seconds it hides itself again and clears the shared busy flag. If scrolling is paused at that
 * point, it restarts the cycle and sets busy again. Override hides the panel at once and cancels
 * the pending timer.
 */
using UnityEngine;

public class MessagePanel : MonoBehaviour {
		
	public static MessagePanel me;
	public UILabel title;
	public UILabel message;
	_Main globs ;
	
	// Use this for initialization
	void Start () {
	
		globs = _Main.vars();

		me = this;
	}

	public void cycle()
	{

		ScrollPanelManager.me.transform.GetChild(0).gameObject.GetComponent<UIPanel>().alpha = 0;
		ScrollPanelManager.me.transform.GetChild(1).gameObject.GetComponent<UIPanel>().alpha= 0;
		ScrollPanelManager.me.transform.GetChild(2).gameObject.GetComponent<UIPanel>().alpha= 0;
		ScrollPanelManager.me.transform.GetChild(3).gameObject.GetComponent<UIPanel>().alpha= 0;
			
		GetComponent<UIPanel>().alpha = 0;
		TweenAlpha.Begin(gameObject,0,1);
		Invoke("cycle3", 11);
	}

	public void cycle3()
	{
		TweenAlpha.Begin(gameObject,0,0);
		cycle4 ();
	}

	public void cycle4()
	{
		// This cancels every pending Invoke on this component, including cycle3 when it is called
		// early.
		CancelInvoke ();
		globs.busy = false;
		if(ScrollPanelManager.me.pausedscroll)
		{
			cycle();
			globs.busy = true;
		}
	}

	public void Override()
	{
		globs = _Main.vars();

		TweenAlpha.Begin(gameObject,0,0);
		CancelInvoke ();
	}

}
