using UnityEngine;

/// <summary>
/// The mini-games screen. Sits on "4MiniGamesEkran".
/// </summary>
public class MiniGamesEkran : MonoBehaviour {

	private string rezultatProvere;

	// Answer of the Android download check (Komunikacija.VracaNakonProvere).
	public void ProverioDonwload(string rezultat){
		rezultatProvere = rezultat;
		Debug.Log("ProverioDonwload: " + rezultatProvere);
	}
}
