/*
 * Shows one dialog from dijaloziSvi at a time, first pausing avatar listening and clearing
 * bubbles. When dialogs close, it restores time scale and picks the avatar's next animation from a
 * static reward source.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KontrolaDijaloga : MonoBehaviour {




	public KontrolaAnimacija animacije;

	public static bool aktivanDijalog = false;
	public GameObject[] dijaloziSvi;

	public KontrolaBubbles bubbleKontrola;

	public KontrolaZvuka pustiZvuk;

	public GameObject sve3D;

	/// <summary>
	/// True if any non-null dialog is active in the hierarchy; an empty array gives false.
	/// </summary>
	public bool DecaSuUpaljena(){

		bool upaljeni = false;

		for (int i = 0; i < dijaloziSvi.Length; i++) {			

			if (dijaloziSvi[i]!=null && dijaloziSvi[i].activeInHierarchy) {

				upaljeni = true;

			}

		}


		return upaljeni;


	}


	public void PrikaziDijalog(int dijalog){
		if (animacije != null) {
			if (animacije.isActiveAndEnabled) {
				animacije.UgasiSlushanje ();
			}
			animacije.ZaustaviCekanje (1);
		}

		if (bubbleKontrola != null) {
			bubbleKontrola.UgasiSveBubbles();
		}

		// An out-of-range dijalog leaves every dialog hidden rather than throwing.
		for (int i = 0; i < dijaloziSvi.Length; i++) {
			if (i == dijalog) {
				dijaloziSvi [i].SetActive (true);
			} else {
				dijaloziSvi [i].SetActive (false);
			}
		}	
		// Dialogs 6 and 28 keep sounds playing; the others stop all sounds 0.2 seconds later
		// through the coroutine.
		if (dijalog != 6 && dijalog != 28) {
			StartCoroutine ("ZaustaviSveZvuke");

		}

	}

	IEnumerator ZaustaviSveZvuke(){
		yield return new WaitForSeconds (0.2f);
		pustiZvuk.ZaustaviSveZvuke ();
	}

	public void UgasiDijaloge(){
		bool imaTetovaza = false;
		// Read before the loop below, because afterwards every dialog is inactive; the length
		// check avoids an index error on shorter arrays.
		if (dijaloziSvi.Length > 25 && dijaloziSvi[25].activeInHierarchy) {
			imaTetovaza = true;
		}

		for (int i = 0; i < dijaloziSvi.Length; i++) {
			dijaloziSvi[i].SetActive (false);
		}



		// Resets time scale, so anything that paused time while a dialog was open resumes.
		Time.timeScale = 1.0f;

		if (sve3D != null && sve3D.activeInHierarchy && !imaTetovaza) {
			// The reward source is consumed by setting it to "Video", so the manicure reaction
			// plays once.
			if (KontrolaProtokaKrozEkrane.odakleReward =="Manikir") {
				KontrolaProtokaKrozEkrane.odakleReward = "Video";
				animacije.RadujeSeZbogManikira ();
			} else if (animacije != null && !SpavacaSoba.spavaAvatar) {
				animacije.PustiIdle("gasenjeDijaloga");
			}
		}


	}

}
