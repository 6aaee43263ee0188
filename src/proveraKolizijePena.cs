/*
 * When a particle hits this object it plays the PenaReverse animation and destroys the object 0.1
 * seconds later; each collision starts another such timer.
 */
using UnityEngine;
using System.Collections;

public class proveraKolizijePena : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
 	void OnParticleCollision(GameObject other) {
        this.gameObject.GetComponent<Animation>().Play("PenaReverse");
        StartCoroutine("UnistiObjekat");
    }

    IEnumerator UnistiObjekat() {
        yield return new WaitForSeconds(0.1f);
        Destroy(this.gameObject);
    }
}
