/*
 * After each scene load, finds objects named EasterEggDugme1 to EasterEggDugme9 and shows each one
 * only if today matches its entry in datumiZaJaja and no OtvorioJaje key for it is saved in
 * PlayerPrefs. OtvoriJaje opens an egg: it hides the button and saves that key, so later loads
 * keep the button hidden. It then grants coins or a dress-up item by egg number. Finally it stores
 * the number in EggsCollectedEkran.tipJajeta and asks the screen-flow and room controllers to show
 * the collected screen. ProveriObjekat reads datumiZaJaja, which Start fills.
 */
using UnityEngine;

public class EasterKontrola : MonoBehaviour {

	public Camera HudCamera;
	string rez2dKamera;//resultat raycasta int camere
	/// <summary>
	/// Name of the last pressed button, so that AnimacijaDugmeta can release the same one later.
	/// </summary>
	string pom = string.Empty;


	 /// <summary>
	 /// Indexed by egg number minus one. Three entries share one day, so eggs 5, 6 and 7 can show
	 /// together.
	 /// </summary>
	 System.DateTime[] datumiZaJaja;

	void Start () {
		// Nine slots, one per EasterEggDugme button; index i belongs to button i+1.
		datumiZaJaja = new System.DateTime[9];

		datumiZaJaja [0] = new System.DateTime (2017, 4, 12);
		datumiZaJaja [1] = new System.DateTime (2017, 4, 13);
		datumiZaJaja [2] = new System.DateTime (2017, 4, 14);
		datumiZaJaja [3] = new System.DateTime (2017, 4, 15);
		datumiZaJaja [4] = new System.DateTime (2017, 4, 16);
		datumiZaJaja [5] = new System.DateTime (2017, 4, 16);
		datumiZaJaja [6] = new System.DateTime (2017, 4, 16);
		datumiZaJaja [7] = new System.DateTime (2017, 4, 17);
		datumiZaJaja [8] = new System.DateTime (2017, 4, 18);
	}

	void OnEnable(){
	}

	void OnDisable() {
	}

	void Update () {
		
	}

	void KlikNa2DObjekat(string imeObjekta){
		if (imeObjekta == "xDugmeEaster") {
			// Only the name xDugmeEaster is handled; it hides the first child, so this object
			// needs at least one child.
			transform.GetChild (0).gameObject.SetActive (false);
		}
	}

	void OnLevelWasLoaded(int level){
		// Runs after every scene load. GameObject.Find only returns active objects, so a button
		// already inactive in the scene is left as it is.
		Debug.Log("promenjena scena: " + level);

		GameObject[] easterObjeti = new GameObject[9];

		for(int i=0; i<9;i++){
			// Button names are 1-based: i = 0 searches for EasterEggDugme1.
			easterObjeti[i] = GameObject.Find("EasterEggDugme"+(i+1).ToString());
			if(easterObjeti[i] != null){
				ProveriObjekat(i, easterObjeti[i]);
			}
		}

	}

	void ProveriObjekat(int jajePoRedu,GameObject objekat){
		// Day, month and year are compared separately, so the time of day has no effect.
		int dan1 = System.DateTime.Now.Day;
		int mesec1 = System.DateTime.Now.Month;
		int godina1 = System.DateTime.Now.Year;

		// Only the presence of the key counts, not its value. For example, jajePoRedu 2 checks
		// OtvorioJaje3 against datumiZaJaja[2].
		if (!PlayerPrefs.HasKey ("OtvorioJaje"+(jajePoRedu+1).ToString()) && dan1 == datumiZaJaja[jajePoRedu].Day && mesec1 == datumiZaJaja[jajePoRedu].Month && godina1 == datumiZaJaja[jajePoRedu].Year) {//ako je dan jajeta, i ako ne postoji playerspref 
			
			Debug.Log("UpaliObjekat: "+objekat.name);

			objekat.SetActive (true);
		} else {
			Debug.Log("GasiObjekat: "+objekat.name);
			objekat.SetActive (false);
		}
	}

