/*
 * Switches 3D rooms by mapping a room number to a sobe3D object, and toggles the shared sve3D
 * root.
 */
using UnityEngine;

public class KontrolaEkrana3D : MonoBehaviour {

	public GameObject[] sobe3D;

	/// <summary>
	/// Maps rooms 0 and 1 to sobe3D[0] and room 2 to sobe3D[1]; room 1 also hides sve3D.
	/// </summary>
	private int[] indeksSobe3D = {0, 0, 1};

	public GameObject sve3D;


	void UkljuciSobu(int soba){
		for(int i=0;i<sobe3D.Length;i++){
			sobe3D[i].SetActive (false);
		}
		sobe3D [indeksSobe3D[soba]].SetActive (true);
		if (soba == 1) {
			sve3D.SetActive (false);
		} else {
			sve3D.SetActive (true);
		}
	}
	public void PromeniSobu(int soba){
		UkljuciSobu (soba);
	}


	void UgasiSveSobe(){
		sobe3D[0].SetActive (false);
		sobe3D[1].SetActive (false);
	}
	/// <summary>
	/// Hides only sobe3D entries 0 and 1, plus sve3D.
	/// </summary>
	public void UgasiSve(){
		UgasiSveSobe ();
		sve3D.SetActive (false);
	}
}
