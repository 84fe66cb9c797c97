using UnityEngine;

/// <summary>
/// Update has an empty body, so this component does nothing at runtime.
/// </summary>
public class prnamehandler : MonoBehaviour {

	// Update is called once per frame
	void Update () {
	}
}
