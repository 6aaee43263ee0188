/*
 * Shows one 2D HUD panel per room, clearing bubbles before every switch.
 */
using UnityEngine;

public class KontrolaEkranaHUD : MonoBehaviour {

	public GameObject[] sobe2D;



	public KontrolaBubbles bubbleKontrola;

	/// <summary>
	/// Any soba outside the array leaves every panel hidden.
	/// </summary>
	void UkljuciSobu(int soba){

		for (int i = 0; i < sobe2D.Length; i++) {
			if (soba == i) {
				sobe2D [i].SetActive (true);
			} else {
				sobe2D [i].SetActive (false);
			}
		}

	}
	public void PromeniSobu(int soba){
		if (bubbleKontrola != null) {
			bubbleKontrola.UgasiSveBubbles();
		}
		UkljuciSobu (soba);

	}


	void UgasiSveSobe(){
		for (int i = 0; i < sobe2D.Length; i++) {
			sobe2D [i].SetActive (false);
		}
	}
	/// <summary>
	/// Hides every panel without touching bubbles.
	/// </summary>
	public void UgasiSve(){
		UgasiSveSobe ();

	}
}
