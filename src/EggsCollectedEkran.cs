/*
 * Shows the reward for the egg number in the static tipJajeta, which must be set before this
 * object is enabled. OnEnable hides both reward panels, fills their texts, loads the egg picture
 * and starts two timers. Effects change at 1 s and 4.3 s. At 4.3 s the matching panel appears and
 * mozeKlik turns true, which allows closing. A click is a raycast from HudCamera on press and on
 * release that hits the same name both times. The Z and X keys cycle the saved jezik language and
 * replay a sample of localized outfit texts.
 */
using UnityEngine;
using System.Collections;

public class EggsCollectedEkran : MonoBehaviour 
{
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaZvuka kojiZvuk;

	public Camera HudCamera;
	public Material jajeGlavnoMat;
	public GameObject coinsReward;
	public GameObject outfitReward;
	public TextMesh coinsText;
	public TextMesh coinsText2;
	public TextMesh outfitText;
	public TextMesh outfitText2;
	public DressUpLocalization dressLocalization;
	public GameObject efekat1;
	public GameObject efekat2;
	/// <summary>
	/// Stays false until UpaliSve finishes, so Escape and the screen buttons do nothing before the
	/// reward appears.
	/// </summary>
	bool mozeKlik;
	string rez2dKamera = string.Empty;

	/// <summary>
	/// Language names that the Z and X keys write to the PlayerPrefs key jezik.
	/// </summary>
	string[] ImenaLok = {"Engleski","Francuski","Spanski","Ruski","Portugalski","Nemacki","Arapski","Holandski","Turski","Danski","Italijanski","Vijetnamski","Malezijski","Indonezanski","Tajlandski","Poljski","Srpski","Hrvatski","Kineski","Norveski","Svedski","Japanski","Ceski","Koreanski","Madjarski","Rumunski"};
	/// <summary>
	/// Index into ImenaLok; it starts at 0 and wraps in both directions.
	/// </summary>
	int brojPom;

	/// <summary>
	/// Shared with EasterKontrola.OtvoriJaje. If the screen is enabled before any egg is opened, 7
	/// shows the +1000 coins reward.
	/// </summary>
	public static int tipJajeta = 7;

	string pom = string.Empty;

	private Komunikacija kom;
	
	// Use this for initialization
	void Start () 
	{

	}

	void OnEnable() {
		if (GameObject.Find("LocalizationController") != null) {
			GameObject.Find ("LocalizationController").GetComponent<Localization> ().SrediFontNaMesh (outfitText);
			GameObject.Find ("LocalizationController").GetComponent<Localization> ().SrediFontNaMesh (outfitText2);
		}

		// Both panels start hidden; only UpaliReward shows one of them, after the delay.
		coinsReward.SetActive (false);
		outfitReward.SetActive (false);
		mozeKlik = false;

		PodesiReward ();
	
		Resources.UnloadUnusedAssets ();

		// The path is built from the egg number, so egg 3 loads EsterEggslicice/3. The as cast
		// gives null if that asset is not a Texture2D.
		jajeGlavnoMat.mainTexture = Resources.Load ("EsterEggslicice/" + tipJajeta.ToString ()) as Texture2D;

		// Both coroutines run side by side, and WaitForSeconds follows Time.timeScale. They are
		// started by name, so they can be stopped by name.
		StartCoroutine ("UpaliSve");
		StartCoroutine ("UpaliEfekte");

	}

	/// <summary>
	/// efekat1 shows at 1 s and gives way to efekat2 at 4.3 s in total, the same moment UpaliSve
	/// shows the reward.
	/// </summary>
	IEnumerator UpaliEfekte(){
		yield return new WaitForSeconds(1f);
		efekat1.SetActive (true);
		yield return new WaitForSeconds(3.3f);
		efekat1.SetActive (false);
		efekat2.SetActive (true);
	}

	IEnumerator UpaliSve(){
		yield return new WaitForSeconds (4.3f);
		UpaliReward ();

		mozeKlik = true;
	}

	/// <summary>
	/// Shows texts 324 to 328 one second apart; these are the five outfit strings that PodesiReward
	/// uses.
	/// </summary>
	IEnumerator TestLokalizacija(){
		yield return new WaitForSeconds (1f);
		outfitText.text = dressLocalization.VratiMiTekstBezEntera (324);

		yield return new WaitForSeconds (1f);
		outfitText.text = dressLocalization.VratiMiTekstBezEntera (325);

		yield return new WaitForSeconds (1f);
		outfitText.text = dressLocalization.VratiMiTekstBezEntera (326);

		yield return new WaitForSeconds (1f);
		outfitText.text = dressLocalization.VratiMiTekstBezEntera (327);

		yield return new WaitForSeconds (1f);
		outfitText.text = dressLocalization.VratiMiTekstBezEntera (328);
	}

