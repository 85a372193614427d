/*
 * Toggles the global audio pause and swaps which of two indicator objects is shown, so the
 * indicator matches the new state.
 */
using UnityEngine;

public class AudioController : MonoBehaviour {

	public GameObject soundOn;
	public GameObject soundOff;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void SoundOnOff(){
		if (AudioListener.pause == true) {
			soundOn.SetActive(true);
			soundOff.SetActive(false);
			AudioListener.pause = false;
		} 
		else {
			soundOn.SetActive(false);
			soundOff.SetActive(true);
			AudioListener.pause=true;
		}
	}
}
