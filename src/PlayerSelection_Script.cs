/*
 * Keeps BIKEIndex in one static field, read and written without an instance.
 */
using UnityEngine;

public class PlayerSelection_Script : MonoBehaviour {

	public static int BIKEIndex;
}
