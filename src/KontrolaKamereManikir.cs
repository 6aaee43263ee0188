using UnityEngine;

/// <summary>
/// Manicure camera: whether the posing view is on and which hand pose (0-2) is chosen.
/// </summary>
public class KontrolaKamereManikir : MonoBehaviour {

	public bool poziranje;
	public int stanjePoziranja;

	public void UpalioPoziranje(){
		poziranje = true;
	}

	public void UgasioPoziranje(){
		poziranje = false;
	}

	public void PostaviStanjePoziranje(int stanje){
		stanjePoziranja = stanje;
	}
}
