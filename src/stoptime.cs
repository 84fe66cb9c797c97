/*
 * Keeps game time paused every frame while active and restores normal speed when disabled.
 */
using UnityEngine;

public class stoptime : MonoBehaviour {


 void Update () {
 SpeedControls.statpause();
 }

void OnDisable()
{
SpeedControls.statnormal();
}
}
