using UnityEngine;
using System;

/// <summary>
/// The pet's needs. Sleep energy (0-100) rises with real time while the pet is left asleep
/// ("OstavljenDaSpava" is "da") and falls while it is awake; the stored value is the energy at the
/// stored time, re-based whenever the sleep state changes. Living-room energy is only stored.
/// </summary>
public class KontrolaEnergija : MonoBehaviour {

	public static bool bolestanJe;
	public static bool gladanJe;
	public static bool smorenJe;
	public static bool pishkiMuSe;
	public static bool umoranJe;
	public static bool odigraoMiniIgricu;
	public static int brojacPartijaMiniGames;

	// Sleep energy points per hour.
	private const float porastEnergijeDokSpava = 12.5f;
	private const float padEnergijeDokJeBudan = 6f;

	private int energijaSpavaca;
	private int energijaDnevna;
	private DateTime vremeEnergije;
	private bool spava;

	void Awake(){
		energijaSpavaca = PlayerPrefs.GetInt("EnergijaSpavaca", 100);
		energijaDnevna = PlayerPrefs.GetInt("EnergijaDnevna", 100);
		vremeEnergije = DateTime.Now;
		if(PlayerPrefs.HasKey("VremeEnergije")){
			vremeEnergije = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("VremeEnergije")));
		}
		spava = PlayerPrefs.GetString("OstavljenDaSpava") == "da";
		umoranJe = VratiEnergijuSpavaca() < 10;
	}

	void Update(){
		bool spavaSada = PlayerPrefs.GetString("OstavljenDaSpava") == "da";
		if(spavaSada != spava){
			SacuvajEnergije();
			spava = spavaSada;
		}
		umoranJe = VratiEnergijuSpavaca() < 10;
	}

	private void SacuvajEnergije(){
		energijaSpavaca = VratiEnergijuSpavaca();
		vremeEnergije = DateTime.Now;
		PlayerPrefs.SetInt("EnergijaSpavaca", energijaSpavaca);
		PlayerPrefs.SetInt("EnergijaDnevna", energijaDnevna);
		PlayerPrefs.SetString("VremeEnergije", vremeEnergije.ToBinary().ToString());
	}

	public int VratiEnergijuDnevna(){
		return energijaDnevna;
	}

	public int VratiEnergijuSpavaca(){
		float sati = (float)(DateTime.Now - vremeEnergije).TotalHours;
		float energija;
		if(spava){
			energija = energijaSpavaca + sati * porastEnergijeDokSpava;
		}else{
			energija = energijaSpavaca - sati * padEnergijeDokJeBudan;
		}
		return (int)Mathf.Round(Mathf.Clamp(energija, 0f, 100f));
	}

	public void PopioPotionEnergijaSpavanje(){
		energijaSpavaca = 100;
		vremeEnergije = DateTime.Now;
		umoranJe = false;
		SacuvajEnergije();
	}

	public void ZapamtiNaIzlazuIzIgre(){
		SacuvajEnergije();
		PlayerPrefs.SetString("StaroVremeIzlaz", DateTime.Now.ToBinary().ToString());
		PlayerPrefs.Save();
		Application.Quit();
	}
}
