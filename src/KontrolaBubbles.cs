/*
 * Shows one speech bubble at a time, picked from two arrays: bubbles and bubblesNovi. Every show
 * first blocks and stops listening on animacije, then hides the rest of its array. The three
 * PrikaziNove methods choose a bubblesNovi slot from a call counter, the Komunikacija.imaNativeAd
 * flag, a PlayerPrefs key and the first package in a fixed list that is not installed. They show
 * nothing while any full-screen view or dialog, found by name in Start, is active.
 * ProbajNativePonovo retries the sleep-room variant after a delay.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class KontrolaBubbles : MonoBehaviour {


	/// <summary>
	/// Primary bubbles, indexed directly by the arg of UpaliBubble and all hidden before each show.
	/// </summary>
	public GameObject[] bubbles;
	public KontrolaAnimacija animacije;
	/// <summary>
	/// The PrikaziNove methods use slots 0–3, 8 and 9, and the sleep variant uses slots 4–7, 10 and
	/// 11, so this array needs at least 12 entries.
	/// </summary>
	public GameObject[] bubblesNovi;

	/// <summary>
	/// Awake and sleep paths keep separate counters, so each runs its own every-fourth-call
	/// rotation.
	/// </summary>
	private int brojacZaNativeAd;
	private int brojacZaNativeAdSpavanje;
	/// <summary>
	/// NadjiEkrane replaces this field and dijalozi in Start, so values set in the Inspector do not
	/// last.
	/// </summary>
	public KontrolaFullScreenEkrana ekrani;
	public KontrolaDijaloga dijalozi;

	public void UpaliBubble(int arg){
		
		animacije.BlokirajSlusanjeZbogZvuka ();
		animacije.UgasiSlushanje ();

		for(int i=0;i<bubbles.Length;i++){
			bubbles [i].SetActive (false);
		}
		// Random.Range(0, 100) returns 0..99, and only 51..99 pass, so about 49 of 100 calls for
		// slots 3 or 9 go to PrikaziNove. Bubbles are already hidden, so if PrikaziNove returns
		// early, nothing shows. If no package is missing, PrikaziNove calls back here with the
		// same arg and a new random draw.
		if (arg == 3 || arg == 9) {
			if (Random.Range (0, 100) > 50) {
				PrikaziNove (arg);
			} else {
				bubbles [arg].SetActive (true);
			}
		} else {
			bubbles [arg].SetActive (true);
		}
			
	}

	/// <summary>
	/// Other controllers call this to clear both arrays before they show their own content.
	/// </summary>
	public void UgasiSveBubbles(){
		for(int i=0;i<bubbles.Length;i++){
			bubbles [i].SetActive (false);
		}
		for(int i=0;i<bubblesNovi.Length;i++){
			bubblesNovi [i].SetActive (false);
		}
	}

	public void ProbajNativePonovo(){
		// Cancelling first keeps at most one ProbajNative pending, so repeated calls restart the
		// 10-second wait instead of stacking.
		CancelInvoke ("ProbajNative");
		Invoke ("ProbajNative",10.0f);
	}

	void ProbajNative(){
		// Checked when the Invoke fires, not when it was scheduled, so the retry is dropped if the
		// avatar woke meanwhile.
		if (SpavacaSoba.spavaAvatar) {
			PrikaziNoveBezOstalihSpavanje ();
		}
	}

	/// <summary>
	/// Unlike UpaliBubble, this leaves the primary bubbles array untouched; arg must be a valid
	/// bubblesNovi index.
	/// </summary>
	public void UpaliBubbleNovi(int arg){

		animacije.BlokirajSlusanjeZbogZvuka ();
		animacije.UgasiSlushanje ();

		for(int i=0;i<bubblesNovi.Length;i++){
			bubblesNovi [i].SetActive (false);
		}
		bubblesNovi[arg].SetActive (true);
	}


	void Start () {
		NadjiEkrane ();
	}

	void NadjiEkrane(){
		// GameObject.Find returns null when no active object has that name, and GetComponent on it
		// then throws.
		ekrani = GameObject.Find ("KontrolaFullScreenEkrana").GetComponent<KontrolaFullScreenEkrana> ();
		dijalozi = GameObject.Find ("KontrolaDijaloga").GetComponent<KontrolaDijaloga> ();
	}

	public void PrikaziNove(int odakle){
		// An open full-screen view or dialog suppresses the bubble and leaves the counter
		// unchanged.
		if (ekrani.DecaSuUpaljena ())
			return;
		if (dijalozi.DecaSuUpaljena ())
			return;

		
		Debug.Log ("PrikaziNove: "+odakle);

		// The counter starts at 0, so calls 0, 4, 8… always take the else branch. Calls 1–3 show
		// slot 3 when the flag is set and the key is absent. Example: the fifth call has counter
		// 4, and 4 % 4 == 0, so it goes to the package check.
		if (Komunikacija.imaNativeAd && brojacZaNativeAd % 4 != 0 && !PlayerPrefs.HasKey("BlokirajReklame")) {
			UpaliBubbleNovi (3);
		} else {
			
			string bubbleViewWano = ProveriBubbleZaEksterneIgre();


			if(bubbleViewWano == "masha"){
				UpaliBubbleNovi (0);
			}else if(bubbleViewWano == "dog2"){
				UpaliBubbleNovi (1);
			}else if(bubbleViewWano == "ladydog"){
				UpaliBubbleNovi (2);
			}else if(bubbleViewWano == "emmablast"){
				UpaliBubbleNovi (8);
			}else if(bubbleViewWano == "oscar"){
				UpaliBubbleNovi (9);
			}else {
				// The tag "nema" (every listed package installed) falls back to the primary bubble
				// for odakle.
				UpaliBubble (odakle);
			}
				
				
		}
		brojacZaNativeAd++;
	}

	/// <summary>
	/// Same choice as PrikaziNove and the same counter, but with "nema" nothing is shown or hidden.
	/// </summary>
	public void PrikaziNoveBezOstalih(){
		if (ekrani.DecaSuUpaljena ())
			return;
		if (dijalozi.DecaSuUpaljena ())
			return;


		Debug.Log ("PrikaziNoveBezOstalih: ");

		if (Komunikacija.imaNativeAd && brojacZaNativeAd % 4 != 0 && !PlayerPrefs.HasKey("BlokirajReklame")) {
			UpaliBubbleNovi (3);
		} else {

			string bubbleViewWano = ProveriBubbleZaEksterneIgre();


			if(bubbleViewWano == "masha"){
				UpaliBubbleNovi (0);
			}else if(bubbleViewWano == "dog2"){
				UpaliBubbleNovi (1);
			}else if(bubbleViewWano == "ladydog"){
				UpaliBubbleNovi (2);
			}else if(bubbleViewWano == "emmablast"){
				UpaliBubbleNovi (8);
			}else if(bubbleViewWano == "oscar"){
				UpaliBubbleNovi (9);
			}
		}
		brojacZaNativeAd++;
	}

	/// <summary>
	/// Sleep-room version: it uses its own counter, shows slot 7 in the every-fourth rotation and
	/// uses slots 4–6, 10 and 11 for packages.
	/// </summary>
	public void PrikaziNoveBezOstalihSpavanje(){
		if (ekrani.DecaSuUpaljena ())
			return;
		if (dijalozi.DecaSuUpaljena ())
			return;


		Debug.Log ("PrikaziNoveBezOstalih: ");

		if (Komunikacija.imaNativeAd && brojacZaNativeAdSpavanje % 4 != 0 && !PlayerPrefs.HasKey("BlokirajReklame")) {
			UpaliBubbleNovi (7);
		} else {

			string bubbleViewWano = ProveriBubbleZaEksterneIgre();


			if(bubbleViewWano == "masha"){
				UpaliBubbleNovi (4);
			}else if(bubbleViewWano == "dog2"){
				UpaliBubbleNovi (5);
			}else if(bubbleViewWano == "ladydog"){
				UpaliBubbleNovi (6);
			}else if(bubbleViewWano == "emmablast"){
				UpaliBubbleNovi (10);
			}else if(bubbleViewWano == "oscar"){
				UpaliBubbleNovi (11);
			}
		}
		brojacZaNativeAdSpavanje++;
	}



	/// <summary>
	/// Checks the packages in a fixed order and returns the tag of the first one IsAppInstalled
	/// reports missing. It returns "nema" if all are installed, and "oscar" if no object named
	/// Komunikacija exists.
	/// </summary>
	string ProveriBubbleZaEksterneIgre(){
		if (GameObject.Find ("Komunikacija") != null) {
			if(!GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().IsAppInstalled ("com.mashathedog.myvirtualpet")){			
				return "masha";		
			}else if(!GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().IsAppInstalled ("com.emmathecat.fruitmania")){			
				return "emmablast";		
			}else if(!GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().IsAppInstalled ("com.oscarthecat.myvirtualpet")){			
				return "oscar";		
			}else if(!GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().IsAppInstalled ("com.galnelin.mytalkingdog2")){			
				return "dog2";		
			}else if(!GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().IsAppInstalled ("com.mytalkingladydog.virtualpet")){			
				return "ladydog";		
			}
			else{			
				return "nema";		
			}
		} else {
			
			return "oscar";		
		}
	}

}
