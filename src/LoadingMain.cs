using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingMain : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Waits three seconds, then loads the scene named Menu.
		Invoke ("LoadingNext",3);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void LoadingNext(){
        SceneManager.LoadScene("Menu");
	}
}
