/*
 * A component that carries one public integer, mynumber, and no behaviour.
 */
using UnityEngine;

public class genrebutton : MonoBehaviour {
	public int mynumber;
}