	void PodesiReward(){

		// Each egg sets only one of the two texts; the other keeps its earlier content. Numbers
		// outside 1 to 9 change neither.
		if (tipJajeta == 1) {//jedno specijalno sto podesava
			outfitText.text = dressLocalization.VratiMiTekstBezEntera (324);
		} else if (tipJajeta == 2) {
			outfitText.text = dressLocalization.VratiMiTekstBezEntera (328);
		} else if (tipJajeta == 3) {
			coinsText.text = "+600";
		} else if (tipJajeta == 4) {
			coinsText.text = "+700";
		} else if (tipJajeta == 5) {
			outfitText.text = dressLocalization.VratiMiTekstBezEntera (325);
		} else if (tipJajeta == 6) {
			outfitText.text = dressLocalization.VratiMiTekstBezEntera (326);
		} else if (tipJajeta == 7) {
			coinsText.text = "+1000";
		} else if (tipJajeta == 8) {
			outfitText.text = dressLocalization.VratiMiTekstBezEntera (327);
		} else if (tipJajeta == 9) {
			coinsText.text = "+500";
		} 

		// The second TextMesh of each pair mirrors the first.
		coinsText2.text = coinsText.text;
		outfitText2.text = outfitText.text;
	}

	void UpaliReward(){
		// This list of outfit eggs matches the items unlocked in EasterKontrola.OtvoriJaje and the
		// check in KlikNa2DObjekat.
		if (tipJajeta == 1 || tipJajeta == 2 || tipJajeta == 5 || tipJajeta == 6 || tipJajeta == 8) {//open new dress up item
			outfitReward.SetActive (true);
		} else {
			coinsReward.SetActive (true);
		}
	}

	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKeyUp (KeyCode.Z)) {
			brojPom++;

			// For example, at index 25 pressing Z gives 26, which is past the end of ImenaLok, so
			// the index wraps to 0.
			if (brojPom > (ImenaLok.Length - 1)) {
				brojPom = 0;
			}

			PlayerPrefs.SetString ("jezik", ImenaLok [brojPom]);

			StartCoroutine ("TestLokalizacija");
		} else if (Input.GetKeyUp (KeyCode.X)) {
			brojPom--;

			if (brojPom < 0) {
				brojPom = ImenaLok.Length - 1;
			}

			PlayerPrefs.SetString ("jezik", ImenaLok [brojPom]);

			StartCoroutine ("TestLokalizacija");
		}
		if (Input.GetKeyUp (KeyCode.Escape)) {
			// Escape first closes the Chartboost overlay. Only without it, and once mozeKlik is
			// true, does Escape close the screen the same way as xDugmeCollected.
			if (Komunikacija.Chartboost) {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			}else if (mozeKlik) {
				if (Application.loadedLevel == 20) {//You are in easter menu level
					gameObject.SetActive (false);
				} else {
					kontrolaProtoka.UpaliPrethodnuSobu ();
				}
			}
		}

		if (Input.GetMouseButtonDown (0)) {
				// Remembers the name under the press; it is empty if nothing was hit.
				rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);

				AnimacijaDugmeta (rez2dKamera, 0);

		} else if (Input.GetMouseButtonUp (0)) {
				string rezPom = RaycastFunct2DCamera (Input.mousePosition);

				//hendlujemo postuckanje dugmetata
				if (rez2dKamera == rezPom) {
					// Releasing over a different object cancels the click. Two empty names also
					// match, so the sound still plays.
					KlikNa2DObjekat (rezPom);
				}

				// The release targets the button stored at press time, not the one under the
				// finger now.
				AnimacijaDugmeta (rez2dKamera, 1);
		}

	}



	void KlikNa2DObjekat(string imeObjekta){
		kojiZvuk.PustiZvuk (0);

		Debug.Log (imeObjekta);
		if (imeObjekta == "xDugmeCollected") {

			if (mozeKlik) {
				if (Application.loadedLevel == 20) {//You are in easter menu level
					gameObject.SetActive (false);
				} else {
					kontrolaProtoka.UpaliPrethodnuSobu ();
				}
			}

		} else if (imeObjekta == "GoToDressUp") {
			if (mozeKlik) {
				//provera, ne mze timeuti ako je  na dressup menu
				if (Application.loadedLevel == 3 || Application.loadedLevel == 23) {//ako je procitao pre nego sto je otvorio dress up/ ili je otvorio eggs collected dok je bio u avatar menividu
					
					// In levels 3 and 23 this returns to the previous room instead of opening
					// dress-up again.
					kontrolaProtoka.UpaliPrethodnuSobu ();


				} else {//moze da ga cekira, pa ide dalje

					// Outfit eggs open the dress-up room; coin eggs act like the close button.
					if(tipJajeta == 1 || tipJajeta == 2 || tipJajeta == 5 || tipJajeta == 6 || tipJajeta == 8){//open dress in avatar menu
						kontrolaProtoka.UpaliDressUpSobu ();
					}else if (Application.loadedLevel == 20) {//You are in easter menu level
						gameObject.SetActive (false);
					} else {
						kontrolaProtoka.UpaliPrethodnuSobu ();
					}
				}
			}
		}


	}

	//gasi/pali animaciju dugmeta
	void AnimacijaDugmeta(string arg, int on){
		if (on == 0) {
			pom = arg;
			if (GameObject.Find (pom) != null && (GameObject.Find (pom).GetComponent<Animator> () != null)) {//nadjemo ime-kanal koji se klikno
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
			}
		} else {
			if (GameObject.Find (pom) != null && (GameObject.Find (pom).GetComponent<Animator> () != null)) {//nadjemo ime-kanal koji se klikno
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
			}
		}
	} 



	//hendluje raycast za specific kameru
	string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit hit;
		Ray r = HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);

		// Same hit rule as at press time: nothing within 30 units, or Chartboost showing, gives an
		// empty name.
		if (Physics.Raycast (r, out hit, 30) && !Komunikacija.Chartboost) {
			return hit.transform.name;
		}

		return string.Empty;
	}
}