	//vracamo dugme na originalno stanje
	void AnimacijaDugmeta(string arg, int on){
		// Any value of on other than 0 releases the button stored in pom and ignores arg.
		if (on == 0) {//podesavanje dugmeta u pritisnuto
			pom = arg;
			if (GameObject.Find (pom) != null  && (GameObject.Find(pom).GetComponent<Animator>() != null)) {//nadjemo ime-kanal koji se klikno
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
		} else {//podesavanje dugmeta da je pusteno. gasi true da bi se iskljucio bool

			if (GameObject.Find (pom) != null && (GameObject.Find(pom).GetComponent<Animator>() != null)) {//nadjemo ime-kanal koji se klikno
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
		}


	} 

	//hendluje raycast za specific kameru
	string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit hit;
		Ray r = HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);

		// Gives the name of the first object hit within 30 units. Returns an empty string while
		// Komunikacija.Chartboost is set, so taps are ignored then.
		if (Physics.Raycast (r, out hit, 30) && !Komunikacija.Chartboost) {
			return hit.transform.name;
		}

		return string.Empty;
	}

	public void OtvoriJaje(int jaje){
		// jaje is 1-based, matching the button names and the keys that ProveriObjekat checks.
		GameObject.Find("EasterEggDugme"+jaje.ToString()).SetActive(false);
		// The stored value is never read; HasKey alone keeps the egg closed on later loads.
		PlayerPrefs.SetString ("OtvorioJaje"+jaje.ToString(), "aaaa");

		Debug.Log("OtvoriJaje:"+jaje);

		// Eggs 1, 2, 5, 6 and 8 unlock an outfit item, but only when DressUpCharacter is in the
		// scene. Eggs 3, 4, 7 and 9 add coins. Any other number grants nothing but still saves the
		// key and shows the screen.
		if (jaje == 1) {
			if (GameObject.Find ("DressUpCharacter") != null) {
				GameObject.Find ("DressUpCharacter").GetComponent<DressCharacter> ().OpenItemUsingEgg (4, 28);
			}
		} else if (jaje == 2) {
			if (GameObject.Find ("DressUpCharacter") != null) {
				GameObject.Find ("DressUpCharacter").GetComponent<DressCharacter> ().OpenItemUsingEgg (0, 15);
			}
		} else if (jaje == 3) {
			// GetInt returns 0 for a missing key. For example, a saved 250 plus egg 3 gives 850,
			// and the same 600 is added to the static CoinsKontroler.brojKoina so both totals stay
			// in step.
			int koliko = PlayerPrefs.GetInt ("brojKoina");
			PlayerPrefs.SetInt ("brojKoina", koliko + 600);
			CoinsKontroler.brojKoina += 600;
		} else if (jaje == 4) {
			int koliko = PlayerPrefs.GetInt ("brojKoina");
			PlayerPrefs.SetInt ("brojKoina", koliko + 700);
			CoinsKontroler.brojKoina += 700;
		} else if (jaje == 5) {
			if (GameObject.Find ("DressUpCharacter") != null) {
				GameObject.Find ("DressUpCharacter").GetComponent<DressCharacter> ().OpenItemUsingEgg (4, 29);
			}
		} else if (jaje == 6) {
			if (GameObject.Find ("DressUpCharacter") != null) {
				GameObject.Find ("DressUpCharacter").GetComponent<DressCharacter> ().OpenItemUsingEgg (4, 30);
			}
		} else if (jaje == 7) {
			int koliko = PlayerPrefs.GetInt ("brojKoina");
			PlayerPrefs.SetInt ("brojKoina", koliko + 1000);
			CoinsKontroler.brojKoina += 1000;
		} else if (jaje == 8) {
			if (GameObject.Find ("DressUpCharacter") != null) {
				GameObject.Find ("DressUpCharacter").GetComponent<DressCharacter> ().OpenItemUsingEgg (0, 16);
			}
		} else if (jaje == 9) {
			int koliko = PlayerPrefs.GetInt ("brojKoina");
			PlayerPrefs.SetInt ("brojKoina", koliko + 500);
			CoinsKontroler.brojKoina += 500;
		}



		// Must be set before the collected screen is enabled, because its OnEnable reads tipJajeta
		// to choose the texts and texture.
		EggsCollectedEkran.tipJajeta = jaje;

		if (GameObject.Find ("KontrolaProtokaKrozEkrane") != null) {
			GameObject.Find ("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane> ().UpaliEggsCollectedEkran ();
		}

		if (GameObject.Find ("KontrolaProtokaKrozEkrane") != null) {
			GameObject.Find ("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane> ().UpaliEggsCollectedEkran();
		}

		//da azurira skin u sobi gde svira
		if (GameObject.Find ("SviranjeSoba") != null) {
			GameObject.Find ("SviranjeSoba").GetComponent<SviranjeSoba> ().UpaliEggsCollectedEkran();
		}

	}
}
