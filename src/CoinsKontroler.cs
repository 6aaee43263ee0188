using UnityEngine;

/// <summary>
/// The coin balance, mirroring PlayerPrefs "brojKoina". Sits on "CoinsController".
/// </summary>
public class CoinsKontroler : MonoBehaviour {

	public static int brojKoina;
	public TextMesh brojKoinaText;

	void Awake(){
		brojKoina = PlayerPrefs.GetInt("brojKoina");
	}

	// Most code changes brojKoina without sending OsveziBrojKoina, so the label follows it every frame.
	void Update(){
		OsveziBrojKoina();
	}

	/// <summary>
	/// When there are enough coins, the price is taken off both the static and the saved balance.
	/// </summary>
	public bool ProveriDaLiImaDovoljnoKoina(int cena){
		if(brojKoina >= cena){
			PlayerPrefs.SetInt("brojKoina", PlayerPrefs.GetInt("brojKoina") - cena);
			brojKoina -= cena;
			return true;
		}
		return false;
	}

	public void OsveziBrojKoina(){
		if(brojKoinaText != null){
			brojKoinaText.text = brojKoina.ToString();
		}
	}
}
