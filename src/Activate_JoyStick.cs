/*
 * On start, activates only the joystick whose index equals the selected bike index and deactivates
 * every other one.
 */
using UnityEngine;

public class Activate_JoyStick : MonoBehaviour {

	public GameObject[] joysticks;

	void Start ()
	{
		for (int i = 0; i < joysticks.Length; i++) {
			if (i == PlayerSelection_Script.BIKEIndex){
				joysticks [PlayerSelection_Script.BIKEIndex].SetActive (true);				
			}
			else
				joysticks [i].SetActive (false);
		}
	}
}
