/*
 * Holding left Shift and pressing R disables this object and schedules reset to enable it again
 * after half a second.
 */
using UnityEngine;

public class tempresets : MonoBehaviour {

void Start () {
}

void Update () {
if(Input.GetKey(KeyCode.LeftShift) == true)
{
	if(Input.GetKeyDown(KeyCode.R))
	{
	gameObject.SetActive(false);
	Invoke("reset", 0.5f);
	}
}
}

public void reset()
{
gameObject.SetActive(true);
}
}
