/*
 * Scrolls objekat_koji_se_pomera along its local y by finger drag, with inertia after release.
 * Taps on children of parent_od_dugmica or on pozadina_za_kliktanje are reported by SendMessage to
 * transformSaSkriptom. Update runs three phases: a press records start positions, a held drag
 * pulls the object toward the finger, and after release bool_prst_gore keeps it coasting toward
 * krajnja_pozicija_objekta_koji_se_pomera while brzina_kretanja decays. The bounds levo_kraj and
 * desno_kraj come from Setuj_Vrednosti at Start or from Setuj_Granice. Dragging is softly clamped
 * about one unit past them and coasting is hard clamped two units past. A press that moves more
 * than granica_za_klik stops being a tap.
 */
using UnityEngine;

public class SliderClickerNoSnap : MonoBehaviour {

	public Transform objekat_koji_se_pomera;
	public Transform parent_od_dugmica;
	public Transform pozadina_za_kliktanje;

	private bool pustena_animacija_dugmeta;
	private Transform transform_koji_se_animira;

	public Transform transformSaSkriptom;
	
	private bool prosao_kroz_petlju;
	
	private float koeficijent_za_brzinu_kretanja_swipea = 0.25f; // ovim mnozimo brzinu kretanja kou dobijamo na osnovu swipea
	private float koeficijent_za_usporavanje_swipe_a = 0.1f; // ovim mnozimo razliku pozicije objekta - ovaj koef smanjuje brzinu krtanja, tj. usporava
	private float koeficijent_pracenja_prsta = 0.4f; // ovu brzinu setujemo na fiksni iznos i tim iznosom se prati prst
	private float koeficijent_smanjenja_brzine = 0.1f;
	private float granicna_vrednost_za_smanjenje_brzine = 2f;
	private float koeficijent_smanjenja_brzine_2 = 0.15f;
	private float granicna_brzina = 1f;
	
	/// <summary>
	/// Element count that gives zero scroll range in Setuj_Vrednosti; each extra element adds
	/// c_korak of range.
	/// </summary>
	private int c_osnovni_broj_elemenata = 9;
	
	private float korak;
	private float c_korak = 1f;
	private float levo_kraj;
	private float desno_kraj;
	
	private float razlika_po_x;
	private float razlika_po_y;
	private float brzina_kretanja;
	private bool bool_prst_dole;
	private bool bool_prst_gore;
	public bool dozvoljenSwipe = true;
	private bool prethodno_isao_na_desno = true;
	private bool potencijalni_klik;
	
	private Vector3 pocetna_pozicija_misa;
	private Vector3 trenutna_pozicija_misa;
	private Vector3 pocetna_pozicija_objekta_koji_se_pomera;
	private Vector3 trenutna_pozicija_objekta_koji_se_pomera;
	private Vector3 krajnja_pozicija_objekta_koji_se_pomera;
	private Vector3 temp_pozicija_misa;
	
	/// <summary>
	/// Largest world-space pointer move, in x or in y, that still counts as a tap; beyond it the
	/// press becomes a drag.
	/// </summary>
	private float granica_za_klik = 0.3f;
	
	private Vector3 granica_pozicije;

	public Camera HUDCamera;	
		
	/// <summary>
	/// Passed to Setuj_Vrednosti at Start; the default 13 gives a range from y 3 to 7.
	/// </summary>
	public int brojElemenata = 13;
	
	void Prst_Dole_Na_Dugme(int indeks) {
	}
	
	void Prst_Gore_Dugme() {
	}
	
	public void Dugme_Selektovano(int indeks) {
	}
	
	public void Deselektuj_Sve_Dugmice() {
	}
	
	void Klik_na_dole_na_dugme(Transform dugme) {
		transform_koji_se_animira = dugme;
	}
	
	void Kliknuto_Dugme(int indeks_dugmeta) {
		// Reports the child by 1-based index, so child 0 sends ButtonClicked with 1.
		transformSaSkriptom.SendMessage("ButtonClicked", indeks_dugmeta + 1);
	}
	
	void PrstDole(){
		transformSaSkriptom.SendMessage("FingerDownMaydayMayday");
	}
	
