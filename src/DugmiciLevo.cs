/*
 * Moves this object at start to the world x of HUDCamera's bottom-left screen corner, keeping its
 * y and z.
 */
using UnityEngine;

public class DugmiciLevo : MonoBehaviour {

    public Camera HUDCamera;
    
	// Use this for initialization
	void Start () {
        float pomocna = HUDCamera.ScreenToWorldPoint(new Vector3(0, 0, 0)).x;
        transform.position = new Vector3(pomocna, transform.position.y ,transform.position.z);
	}
}
