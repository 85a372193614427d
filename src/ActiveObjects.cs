/*
 * Sets up the level chosen by the saved SelectLevel preference. It enables that level's scene
 * root, sets the bomb timer's activation time, and places the hidden player and the intro camera
 * at that level's marker objects. Once the static activewait flag becomes true, Update starts a
 * coroutine that waits delayTime seconds. It then turns off the intro camera and shows the player
 * and the gameplay objects.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class ActiveObjects : MonoBehaviour {
    public float delayTime;
    public GameObject[] startScene;
    public GameObject[] playerPos;
    public GameObject[] initCamPos;
    public GameObject initialCamera;
    public GameObject gamePlay;
    public GameObject player;
    bool toggle;
    bool once;
    /// <summary>
    /// Static, so it outlives scene loads; Start resets it so that a true left from an earlier load
    /// cannot skip the intro.
    /// </summary>
    public static bool activewait = false;

    void Start() {

        // Runs before the positioning below, so the level's scene root is active when its timer
        // value is set.
        SceneActivation();
        initialCamera.SetActive(true);
        player.SetActive(false);
         activewait = false;
        // The same SelectLevel index is used for startScene, playerPos and initCamPos. All three
        // arrays must therefore be in the same level order and hold at least that many entries.
        player.transform.position = playerPos[PlayerPrefs.GetInt("SelectLevel")].transform.position;
        player.transform.localRotation = playerPos[PlayerPrefs.GetInt("SelectLevel")].transform.localRotation;
        initialCamera.transform.position = initCamPos[PlayerPrefs.GetInt("SelectLevel")].transform.position;
        initialCamera.transform.localRotation = initCamPos[PlayerPrefs.GetInt("SelectLevel")].transform.localRotation;
        Debug.Log(playerPos[PlayerPrefs.GetInt("SelectLevel")].transform.name);
    }

    /// <summary>
    /// Each call flips between two camera views. On odd calls it moves the camera to the fixed
    /// marker at index 2 and puts the player back at its level start. On even calls it returns the
    /// camera to the level's own marker.
    /// </summary>
    void Toggle() {
        toggle = !toggle;
        if (toggle)
        {
            player.transform.position = playerPos[PlayerPrefs.GetInt("SelectLevel")].transform.position;
            player.transform.localRotation = playerPos[PlayerPrefs.GetInt("SelectLevel")].transform.localRotation;
            initialCamera.transform.position = initCamPos[2].transform.position;
            initialCamera.transform.localRotation = initCamPos[2].transform.localRotation;
        }
        else
        {
            initialCamera.transform.position = initCamPos[PlayerPrefs.GetInt("SelectLevel")].transform.position;
            initialCamera.transform.localRotation = initCamPos[PlayerPrefs.GetInt("SelectLevel")].transform.localRotation;
        }
    }

    void Update() {
        // once stays true after the first start, so the coroutine runs at most once per instance
        // even though activewait stays set.
        if (ActiveObjects.activewait&&!this.once)
        {
            this.once = true;
            // The coroutine is started by its name as a string, so renaming wait1 would stop the
            // handover without any compile error.
            StartCoroutine("wait1");
        }
    }

    /// <summary>
    /// Activation times by level: 3 gives 170 and 4 gives 200. Levels 8 to 11 give 100, and every
    /// other level up to 11 gives 150. From level 12 on, the scene is shown but activationTime is
    /// left unchanged.
    /// </summary>
    void SceneActivation() {
        for (int i = 0; i < startScene.Length; i++) {
            if (i == PlayerPrefs.GetInt("SelectLevel")) 
            {
                startScene[i].SetActive(true);
                if (i == 0)
                {
                    BombDisposeTimer.activationTime = 150;
                }
                if (i == 1)
                {
                    BombDisposeTimer.activationTime = 150;
                    print("第二关");
                    
                }
                if (i == 2)
                {
                    BombDisposeTimer.activationTime = 150;
                    print("第三关");
                }
                if (i == 3)
                {
                    BombDisposeTimer.activationTime = 170;
                    print("第四关");
                }
                if (i == 4)
                {
                    BombDisposeTimer.activationTime = 200;
                }
                if (i == 5)
                {
                    BombDisposeTimer.activationTime = 150;
                }
                if (i == 6)
                {
                    BombDisposeTimer.activationTime = 150;
                }
                if (i == 7)
                {
                    BombDisposeTimer.activationTime = 150;
                }
                if (i == 8)
                {
                    BombDisposeTimer.activationTime = 100;
                }
                if (i == 9)
                {
                    BombDisposeTimer.activationTime = 100;
                }
                if (i == 10)
                {
                    BombDisposeTimer.activationTime = 100;
                }
                if (i == 11)
                {
                    BombDisposeTimer.activationTime = 100;
                }
   

            }else {
                startScene[i].SetActive(false);
            }
        }
    }
    IEnumerator wait1()
    {
        yield return new WaitForSeconds(delayTime);
        initialCamera.SetActive(false);
        player.SetActive(true);
        gamePlay.SetActive(true);
    }

}