	void Kliknuto_OK() {
	}
	void Kliknuto_Back() {
	}

	// Use this for initialization
	void Start () {
		Setuj_Vrednosti(brojElemenata);
	}
	
	/// <summary>
	/// Overrides the computed bounds, puts the object's y at the first argument and resets all
	/// three stored positions, so any coasting in progress now heads to this spot.
	/// </summary>
	public void Setuj_Granice(float _desno_kraj, float _levo_kraj) {
		korak = c_korak;
		levo_kraj = _levo_kraj;
		desno_kraj = _desno_kraj;
		
		objekat_koji_se_pomera.localPosition = new Vector3(objekat_koji_se_pomera.localPosition.x,desno_kraj,objekat_koji_se_pomera.localPosition.z);
		
		trenutna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x,objekat_koji_se_pomera.localPosition.y,objekat_koji_se_pomera.localPosition.z);
		pocetna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x,objekat_koji_se_pomera.localPosition.y,objekat_koji_se_pomera.localPosition.z);
		krajnja_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x,objekat_koji_se_pomera.localPosition.y,objekat_koji_se_pomera.localPosition.z);
	}
	
	void Setuj_Vrednosti(int broj_elemenata) {
		int osnovni_broj_elemenata = c_osnovni_broj_elemenata;	// 9 je osnovni broj elemenata
		korak = c_korak;
		levo_kraj = 3f;
		// levo_kraj is fixed at 3 and desno_kraj is 3 + (broj_elemenata - 9) * 1. For example, 13
		// gives 7, 9 gives 3 with no range, and fewer than 9 puts desno_kraj below levo_kraj.
		desno_kraj = levo_kraj + (broj_elemenata-osnovni_broj_elemenata)*korak;
		
		trenutna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x,objekat_koji_se_pomera.localPosition.y,objekat_koji_se_pomera.localPosition.z);
		pocetna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x,objekat_koji_se_pomera.localPosition.y,objekat_koji_se_pomera.localPosition.z);
		krajnja_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x,objekat_koji_se_pomera.localPosition.y,objekat_koji_se_pomera.localPosition.z);
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)) {
			Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit)) {
				// The loop runs one step past childCount: indices below it test the children, and
				// the extra step tests the background.
				for(int i=0;i<parent_od_dugmica.childCount+1;i++) {
					if(i<parent_od_dugmica.childCount) {
						if(hit.transform == parent_od_dugmica.GetChild(i)) {
							potencijalni_klik = true;
							
							Prst_Dole_Na_Dugme(i);
							
							bool_prst_dole = true;
							bool_prst_gore = false;
							
							pocetna_pozicija_misa = HUDCamera.ScreenToWorldPoint(Input.mousePosition);
							trenutna_pozicija_misa = pocetna_pozicija_misa;
							
							// All three stored positions restart at the object's current spot, so
							// the drag and any later coasting begin from here.
							trenutna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x,objekat_koji_se_pomera.localPosition.y,objekat_koji_se_pomera.localPosition.z);
							pocetna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x,objekat_koji_se_pomera.localPosition.y,objekat_koji_se_pomera.localPosition.z);
							krajnja_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x,objekat_koji_se_pomera.localPosition.y,objekat_koji_se_pomera.localPosition.z);
							
							razlika_po_x = 0f;
							razlika_po_y = 0f;
						}
					} else {
						if(hit.transform == pozadina_za_kliktanje) {
							// A background press while still coasting is not a tap; clearing
							// bool_prst_gore just stops the coast and starts a new drag.
							if(!bool_prst_gore) {
								potencijalni_klik = true;
							}
							
							bool_prst_dole = true;
							bool_prst_gore = false;
							
							pocetna_pozicija_misa = HUDCamera.ScreenToWorldPoint(Input.mousePosition);
							trenutna_pozicija_misa = pocetna_pozicija_misa;
							
							trenutna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x,objekat_koji_se_pomera.localPosition.y,objekat_koji_se_pomera.localPosition.z);
							pocetna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x,objekat_koji_se_pomera.localPosition.y,objekat_koji_se_pomera.localPosition.z);
							
							razlika_po_x = 0f;
							razlika_po_y = 0f;
						}
					}
				}
			}
		} else if(Input.GetMouseButtonUp(0)) {
			Prst_Gore_Dugme();
			
			if(pustena_animacija_dugmeta) {
				transform_koji_se_animira.GetComponent<Animation>()["Bounce3"].time = 0f;
				transform_koji_se_animira.GetComponent<Animation>().Play("Bounce3");
				pustena_animacija_dugmeta = false;
			}
			
			// Release of a press that stayed a tap. A child hit sends ButtonClicked and clears
			// bool_prst_gore, so no coasting follows. A background hit sends
			// FingerDownMaydayMayday and leaves bool_prst_gore set.
			if(bool_prst_dole && potencijalni_klik) {
				bool_prst_dole = false;
				bool_prst_gore = true;
				
				Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
				if(Physics.Raycast(ray, out hit)) {
					for(int i=0;i<parent_od_dugmica.childCount;i++) {
						// The release is raycast again, so the child under the pointer at release
						// is the one reported.
						if(i<parent_od_dugmica.childCount && hit.transform == parent_od_dugmica.GetChild(i)) {
							bool_prst_gore = false;
							
							Kliknuto_Dugme(i);
						}
					}
					
					if (hit.transform == pozadina_za_kliktanje) {
						PrstDole();
					}
				}
			} else if(bool_prst_dole) {
				prosao_kroz_petlju = false;
				
				// Release speed is a quarter of the gap between finger target and lagging object,
				// per second. For a target of 5.0, an object at 4.8 and deltaTime 0.02, this gives
				// 0.25*0.2/0.02 = 2.5, so inside the bounds the coasting end becomes 4.8 + 2.5 =
				// 7.3.
				brzina_kretanja = koeficijent_za_brzinu_kretanja_swipea*(trenutna_pozicija_objekta_koji_se_pomera.y-objekat_koji_se_pomera.localPosition.y)/Time.deltaTime;
				
				bool_prst_dole = false;
				bool_prst_gore = true;
				
				// When released past a bound, the end is pinned to that bound and the speed
				// becomes 0.1 pointing back toward it.
				if(objekat_koji_se_pomera.localPosition.y < levo_kraj) {
					krajnja_pozicija_objekta_koji_se_pomera.y = levo_kraj;
					
					brzina_kretanja = 0.1f;
					//pusti smiri se
				} else if(objekat_koji_se_pomera.localPosition.y > desno_kraj) {
					krajnja_pozicija_objekta_koji_se_pomera.y = desno_kraj;
					
					brzina_kretanja = -0.1f;
					//pusti smiri se
				} else {
					krajnja_pozicija_objekta_koji_se_pomera.y = objekat_koji_se_pomera.localPosition.y + brzina_kretanja;
				}
				
				// The direction flag changes only for a nonzero speed; zero keeps the last value.
				if(brzina_kretanja > 0) {
					prethodno_isao_na_desno = false;
				} else if(brzina_kretanja < 0){
					prethodno_isao_na_desno = true;
				}
			}
		} else {
			// Runs every frame while the press is held between press and release.
			if(bool_prst_dole) {
				trenutna_pozicija_misa = HUDCamera.ScreenToWorldPoint(Input.mousePosition);
				
				razlika_po_x = trenutna_pozicija_misa.x - pocetna_pozicija_misa.x;
				razlika_po_y = trenutna_pozicija_misa.y - pocetna_pozicija_misa.y;
				
				if(potencijalni_klik) {
					// Moving past 0.3 world units on either axis cancels the tap for the rest of
					// the press, even if the finger comes back.
					if(razlika_po_x > granica_za_klik || razlika_po_x < -granica_za_klik || razlika_po_y > granica_za_klik || razlika_po_y < -granica_za_klik) {
						potencijalni_klik = false;
						
						Prst_Gore_Dugme();
					}
				}
				
				if(!potencijalni_klik && dozvoljenSwipe) {
					// Only the vertical finger delta is used, added to the object's y at press
					// time.
					trenutna_pozicija_objekta_koji_se_pomera.y = razlika_po_y + pocetna_pozicija_objekta_koji_se_pomera.y;
					
					// Soft limit: a target more than 1.25 past a bound jumps back to 1 past it, so
					// with levo_kraj 3 a target of 1.6 becomes 2.
					if(trenutna_pozicija_objekta_koji_se_pomera.y < levo_kraj - 1.25f) {
						trenutna_pozicija_objekta_koji_se_pomera.y = levo_kraj - 1f;
					}
					
					if(trenutna_pozicija_objekta_koji_se_pomera.y > desno_kraj + 1.25f) {
						trenutna_pozicija_objekta_koji_se_pomera.y = desno_kraj + 1f;
					}
									
					// Moves 40% of the remaining gap each frame, so the object lags the finger;
					// that lag is what the release speed measures.
					objekat_koji_se_pomera.localPosition = Vector3.Lerp(objekat_koji_se_pomera.localPosition,trenutna_pozicija_objekta_koji_se_pomera,koeficijent_pracenja_prsta);
				}
			} else if(bool_prst_gore && dozvoljenSwipe) {
				// Speed decays 10% per frame above magnitude 2 and 15% below it, while the
				// position separately eases 10% per frame toward the end.
				if(brzina_kretanja > granicna_vrednost_za_smanjenje_brzine || brzina_kretanja< -granicna_vrednost_za_smanjenje_brzine) {
					brzina_kretanja = Mathf.Lerp(brzina_kretanja,0,koeficijent_smanjenja_brzine);
				} else {
					brzina_kretanja = Mathf.Lerp(brzina_kretanja,0,koeficijent_smanjenja_brzine_2);
				}
				
				objekat_koji_se_pomera.localPosition = Vector3.Lerp(objekat_koji_se_pomera.localPosition,krajnja_pozicija_objekta_koji_se_pomera,koeficijent_za_usporavanje_swipe_a);		
				
				// Once slow, near a bound the end is pinned to that bound and bool_prst_gore stays
				// set. Elsewhere, more than 0.1 from the end keeps the speed at 0.15 so coasting
				// goes on. Within 0.1 the coast stops and the object snaps onto the end.
				if(Mathf.Abs(brzina_kretanja) < 0.15f) {
					if(objekat_koji_se_pomera.localPosition.y < levo_kraj + 0.01f) { // neka razlika da se postavi da je tacno na maksimumu
						krajnja_pozicija_objekta_koji_se_pomera.y = levo_kraj;
					} else if(objekat_koji_se_pomera.localPosition.y > desno_kraj - 0.01f){
						krajnja_pozicija_objekta_koji_se_pomera.y = desno_kraj;
					} else if(Mathf.Abs(objekat_koji_se_pomera.localPosition.y - krajnja_pozicija_objekta_koji_se_pomera.y) > 0.1f) {
						brzina_kretanja = 0.15f;
					} else {
						brzina_kretanja = 0;
						bool_prst_gore = false;
						
						if(objekat_koji_se_pomera.localPosition != krajnja_pozicija_objekta_koji_se_pomera) {
							objekat_koji_se_pomera.localPosition = krajnja_pozicija_objekta_koji_se_pomera;
						}
					}
				}
				
				//ne mogu da vuku i da pustaju prazan prostor
				if(objekat_koji_se_pomera.localPosition.y > desno_kraj + 2f) {
					// Hard limit while coasting: beyond 2 past a bound the object is placed
					// exactly 2 past it and the end reset to the bound, so it eases back in.
					trenutna_pozicija_objekta_koji_se_pomera.y = desno_kraj + 2f;
					
					objekat_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
					krajnja_pozicija_objekta_koji_se_pomera.y = desno_kraj;
				} else if(objekat_koji_se_pomera.localPosition.y < levo_kraj - 2f) {
					trenutna_pozicija_objekta_koji_se_pomera.y = levo_kraj - 2f;
					
					objekat_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
					krajnja_pozicija_objekta_koji_se_pomera.y = levo_kraj;
				}
			}
		}
	}
}
