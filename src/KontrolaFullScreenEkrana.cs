/*
 * Shows one full-screen view at a time. Before switching, it pauses avatar listening and clears
 * bubbles; KontrolaBubbles checks DecaSuUpaljena to hold bubbles back.
 */
using UnityEngine;

public class KontrolaFullScreenEkrana : MonoBehaviour {

	public KontrolaAnimacija animacije;

	public GameObject[] ekraniFullScreen;

	public KontrolaBubbles bubbleKontrola;

	public KontrolaZvuka pustiZvuk;

	/// <summary>
	/// Skips null slots; any active non-null view returns true, and an empty array returns false.
	/// </summary>
	public bool DecaSuUpaljena(){

		bool upaljeni = false;

		for (int i = 0; i < ekraniFullScreen.Length; i++) {			

			if (ekraniFullScreen[i]!=null && ekraniFullScreen[i].activeInHierarchy) {

				upaljeni = true;

			}

		}


		return upaljeni;


	}

	void Start(){
		
	}




	public void UkljuciEkran(int ekran){
		if (animacije != null) {
			animacije.UgasiSlushanje ();
			animacije.ZaustaviCekanje (1);
		}

		if (bubbleKontrola != null) {
			bubbleKontrola.UgasiSveBubbles();
		}

		Debug.Log ("Ukljuci Ekran"+ekran);
		// Every non-null view is hidden before the index is read, so an out-of-range ekran throws
		// only after all views are off.
		for (int i = 0; i < ekraniFullScreen.Length; i++) {
			if (ekraniFullScreen [i] != null) {
				ekraniFullScreen [i].SetActive (false);
			}
		}

		if (ekraniFullScreen [ekran] != null) {
			ekraniFullScreen [ekran].SetActive (true);
		}
	}








	/// <summary>
	/// Also clears bubbles, so nothing from before the screen remains visible afterwards.
	/// </summary>
	public void UgasiSveEkrane(){
		for (int i = 0; i < ekraniFullScreen.Length; i++) {
			if (ekraniFullScreen[i] != null) {
				ekraniFullScreen [i].SetActive (false);
			}
		}
		if (bubbleKontrola != null) {
			bubbleKontrola.UgasiSveBubbles();
		}

	}
}
