/*
 * Holds activationTime in one static field, so the value outlives scene loads.
 */
using UnityEngine;

public class BombDisposeTimer : MonoBehaviour {

	public static float activationTime;
}
