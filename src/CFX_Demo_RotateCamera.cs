/*
 * Orbits the object around rotationCenter about world up at speed degrees per second.
 */
using UnityEngine;

public class CFX_Demo_RotateCamera : MonoBehaviour {

/// <summary>
/// Static, so one flag pauses every instance.
/// </summary>
public static bool rotating = true;

public Transform rotationCenter;
public float speed = 30;

void Update () {
	if (rotating)
		transform.RotateAround( rotationCenter.position, Vector3.up, speed*Time.deltaTime );
}

}
