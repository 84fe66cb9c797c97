/*
 * Calls SpeedControls.statpause every frame while active, holding game time paused.
 */
using UnityEngine;

public class staypaused : MonoBehaviour {

void Start () {
}


void Update () {
SpeedControls.statpause();
}

}
