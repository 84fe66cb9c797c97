/*
 * An empty component: its Start and Update do nothing.
 */
using UnityEngine;

public class mydebug : MonoBehaviour {

	void Start () {
	}
	
	void Update () {
	}
}
