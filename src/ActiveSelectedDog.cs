/*
 * Each time this object is enabled, shows only the dog at the selected bike index and hides all
 * others.
 */
using UnityEngine;

public class ActiveSelectedDog : MonoBehaviour {
    public GameObject[] dogs;

	void OnEnable () {
        for (int i = 0; i < dogs.Length; i++)
        {
            if (i == PlayerSelection_Script.BIKEIndex)
            {	
                dogs[PlayerSelection_Script.BIKEIndex].SetActive(true);
            }
            else
                dogs[i].SetActive(false);
        }
	}
}
