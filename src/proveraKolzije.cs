/*
 * On each particle collision it spawns a splash at the other object's x, this object's y and a
 * fixed z of -0.2, with this object's rotation.
 */
using UnityEngine;

public class proveraKolzije : MonoBehaviour {

    public GameObject splash;
    private Vector3 pozDole;
    // Use this for initialization
	void Start () {
	
	}
	
 	void OnParticleCollision(GameObject other) {
        pozDole = new Vector3(other.transform.position.x, this.gameObject.transform.position.y, -0.2f);
        Instantiate(splash, pozDole, this.gameObject.transform.rotation);
    }
}
