using UnityEngine;
using System.Collections;

public class UgasiGameObjekatNaVreme : MonoBehaviour {

    public float vreme =1;
	// Use this for initialization
	void OnEnable () {
       
        // The flag stays set while this bubble is visible and clears both on timeout and when
        // disabled early.
        KontrolaProtokaKrozEkrane.aktivanBubble = true; //da bi se presao na sledeci item tek kada se zavsi sa ovim buble-im
        StartCoroutine("Ugasi");

	}

    IEnumerator Ugasi() {
        yield return new WaitForSeconds(vreme);
        KontrolaProtokaKrozEkrane.aktivanBubble = false;
        this.gameObject.SetActive(false);
    }

    void OnDisable()
    {
        KontrolaProtokaKrozEkrane.aktivanBubble = false;
    }
}
