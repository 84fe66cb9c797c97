/*
 * Holds an integer tag on a button. mmopanelmanager reads it to tell which slot was clicked.
 */
using UnityEngine;

public class mynumber : MonoBehaviour {
	public int num;
}
