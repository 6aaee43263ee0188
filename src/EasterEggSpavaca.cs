/*
 * On each enable, picks one of two fixed local positions by whether manjiOrman is active.
 */
using UnityEngine;

public class EasterEggSpavaca : MonoBehaviour {

	public GameObject manjiOrman;

	void OnEnable(){
		if (manjiOrman.activeInHierarchy) {
			transform.localPosition = new Vector3 (0.443f, 2.185f, 11.28f);
		} else {
			transform.localPosition = new Vector3 (0.33f, -1.19f, 11.28f);
		}
	}
}
