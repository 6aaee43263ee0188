/*
 * Drives the living-room screen of a virtual pet: each frame it reads pointer presses and
 * releases, ray-casts them from a HUD camera and a 3D camera, and routes hits either to button
 * handlers or to body-part reactions on the pet model. A press on the model starts a short
 * coroutine that waits a fraction of a second, compares the pointer's start and current positions,
 * and decides between a swipe, a tap, head-following or a stroke that is then sampled every 0.1
 * seconds. Shared fields tie Update, these coroutines and the click handlers together: the press
 * positions, drziPristisnuto, the stroke flags and the click lock. It also runs a twelve-hour gift
 * timer kept in PlayerPrefs and repeatedly checks whether to show a video-reward chest. Whenever
 * the screen is enabled it scales the model from a saved size index.
 */
using UnityEngine;
using System;
using System.Collections;

public class DnevnaSoba : MonoBehaviour {

	public Transform Panda3DModel;
	public Transform Velicina3DModela;
	public Transform pozicijaUsta;
	public Animator avatarAnim;
	public Camera HudCamera;
	public Camera MainCamera;
	public KontrolaProtokaKrozEkrane kontrolaProtokaKrozEkrane;
	public KontrolaEnergija energije;
	public KontrolaAnimacija animacije;
	public KontrolaZvuka zvuci;
	public ScreenShotKontroler slikaj;
	public EveryPlayKontrola everyPlay;

	private bool OnemoguciKlik;
	private bool drziPristisnuto;
	private bool PoceoStomak;
	private bool PoceoSwipePrazno;
	private Vector3 prevPos = new Vector3 (0f,0f,0f);
	/// <summary>
	/// Starts at float.MaxValue on every axis, so the very first stroke sample in DaLiMazisCupavca
	/// sees a huge distance and counts as movement. After that it holds the previous sampled
	/// pointer position in HUD world space.
	/// </summary>
	private Vector3 lastPos = Vector3.one * float.MaxValue;
	private bool pratiGlavom;
	private Vector3 PozicijaMisPocetna;
	private Vector3 PozicijaMisKrajnja;
	
	/// <summary>
	/// Names of the objects hit by the HUD and 3D rays at the moment of the press. The release
	/// branch compares them with fresh hits, so a tap only fires when press and release land on the
	/// same object.
	/// </summary>
	private string rez2dKamera;
	private string rez3dKamera;
	/// <summary>
	/// Screen size is cached once in Start and the swipe thresholds are fractions of it. On a 1080
	/// by 1920 screen, a horizontal swipe needs more than 216 pixels of travel, and the vertical
	/// tolerance is 192 pixels.
	/// </summary>
	private float Sirina;
	private float Visina;
	
	public GameObject kovceg;
	
	public GameObject notifDresUp;
	public GameObject notifDecor;
	
	private Komunikacija kom;
    public Material slikaNaPlatno;
	 
	/// <summary>
	/// Progress of a hidden gesture sequence. A left swipe moves it from 0 to 1, a right swipe from
	/// 1 to 2, and two tail taps move it from 2 to 3 and from 3 to 4, where the special tail
	/// animation plays. Any step out of order, a stomach tap or a foot tap returns it to 0.
	/// </summary>
	private int brojacSpecijalkaRep; // usko je vezano za SpecialRepSwipe.cs
	
	//promena scale-a modela za dnevnu sobu
	public Vector3[] scaleModelaDnevna;
	
	//dress skripta
	public DressLiving decorScript;
	public DressCharacter dressUpScript;
	
	//konzola sa animacijama
	public GameObject[] animacijeKonzola;
	
	//dodat brojac za 12h na poklonu u ovoj scene
	private float vreme;
	private int brzagolic;
	private bool pokreniBrojac;
	/// <summary>
	/// Seconds left on the gift countdown; Update decreases it while pokreniBrojac is set.
	/// </summary>
	private float brojac;
	private int hour;
	private int min;
	private int sec;
	public TextMesh vremeText;
	/// <summary>
	/// Whether the current stroke is in its paused state. ProveriMazenje flips it only on a change,
	/// so the pause and resume reactions fire once per transition.
	/// </summary>
	private bool pauziranoMazenje;
	private float poceoGolicanje;
	private float zavrsioGolicanje;
	/// <summary>
	/// Result of the latest DaLiMazisCupavca sample. It starts true, so a stroke begins unpaused.
	/// </summary>
	private bool proverenoMazenje = true;
	/// <summary>
	/// Static flag that stays true for the whole stroke and gates the 0.1-second sampling in
	/// Update.
	/// </summary>
	public static bool mazisGa = false;
	/// <summary>
	/// Gift button gate. ProveriVremeNaPocetku sets it once the twelve-hour wait has passed, and a
	/// click on the gift clears it at once.
	/// </summary>
	private bool mozeDaKlikneNaPoklon;
	
	// Protoci
	public Transform eyeLocRight;
	public Transform eyeLocLeft;
	public KutijaKontrola kutija;

	public GameObject poklonCeloDugme;
	public GameObject poklonVremeGame;
	/// <summary>
	/// Count of gifts already given, kept under brojDatihPoklona. This count is passed to DajPoklon
	/// before it is incremented, so gift numbers run from 0 to 17.
	/// </summary>
	private int brojDatihPoklona;

	public GameObject grebanjeEfekat;
	public float cekanjeGrebanje = 1f;

	private bool pauza;

	public PozicijePandePoSobama pozPandePoSobama;

	public GameObject[] ikoniceMiniGamesDugme;

	/// <summary>
	/// Name of the last pressed button. The release call of AnimacijaDugmeta uses it to un-press
	/// that same button.
	/// </summary>
	private string pom = string.Empty;
	
	void Start ()
	{
		// The communication object may be absent, in which case kom stays null; every use in this
		// class checks it first.
		if(GameObject.Find("Komunikacija") != null){
			kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		}

		Sirina = Screen.width;
		Visina = Screen.height;
		
		mazisGa = false;
		
		// pauza is set only here, so OnApplicationPause does nothing before Start has run.
		pauza = true;
		
		PodesiModel();
	      string path = PlayerPrefs.GetString("PutanjaSlikeZaKonzolu");
	        Texture2D texPlatno = new Texture2D(512, 512, TextureFormat.ARGB32, false);
	        // Puts the default texture from Resources on the shared canvas material each time the
	        // screen starts.
	        texPlatno = Resources.Load("ResourcesColoring/default" ) as Texture2D;
	        slikaNaPlatno.mainTexture = texPlatno;
		
	}
		
	// poziva se kada se promeni model ili pozicija pande iz Dress sobe
	private void PodesiModelIKameru()
	{
		// Dnevna soba
		PodesiModel();	
		
	}
		
	private void PodesiModel(){
		
		// The saved size index defaults to 6. Indices 1 to 3 and 4 to 6 map onto the same three
		// array entries: index 2 and index 5 both use entry 1, and the default 6 uses entry 2.
		int indexScaleModela = PlayerPrefs.GetInt("VelicinaPande",6);
			
		if(indexScaleModela < 4){
			Velicina3DModela.localScale = scaleModelaDnevna[indexScaleModela - 1];
		}else{
			Velicina3DModela.localScale = scaleModelaDnevna[indexScaleModela - 4];
		}
		
		// The mouth anchor moves down for sizes 1 to 3 and up for sizes 4 to 6, from -2 to 2 on
		// local y. Head tracking in Update measures the pointer from this anchor.
		if(indexScaleModela == 1){
			pozicijaUsta.localPosition = new Vector3(0f,-2f,0f);
		}else if(indexScaleModela == 2){
			pozicijaUsta.localPosition = new Vector3(0f,-1.5f,0f);
		}else if(indexScaleModela == 3){
			pozicijaUsta.localPosition = new Vector3(0f,-1f,0f);
		}else if(indexScaleModela == 4){
			pozicijaUsta.localPosition = new Vector3(0f,1f,0f);
		}else if(indexScaleModela == 5){
			pozicijaUsta.localPosition = new Vector3(0f,1.5f,0f);
		}else if(indexScaleModela == 6){
			pozicijaUsta.localPosition = new Vector3(0f,2f,0f);
		}
		
		
	}
	
	private void OnEnable ()
	{
		// Gift state is read first, so the gift button and the countdown are right as soon as the
		// room shows.
		ProveriVremeNaPocetku();
		grebanjeEfekat.SetActive(false);
		
		// Entering the room again restarts the hidden tail sequence.
		brojacSpecijalkaRep = 0;
		
		if(GameObject.Find("Komunikacija") != null){
			kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		}
		
		//podesavanje scale-a modela
		PodesiModel();
		

		// Re-enables clicks in case the screen was left while a click lock was on.
		OnemoguciKlik = false;
		RenderSettings.ambientLight = Color.white;
		
		
		// A pending level-up takes precedence over every other entry reaction. Its static flag is
		// cleared here so the level-up animation plays once.
		if(!LevelUpEkran.posleLevelUp)
		{
			PustiAnimacijuAkojeEnergijaSobePuna();
		}else
		{
			LevelUpEkran.posleLevelUp = false;
			animacije.LevelUpAnim();
		}
		
		// Runs only when the gym key exists and the post-tutorial key does not. Listening stops,
		// bubble 10 is shown and the console animations are switched on.
		if(!PlayerPrefs.HasKey("minigamesposletut") && PlayerPrefs.HasKey("ZavrsioTeretanu")){
			animacije.UgasiSlushanje();
			kontrolaProtokaKrozEkrane.UpaliBubble(10);
			UkljuciAnimacijuKonzolaGames();
		}
		
		// Badge counts are refreshed 0.1 seconds later through Invoke by name, not at once.
		Invoke("ProveriElementeOpet",0.1f);
		
		ProveriVideoZaKovceg();
		

	}
	
	private void ProveriElementeOpet(){
		dressUpScript.SetNewElementsBadgeMainInterface();
		decorScript.SetNewElementsBadgeMainInterface();
	}
	
	private IEnumerator ProveriNoveDelove(){
		
		yield return null;
		
	}
	
	/// <summary>
	/// Activates every console animation object; nothing in this class deactivates them again.
	/// </summary>
	private void UkljuciAnimacijuKonzolaGames(){
		for(int i=0; i < animacijeKonzola.Length;i++){
			animacijeKonzola[i].SetActive(true);
		}
	}
	
	private void OnDisable ()
	{
	}
	
	
	private void ProveriManikirReward(){
		if(GameObject.Find("Komunikacija") != null){
				kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		}
		// kom is fetched again first, so the reward check still works if the communication object
		// appeared after Start.
		if(kom != null && kom.ProveriManikirReward()){
			kontrolaProtokaKrozEkrane.UpaliRewardDijalog("Manikir");
			animacije.PustiIdle("Dnevna");
		}else{
			animacije.RadujeSeZbogManikira();
		}
	}
	
	private void PustiAnimacijuAkojeEnergijaSobePuna()
	{
		// Only the first matching case is handled, in this order: outfit change, decor change,
		// manicure visit, living-room energy at exactly 100, then the default idle. Each static
		// flag is cleared when handled, so its reaction plays once.
		if(KontrolaAnimacija.PromenioOutfit)
		{
			KontrolaAnimacija.PromenioOutfit = false;
			animacije.PromenioOutfitAnim();
		} 
		else if(KontrolaAnimacija.RadujeSeZbogPromeneDekora){
			KontrolaAnimacija.RadujeSeZbogPromeneDekora = false;
			animacije.RadujeSeZbogPromeneDekoraAnim();
		}
		else if(KontrolaAnimacija.BioUManikir){
			ProveriManikirReward();
			KontrolaAnimacija.BioUManikir = false;
		}  else if(energije.VratiEnergijuDnevna() == 100)
		{
			animacije.PustiIdle("promenaSobe");
		} else 
		{
			animacije.PustiIdle("DnevnaSoba - Idle");
		}
	
		
	}
	
	private void Update ()
	{
		if(pokreniBrojac){
			brojac -= Time.deltaTime;
			// Rounding up keeps a final partial second visible, so 0.3 seconds left still shows
			// 00:01.
			int sek = Mathf.CeilToInt(brojac);

			// With 3725.4 seconds left, sek is 3726, which gives hour 1, min 2 and sec 6, shown as
			// 01:02 in hours and minutes. With 125 seconds left it shows 02:05 in minutes and
			// seconds.
			hour = sek/3600;
			min = (sek/60) % 60;
			sec = sek % 60;
			if(hour >= 1){
			vremeText.text = string.Format("{0:00}:{1:00}",hour,min);
			}else{
				vremeText.text = string.Format("{0:00}:{1:00}",min,sec);
			}
			// When the count runs out, the gift state is read again, which re-enables the gift
			// once the saved time has passed.
			if(brojac <= 0){
				pokreniBrojac = false;
				ProveriVremeNaPocetku();
			}
		}
		
		//nativna spoljasnja tipka nazad
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			// The back key acts on the first case that applies. If Komunikacija.Chartboost is set,
			// it sends SkloniChartboost; else it leaves selfie mode; else, when no dialog is open,
			// it saves energy state on exit.
			if(Komunikacija.Chartboost){
				if(GameObject.Find("Komunikacija") != null){
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
				
			}else if(SkriptaZAStanjeTakeASelfie.aktivnaAnimSelfie){
				//vracanje iz Selfie moda
				animacije.VratiSeIzSelfieModa();
			}else{
				if(KontrolaDijaloga.aktivanDijalog){
					//dok je dijalog aktivan ne gasi igricu
				}else{
					Debug.Log("ugasi igricu iz Dnevne Sobe");
					energije.ZapamtiNaIzlazuIzIgre();
				}
			}
		}
		
		// Presses are ignored while BlokirajKlik holds OnemoguciKlik. A HUD hit wins over the
		// model. Only when the HUD ray misses does the 3D hit pick a gesture coroutine, and a sick
		// pet starts none of them.
		if(Input.GetMouseButtonDown(0) && !OnemoguciKlik)
		{
			animacije.UgasiSlushanje();
			PozicijaMisPocetna = Input.mousePosition;
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
			if(rez2dKamera == string.Empty)
			{
				Debug.Log(rez3dKamera);
				if(rez3dKamera == "StomakKol" && !KontrolaEnergija.bolestanJe )
				{
					// The gesture coroutines are started by name, which lets ProveriSwipeGlave
					// stop itself by name.
					StartCoroutine("ProveriSwipeStomaka");
					drziPristisnuto = true;
				} else if(rez3dKamera == "GlavaKol" && !KontrolaEnergija.bolestanJe)
				{
					Debug.Log("Poziva ProveriSwipeGlave");
					StartCoroutine("ProveriSwipeGlave");
					drziPristisnuto = true;
				}
				else if(rez3dKamera == string.Empty && !KontrolaEnergija.bolestanJe )
				{
					StartCoroutine("ProveriSwipePrazno");
					drziPristisnuto = true;
				}
			}else
			{
				AnimacijaDugmeta(rez2dKamera,0);
			}
		}
		// ako je misko dugme up
		else if(Input.GetMouseButtonUp(0) && !OnemoguciKlik)
		{
			PozicijaMisKrajnja = Input.mousePosition;
			string res2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			string res3dKamera = RaycastFunct3DCamera(Input.mousePosition);
			drziPristisnuto = false;
			// The branch follows the press-time HUD hit, not the release one, so a drag that ends
			// over a button still counts as a model gesture.
			if(rez2dKamera == string.Empty)
			{
					// An active stroke or head-follow is ended first. Only when neither is active
					// does a release over the same 3D object as the press count as a tap.
					if(PoceoStomak)
					{
						ZavrsiStomakGolicanje();
					} else if(PoceoSwipePrazno){
						ZavrsiSwipePrazno();
					}else if(pratiGlavom && !KontrolaEnergija.bolestanJe){
						pratiGlavom = false;
						animacije.PustiIdle("PratioGlavom");
					}else if(rez3dKamera == res3dKamera)
					{
						KlikNa3DObjekat(res3dKamera);
					}
			}else {
				if(rez2dKamera == res2dKamera)
				{
					KlikNa2DObjekat(res2dKamera);
				}
				// The button animation is released even when the pointer has left the button, so
				// it never stays pressed.
				AnimacijaDugmeta(rez2dKamera,1);
			}
		}
		// vreme holds the next sample time, so during a stroke the pointer is sampled at most
		// every 0.1 seconds. ProveriMazenje reads the latest result.
		if(mazisGa && vreme < Time.time){
			vreme = Time.time + 0.1f;
			proverenoMazenje = DaLiMazisCupavca();
		}
		if( drziPristisnuto && !KontrolaEnergija.bolestanJe )
		{
			
			// While the pointer is held, the head follows it. The offset from the mouth anchor in
			// HUD world units is divided by -1.5 horizontally and 1.5 vertically. A pointer 3
			// units right of the mouth and 1.5 units above it gives -2 and 1.
			Vector2 firstPos = new Vector2(pozicijaUsta.position.x ,pozicijaUsta.position.y);
			Vector3 wp = HudCamera.ScreenToWorldPoint (Input.mousePosition);
			Vector2 pos = new Vector2( wp.x ,wp.y);
			float xDiffrence = pos.x - firstPos.x;
			float yDiffrence = pos.y - firstPos.y;
			avatarAnim.SetFloat("PozicijaGlaveVodoravno",xDiffrence/-1.5f);
			avatarAnim.SetFloat("PozicijaGlaveUspravno",yDiffrence/1.5f);
		}
		
	}
	
	private void ZavrsiSwipePrazno(){
		PoceoSwipePrazno = false;
		PozicijaMisKrajnja = Input.mousePosition;
	}
	
	private IEnumerator ProveriSwipePrazno ()
	{
			// Waits 0.1 seconds so the pointer has had time to move before the gesture is
			// classified.
			yield return new WaitForSeconds(0.1f);
			PozicijaMisKrajnja = Input.mousePosition;
			float yDiffrence = PozicijaMisKrajnja.y - PozicijaMisPocetna.y;
			float yAbsDiffrence = Math.Abs(PozicijaMisKrajnja.y - PozicijaMisPocetna.y);
			float xAbsDiffrence = Math.Abs(PozicijaMisKrajnja.x - PozicijaMisPocetna.x);

			// Horizontal swipe test: vertical drift under a tenth of the screen height and
			// horizontal travel over a fifth of the width.
			if(yAbsDiffrence < (Visina / 10) && xAbsDiffrence > (Sirina / 5))
			{
				
				animacije.ZaustaviCekanje(0);
				animacije.UgasiSlushanje();
				animacije.PustiAnimacijuBre(53);//53, 54 su animacije za Happy flipping tail
					float xDiffrence = PozicijaMisKrajnja.x - PozicijaMisPocetna.x;
					// A left swipe starts the hidden sequence, or cancels it if already started. A
					// right swipe only advances it from 1.
					if(xDiffrence < 0)
					{
						if(kom != null){
							kom.LogujFlurryDogadjaj("Animacije:emma_swipe_levo");
						}

						if(brojacSpecijalkaRep == 0){
							brojacSpecijalkaRep = 1;
						}else{
							brojacSpecijalkaRep = 0;
						}
						Debug.Log("brojacSpecijalkaRepLevo " + brojacSpecijalkaRep);
					}
					else
					{
						if(kom != null){
							kom.LogujFlurryDogadjaj("Animacije:emma_swipe_desno");
						}
						
						if(brojacSpecijalkaRep == 1){
							brojacSpecijalkaRep = 2;
						}else{
							brojacSpecijalkaRep = 0;
						}
						Debug.Log("brojacSpecijalkaRepDesno " + brojacSpecijalkaRep);
					}
					
			}else if(drziPristisnuto)
			{
				animacije.ZaustaviCekanje(0);
				pratiGlavom = true;
				
				if(KontrolaEnergija.bolestanJe || KontrolaEnergija.smorenJe || KontrolaEnergija.gladanJe || 
					KontrolaEnergija.umoranJe)
					{
						avatarAnim.SetInteger("BrojAnimacije",11);
					}else{
						avatarAnim.SetInteger("BrojAnimacije",71);
					}
			}else{
				// A quick tap on empty space asks the background sound object to play its current
				// track.
				GameObject.Find("BackgroundSounds").SendMessage("PustiTrenutnoIzabranZvukPozadine");
			}
				
			
	}
	
	private IEnumerator ProveriSwipeStomaka ()
	{
			yield return new WaitForSeconds(0.1f);
			PozicijaMisKrajnja = Input.mousePosition;
			
			float yDiffrence = PozicijaMisKrajnja.y - PozicijaMisPocetna.y;
			float yAbsDiffrence = Math.Abs(PozicijaMisKrajnja.y - PozicijaMisPocetna.y);
			float xAbsDiffrence = Math.Abs(PozicijaMisKrajnja.x - PozicijaMisPocetna.x);

			// Uses the same horizontal swipe test and the same tail-sequence steps as
			// ProveriSwipePrazno.
			if(yAbsDiffrence < (Visina / 10) && xAbsDiffrence > (Sirina / 5))
			{
				
				animacije.ZaustaviCekanje(0);
				animacije.UgasiSlushanje();
				animacije.PustiAnimacijuBre(53);//53, 54 su animacije za Happy flipping tail
					float xDiffrence = PozicijaMisKrajnja.x - PozicijaMisPocetna.x;
					if(xDiffrence < 0)
					{
						if(kom != null){
							kom.LogujFlurryDogadjaj("Animacije:emma_swipe_levo");
						}
					if(brojacSpecijalkaRep == 0){
							brojacSpecijalkaRep = 1;
						}else{
							brojacSpecijalkaRep = 0;
						}
					}
					else
					{
						if(kom != null){
							kom.LogujFlurryDogadjaj("Animacije:emma_swipe_desno");
						}
						
						if(brojacSpecijalkaRep == 1){
							brojacSpecijalkaRep = 2;
						}else{
							brojacSpecijalkaRep = 0;
						}
					}
					
			}
			// After another 0.2 seconds (0.3 in total) the general swipe test runs. If the pointer
			// has stayed near its start and is still held, a stroke begins unless the pet is
			// tired.
			yield return new WaitForSeconds(0.2f);
			PozicijaMisKrajnja = Input.mousePosition;
			if(IspitivanjeSvajpa()){
			}else if(drziPristisnuto && !KontrolaEnergija.umoranJe){
				PoceoStomakGolicanje();
			}
				
			
	}
	
	
	
	
	//method for testing if the drag is not stationary
	private void ProveriMazenje(){
		// Acts only on transitions between moving and still samples: a still sample pauses the
		// stroke once, and the next moving sample resumes it once.
		if(proverenoMazenje){
			if(pauziranoMazenje){
				pauziranoMazenje = false;
				NastavioGolicanje();
			}
		}else{
			if(!pauziranoMazenje){
				pauziranoMazenje = true;
				PauziraoMazenje();
			}
		}
	}
	
	private IEnumerator ProveriSwipeGlave ()
	{
			yield return new WaitForSeconds(0.1f);
			PozicijaMisKrajnja = Input.mousePosition;
			
			float yAbsDiffrence = Math.Abs(PozicijaMisKrajnja.y - PozicijaMisPocetna.y);
			float yDiffrence = PozicijaMisKrajnja.y - PozicijaMisPocetna.y;
			float xAbsDiffrence = Math.Abs(PozicijaMisKrajnja.x - PozicijaMisPocetna.x);

			// Vertical swipe on the head: more than a tenth of the height vertically and less than
			// a fifth of the width sideways. An upward swipe plays 53 and a downward swipe 52, and
			// the coroutine ends there.
			if(yAbsDiffrence > (Visina / 10) && xAbsDiffrence < (Sirina / 5))
			{
				
				if(yDiffrence > 0)
				{
					animacije.ZaustaviCekanje(0);
					animacije.UgasiSlushanje();
					animacije.PustiAnimacijuBre(53);// 53 je dzumbus-hvataj animacija  UP
				} else {
					animacije.ZaustaviCekanje(0);
					animacije.UgasiSlushanje();
					animacije.PustiAnimacijuBre(52);// 52 je dzumbus-klimaj animacija  DOWN
				}
				yield break;
			}
			PozicijaMisKrajnja = Input.mousePosition;
			// Otherwise a larger swipe in any direction reaches this test, but only sideways
			// swipes play KlikNaGlavu. A vertical movement that passed this test but failed the
			// one above does nothing.
			if(IspitivanjeSvajpa())
			{
				Debug.Log("Ispitivanje swipe-a");
				if(PozicijaMisPocetna.x - PozicijaMisKrajnja.x > (Sirina / 5)) 
				{
					Debug.Log("Swipe SAMAR LEVO");
					animacije.KlikNaGlavu();
				}
				else if(PozicijaMisPocetna.x - PozicijaMisKrajnja.x < (-Sirina / 5))
				{
					Debug.Log("Swipe SAMAR DESNO");
					animacije.KlikNaGlavu();
				}
			}
			else if(!drziPristisnuto)
			{
				Debug.Log("Udarac u Glavu");
				animacije.KlikNaGlavu();
				StopCoroutine("ProveriSwipeGlave");
			}
			else {
				Debug.Log("Prolazi ovdeeee");
				if(drziPristisnuto && !KontrolaEnergija.umoranJe){
					PoceoStomakGolicanje();
				}
			}
		
	}
	
	
	private bool DaLiMazisCupavca(){
		// The pointer is measured in HUD world space and compared with the previous sample.
		// Movement of 0.0001 units or more counts as stroking, but only if a ray from the main
		// camera also hits a collider whose name contains Kol.
		Vector3 currPos = HudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y));
		float pomerila = Vector3.Distance(lastPos, currPos);
		lastPos = currPos;
		Debug.Log(pomerila);
		if(pomerila >= 0.0001f ){
				RaycastHit hitClick;
			 	Ray ray = MainCamera.ScreenPointToRay(Input.mousePosition);
		    	if (Physics.Raycast(ray, out hitClick)) {
		    		if(hitClick.collider.name.Contains("Kol")){
		    			return true;
		    		}else{
		    			return false;
		    		}
			 	}else{
			 		return false;
			 	}
		}else{
			return false;
		}
		
	}
	
	
	private void PoceoStomakGolicanje(){
		// The start time uses realtimeSinceStartup, so the 8-second threshold in
		// ZavrsiStomakGolicanje does not depend on time scale.
		poceoGolicanje = Time.realtimeSinceStartup;
		mazisGa = true;
		Debug.Log("Poceo stomak ili glava mazenje");
		PoceoStomak = true;

		animacije.PoceoGolicanje();
		// ProveriMazenje repeats every 0.1 seconds until ZavrsiStomakGolicanje or
		// PrekiniMazenjeZbogLevelUp cancels it.
		InvokeRepeating("ProveriMazenje",0,0.1f);
	}
	
	
	
	private void PauziraoMazenje(){
		// When the pointer stops moving mid-stroke, this stops sound 8 and the extended reaction,
		// then plays an idle.
		zvuci.ZaustaviJedanZvuk(8);
		animacije.OtkaziExtended();
		animacije.PustiIdle("pauza mazenje");
	}
	
	
	private void NastavioGolicanje(){
		animacije.PoceoGolicanje();
	}
	
	private void ZavrsiStomakGolicanje(){
		pauziranoMazenje = false;
		CancelInvoke("ProveriMazenje");
		
		zavrsioGolicanje = Time.realtimeSinceStartup;
		mazisGa = false;
		Debug.Log("Zavrshio stomak ili glava mazenje");
		PoceoStomak = false;
		// A stroke longer than 8 real seconds gets the long ending: 9 seconds passes true, while 5
		// seconds passes false.
		if((zavrsioGolicanje - poceoGolicanje) > 8){
			animacije.ZavrshioGolicanje(true);
		}else{
			animacije.ZavrshioGolicanje(false);
		}
	}
	
	/// <summary>
	/// Ends a stroke, cancelling the ProveriMazenje repeat, and always uses the short ending.
	/// </summary>
	public void PrekiniMazenjeZbogLevelUp(){
		//prekini mazenje ako brze nego 8 sek, da se ne bi aktivirala animacija
		CancelInvoke("ProveriMazenje");
		mazisGa = false;
		pauziranoMazenje = false;
		Debug.Log("Zavrshio stomak PREDE zbog level up");
		PoceoStomak = false;
		animacije.ZavrshioGolicanje(false);
	}
	
	private void KlikNa3DObjekat (string imeObjekta)
	{
		// Every 3D tap is dropped while KontrolaAnimacija.zabranaKlika is set, and most body parts
		// also ignore taps while the pet is sick.
		if(!KontrolaAnimacija.zabranaKlika)
		{
			Debug.Log ("3dKlik: " + imeObjekta);
			if (imeObjekta == "RepKol" && !KontrolaEnergija.bolestanJe)
			{
				if(brojacSpecijalkaRep == 2){
					brojacSpecijalkaRep = 3;
				}else if(brojacSpecijalkaRep == 3){
					brojacSpecijalkaRep = 4;
				}else{
					brojacSpecijalkaRep = 0;
				}
				
				Debug.Log("brojacSpecijalkaRep " + brojacSpecijalkaRep);
				
				if(brojacSpecijalkaRep == 4){
					animacije.SpecijalkaRep();
				}else{
					animacije.KlikNaRepDesno();
				}
				
			} else if(imeObjekta == "StomakKol" && !KontrolaEnergija.bolestanJe )
			{
				brojacSpecijalkaRep = 0;
				if(!drziPristisnuto)
				{
					// Range(0,100) on ints yields 0 to 99. The 40 values below 40 play the stomach
					// tap; the other 60 lock clicks for 2.5 seconds and show the scratch effect.
					int brojcanik = UnityEngine.Random.Range(0,100);
	        		if(brojcanik < 40){
						animacije.KlikNaStomak();
					}else{
						StartCoroutine(BlokirajKlik(2.5f));
						StartCoroutine("PrikaziGrebanje");
						animacije.PrikaziGrebanje();
					}
				}
			} else if(imeObjekta == "UvoLevoKol" && !KontrolaEnergija.bolestanJe)
			{
				animacije.KlikNaLevoUvo();
			} 
			else if(imeObjekta == "UvoDesnoKol" && !KontrolaEnergija.bolestanJe)
			{
				animacije.KlikNaDesnoUvo();
			} 
			else if(imeObjekta == "NogaDesnaKol" && !KontrolaEnergija.bolestanJe)
			{
				brojacSpecijalkaRep = 0;
				animacije.KlikNaDesnuNogu();
			} 
			else if(imeObjekta == "NogaLevaKol" && !KontrolaEnergija.bolestanJe)
			{
				brojacSpecijalkaRep = 0;
				animacije.KlikNaLevuNogu();
			}
			else if(imeObjekta == "Kapa_5_Propeler" && !KontrolaEnergija.bolestanJe)
			{
				animacije.PropelerKapaAnimacija();
			}
			else if(imeObjekta.Contains("GameKonzola") || imeObjekta.Contains("Console")){
				zvuci.PustiZvuk(0);
				kontrolaProtokaKrozEkrane.UpaliMiniGames();
			}
			else if(imeObjekta.Contains("Platno")){
					zvuci.PustiZvuk(0);
                // The canvas opens colouring only when the pet is neither sick nor tired, and
                // sickness is checked first.
                if(KontrolaEnergija.bolestanJe){
                    kontrolaProtokaKrozEkrane.UpaliBolestanDijalog();
                }else
                if(KontrolaEnergija.umoranJe){
                    kontrolaProtokaKrozEkrane.UpaliToTiredDijalog();
                }else{
                   Debug.Log("Ucitaj bojanke!!!!!!");
                    kontrolaProtokaKrozEkrane.UpaliBojanke();
                }
				
				}
			else if(imeObjekta == "EyeLocator"){
				// Hypnosis points the main camera's MoveHipnotised target at the right eye locator
				// (the left one in the next branch) and locks clicks for 7 seconds.
				Camera.main.gameObject.GetComponent<MoveHipnotised>().eyesLocator = eyeLocRight.gameObject;
				animacije.UgasiSlushanje();
				animacije.ZaustaviCekanje(0);
				StartCoroutine("BlokirajKlik",7f);
				animacije.AnimacijaHipnoza();
			}				
			else if(imeObjekta == "EyeLocatorLeft"){
				Camera.main.gameObject.GetComponent<MoveHipnotised>().eyesLocator = eyeLocLeft.gameObject;
				animacije.UgasiSlushanje();
				animacije.ZaustaviCekanje(0);
				StartCoroutine("BlokirajKlik",7f);
				animacije.AnimacijaHipnoza();
			}
			else if(imeObjekta.Contains("EasterEggDugme")){
				// The egg number follows the 14-character EasterEggDugme prefix, so an object
				// named EasterEggDugme3 opens egg 3. int.Parse throws if no number follows the
				// prefix.
				int broj = int.Parse(imeObjekta.Substring(14));
				if(GameObject.Find("EasterKontrola") != null){
					GameObject.Find("EasterKontrola").GetComponent<EasterKontrola>().OtvoriJaje(broj);
				}
			}
		}
	}
	
	private void KlikNa2DObjekat (string imeObjekta)
	{
		// The screenshot button plays sound 29 and every other button plays sound 0, before the
		// button's own action runs.
		if(imeObjekta != "ScreenshotDugme"){
			zvuci.PustiZvuk(0);
		}else{
			zvuci.PustiZvuk(29);
		}
		if(imeObjekta == "KuhinjaSobaDugme")
		{
			kontrolaProtokaKrozEkrane.UpaliSobuKuhinju();
		} else if(imeObjekta == "KupatiloSobaDugme")
		{
			kontrolaProtokaKrozEkrane.UpaliSobuKupatilo();
		}  else if(imeObjekta == "SpavacaSobaDugme")
		{
			kontrolaProtokaKrozEkrane.UpaliSobuSpavacu();
		} else if(imeObjekta == "LevelDugme")
		{
			kontrolaProtokaKrozEkrane.UpaliLevelInfo();
		} else if(imeObjekta == "ScreenshotDugme")
		{
			TakeScreenshot();
		} else if(imeObjekta == "SlikajSeDugme")
		{
			kontrolaProtokaKrozEkrane.UpaliSlikanjeKameromSobu();
		} else if(imeObjekta == "CoinsHolderDugme")
		{
			kontrolaProtokaKrozEkrane.UpaliShopZaCoins();
		} else if(imeObjekta == "SettingsDugme")
		{
			kontrolaProtokaKrozEkrane.UpaliSettings();
		} else if(imeObjekta == "MiniGamesDugme")
		{
			kontrolaProtokaKrozEkrane.UpaliMiniGames();
		} else if(imeObjekta == "DressUpDugme")
		{
			kontrolaProtokaKrozEkrane.UpaliDressUpSobu();
		} else if(imeObjekta == "DecorDugme")
		{
			kontrolaProtokaKrozEkrane.UpaliDecorSobuDnevnu();
		}
		else if(imeObjekta == "WatchVideosDugme")
		{
			animacije.UgasiSlushanje();
		}
		else if(imeObjekta == "RecordVideosDugme")
		{
			animacije.UgasiSlushanje();
			animacije.PustiIdle("everyPlayRecord");
			everyPlay.SnimanjeDugme();
		}else if(imeObjekta == "BuyShopDugme"){
			kontrolaProtokaKrozEkrane.UpaliBuyFullGame();
		}else if(imeObjekta == "FreeShopDugme"){
			kontrolaProtokaKrozEkrane.UpaliShopZaCoins();
		}else if(imeObjekta == "Animacija1Dugme"){
			kontrolaProtokaKrozEkrane.UpaliFrizider();
		}else if(imeObjekta == "Animacija2Dugme"){
			// The gift opens only when the timer allows it. The flag is cleared at once and clicks
			// lock for 4 seconds, so a second tap cannot take another gift.
			if(mozeDaKlikneNaPoklon){
				StartCoroutine(BlokirajKlik(4f));
				mozeDaKlikneNaPoklon = false;
				animacije.UgasiSlushanje();
				animacije.ZaustaviCekanje(0);
				animacije.PrikaziPoklon();
				KliknuoNaPoklon();
			}
		}else if(imeObjekta == "Animacija3Dugme"){
			// Manicure and make-up open only for a pet that is neither sick nor tired. Otherwise
			// the matching dialog shows, and sickness takes precedence.
			if(!KontrolaEnergija.bolestanJe && !KontrolaEnergija.umoranJe){
				if(kom != null){
					kom.LogujFlurryDogadjaj("ulazak_u-nail_salon_iz_dnevne");
				}
				animacije.UgasiSlushanje();
				animacije.ZaustaviCekanje(0);
				kontrolaProtokaKrozEkrane.ManikirSoba();	
			}else if(KontrolaEnergija.bolestanJe){
				kontrolaProtokaKrozEkrane.UpaliBolestanDijalog();
			}else{
				kontrolaProtokaKrozEkrane.UpaliToTiredDijalog();
			}
		}else if(imeObjekta == "Animacija4Dugme"){
			if(!KontrolaEnergija.bolestanJe && !KontrolaEnergija.umoranJe){
				if(kom != null){
					kom.LogujFlurryDogadjaj("ulazak_usminkanje_salon_iz_dnevne");
				}
				animacije.UgasiSlushanje();
				animacije.ZaustaviCekanje(0);
				TexturePainter.usaoUSminkanjeIzDnevne = true;
				kontrolaProtokaKrozEkrane.SminkanjeSoba();
			}else if(KontrolaEnergija.bolestanJe){
				kontrolaProtokaKrozEkrane.UpaliBolestanDijalog();
			}else{
				kontrolaProtokaKrozEkrane.UpaliToTiredDijalog();
			}
		}else if(imeObjekta == "KlavirSobaDugme"){
			kontrolaProtokaKrozEkrane.UpaliKlavirSobu();
		}else if(imeObjekta == "PotionsDugme"){
			kontrolaProtokaKrozEkrane.UpaliFrizider();
		}
		else if(imeObjekta == "Lajanje")
		{
			if(!KontrolaEnergija.bolestanJe){
				animacije.UgasiSlushanje();
				animacije.Lajanje();
			
			}else{
				kontrolaProtokaKrozEkrane.UpaliBolestanDijalog();
			}
		}
		else if(imeObjekta == "KovcegCeoDugme"){
			
			if(kom != null){
				// The analytics event name depends on whether the chest or the gift-box variant is
				// shown.
				if(Komunikacija.prikaziKovceg){
					kom.LogujFlurryDogadjaj("klik_na_kovceg");	
				}else{
					kom.LogujFlurryDogadjaj("klik_na_poklon_kutiju");			
				}
			}
	
			animacije.PustiIdle("everyPlayRecord");
			kutija.KliknuoNaKutiju();
            if(GameObject.Find("Komunikacija") != null){
			GameObject.Find("Komunikacija").SendMessage("PustiVideoReklame","ostalo");
		}
		}else if(imeObjekta == "DiscountDugme"){
			kontrolaProtokaKrozEkrane.UpaliSpecialOffer();
		}else if(imeObjekta == "EmmaBlastPromoDugme"){
			kontrolaProtokaKrozEkrane.UpaliEmmaBlastDijalog();
		}
	}
	
	private IEnumerator DajPoklon(int redniBroj){
		// The reward appears 2.2 seconds after the gift click.
		yield return new WaitForSeconds(2.2f);
		
		// Gift numbers 1, 5, 10 and 17 unlock special outfits 0 to 3 and show the outfit dialog.
		// Any other number shows a generic reward dialog keyed as poklon plus the number, for
		// example poklon4.
		if(redniBroj == 1 || redniBroj == 5  || redniBroj == 10 || redniBroj == 17){
				if(redniBroj == 1){
					PlayerPrefs.SetString("UnlockedSpecialOutfit0","aaa");
					kontrolaProtokaKrozEkrane.UpaliRewardOdecaDijalog(0);
				}else if(redniBroj == 5){
					PlayerPrefs.SetString("UnlockedSpecialOutfit1","aaa");
					kontrolaProtokaKrozEkrane.UpaliRewardOdecaDijalog(1);
				}else if(redniBroj == 10 ){
					PlayerPrefs.SetString("UnlockedSpecialOutfit2","aaa");
					kontrolaProtokaKrozEkrane.UpaliRewardOdecaDijalog(2);
				}else if(redniBroj == 17){
					PlayerPrefs.SetString("UnlockedSpecialOutfit3","aaa");
					kontrolaProtokaKrozEkrane.UpaliRewardOdecaDijalog(3);
				}
		}else{
					kontrolaProtokaKrozEkrane.UpaliRewardDijalog("poklon" + redniBroj);
		}

		
	}
	
	private void KliknuoNaPoklon(){
		StartCoroutine(DajPoklon(brojDatihPoklona));
		// The next allowed time is now plus 12 hours, stored as the string form of its
		// DateTime.ToBinary value, which ProveriVremeNaPocetku parses back.
		PlayerPrefs.SetString("NovoVremeKlikaNaPoklon",DateTime.Now.AddHours(12).ToBinary().ToString());
		brojDatihPoklona += 1;
		PlayerPrefs.SetInt("brojDatihPoklona",brojDatihPoklona);
		// Checking again right away disables the gift and starts the countdown from about 12
		// hours.
		ProveriVremeNaPocetku();     
	}
	
	private void ProveriVremeNaPocetku(){
		brojDatihPoklona = PlayerPrefs.GetInt("brojDatihPoklona",0);
		// Once 18 gifts have been given (numbers 0 to 17), the gift button is hidden every time
		// this runs.
		if(brojDatihPoklona == 18){
			mozeDaKlikneNaPoklon = false;
			poklonCeloDugme.SetActive(false);
			return;
		}
		DateTime trenutnoVreme = DateTime.Now;
		// No saved time means no gift has been taken yet, so the gift is available immediately.
		if(!PlayerPrefs.HasKey("NovoVremeKlikaNaPoklon")){
			mozeDaKlikneNaPoklon = true;
			poklonVremeGame.SetActive(false);
			return;
		}
		Int64 vreme = Convert.ToInt64(PlayerPrefs.GetString("NovoVremeKlikaNaPoklon"));
		DateTime vremePosle12h = DateTime.FromBinary(vreme);
		// Before the saved time, the remaining seconds feed the Update countdown; for example, 90
		// minutes left gives brojac 5400.
		if(trenutnoVreme > vremePosle12h){
			mozeDaKlikneNaPoklon = true;
			poklonVremeGame.SetActive(false);
		}else{
			mozeDaKlikneNaPoklon = false;
			brojac = (float)vremePosle12h.Subtract(trenutnoVreme).TotalSeconds;
			pokreniBrojac = true;
			poklonVremeGame.SetActive(true);
		}
	}
	
	private IEnumerator PrikaziGrebanje(){
		yield return new WaitForSeconds(cekanjeGrebanje);
		grebanjeEfekat.SetActive(true);
		yield return new WaitForSeconds(1.2f);
		grebanjeEfekat.SetActive(false);
	}
	private IEnumerator BlokirajKlik (float vreme)
	{
		// Locks both press and release handling in Update for the given number of seconds.
		OnemoguciKlik = true;
		yield return new WaitForSeconds(vreme);
		OnemoguciKlik = false;
	}
	
	private void UpaliZvuk ()
	{
		
	}
	
	private void TakeScreenshot(){
		if(kom != null){
			kom.LogujFlurryDogadjaj("slikanje_screenshot");
		}	
		slikaj.Slikaj();
	}
	
	private void OnApplicationPause(bool arg){
			if(pauza){
			if(arg){
				
			}
			// On resume, the chest and the gift timer are checked again, because real time has
			// passed while the app was paused.
			if(!arg){
			 	ProveriVideoZaKovceg(); 
			 	Debug.Log("proveriPonovo"); 
			 	ProveriVremeNaPocetku(); 
			 }
		 }
	}
	
	private void ProveriVideoZaKovceg(){
			int brojacVidea = PlayerPrefs.GetInt("brojOdgledanihVidea",0);
			Debug.Log("******** Broj odgledanih videa po sesiji: " + brojacVidea);
			// With fewer than 2 watched videos, the chest polling starts; from 2 on, the chest
			// stays hidden.
			if(brojacVidea < 2){
				StartCoroutine("ProveriZaKovceg");
			}else{
				kovceg.SetActive(false);
			}
	}
	
	private IEnumerator ProveriZaKovceg(){
		
		// Polls three times. Each round asks the communication object to check for reward videos,
		// waits 1 second, then shows the chest only if Komunikacija.imaVideoReklame is set. Rounds
		// are 2 seconds apart, so the final decision comes about 8 seconds after the start.
		yield return new WaitForSeconds(1f);
		
		if(GameObject.Find("Komunikacija") != null){
			GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame","ostalo",SendMessageOptions.DontRequireReceiver);
		}
		
		
		yield return new WaitForSeconds(1f);
			
		if(Komunikacija.imaVideoReklame){
			kovceg.SetActive(true);
		}else{
			kovceg.SetActive(false);
		}
		yield return new WaitForSeconds(2f);
		
		
		if(GameObject.Find("Komunikacija") != null){
			GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame","ostalo",SendMessageOptions.DontRequireReceiver);
		}
		
		
		yield return new WaitForSeconds(1f);
			
		if(Komunikacija.imaVideoReklame){
			kovceg.SetActive(true);
		}else{
			kovceg.SetActive(false);
		}
		yield return new WaitForSeconds(2f);
		
		if(GameObject.Find("Komunikacija") != null){
			GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame","ostalo",SendMessageOptions.DontRequireReceiver);
		}
		
		
		yield return new WaitForSeconds(1f);
			
		if(Komunikacija.imaVideoReklame){
			kovceg.SetActive(true);
		}else{
			kovceg.SetActive(false);
		}
		
	}
	
	//poziva se nakon odgledanog video-a
	public void ProveriBrojPrikazanihKovcega(){
		int brojacVidea = PlayerPrefs.GetInt("brojOdgledanihVidea",0);
		// More than one watched video matches the two-video cap in ProveriVideoZaKovceg, so
		// polling stops and the chest hides at once.
		if(brojacVidea > 1){
			StopCoroutine("ProveriZaKovceg");
			kovceg.SetActive(false);
		}
	}
	
	private void PodesiNotifikacijeNovihStvariDressUp(){
	
		// When the new-item count from pozPandePoSobama is positive, it is written into the
		// badge's second child TextMesh; zero or less hides the badge.
		if(pozPandePoSobama.VratiNoveStvariDressUp() > 0){
			notifDresUp.SetActive(true);
			notifDresUp.transform.GetChild(1).GetComponent<TextMesh>().text = pozPandePoSobama.VratiNoveStvariDressUp().ToString();
		}else{
			notifDresUp.SetActive(false);
		}
		
	}
	
	private void PodesiNotifikacijeNovihStvariDecorDnevna(){
	
		if(pozPandePoSobama.VratiNoveStvariDecorDnevna() > 0){
			notifDecor.SetActive(true);
			notifDecor.transform.GetChild(1).GetComponent<TextMesh>().text = pozPandePoSobama.VratiNoveStvariDecorDnevna().ToString();
		}else{
			notifDecor.SetActive(false);
		}
		
	}
	
	
	private void PodesiIkoniceZaMiniGamesDugme(){
		
		// Shows only the icon whose index matches the saved selection; a saved index out of range
		// leaves every icon hidden.
		int selektovan = PlayerPrefs.GetInt("SelektovanKonzolaGames",0);
		for(int i =0; i < ikoniceMiniGamesDugme.Length; i++){
			if(i == selektovan){
				ikoniceMiniGamesDugme[i].SetActive(true);
			}else{			
				ikoniceMiniGamesDugme[i].SetActive(false);
			}
		}
		
	}
	
	private bool IspitivanjeSvajpa (){
		// True when the pointer moved more than a fifth of the screen width along either axis from
		// the press position. The vertical checks also use the width, so on a 1080-wide screen a
		// move of 217 pixels up or down counts.
		if(PozicijaMisPocetna.x - PozicijaMisKrajnja.x > (Sirina / 5)) 
		{
			return true;
		}
		else if(PozicijaMisPocetna.x - PozicijaMisKrajnja.x < (-Sirina / 5)) 
		{
			return true;
		}
		else if(PozicijaMisPocetna.y - PozicijaMisKrajnja.y > (Sirina / 5)) 
		{
			return true;
		}
		else if(PozicijaMisPocetna.y - PozicijaMisKrajnja.y < (-Sirina / 5)) 
		{
			return true;
		}
		return false;
	}
	
	private void AnimacijaDugmeta(string arg, int on)
	{
		// A press stores the name and sets dugmePritisnuto. A release (on equal to 1) clears it on
		// the stored name, not on the argument.
		if(on == 0)
		{
		pom = arg;
			
			if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null) 
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
			
		} 
		else 
		{
			
			if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null) 
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
		}
	}
	
	
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hitClick;
		// Casts from the HUD camera through the pointer for up to 30 units and returns the hit
		// object's name. It returns an empty string on a miss, and also whenever
		// Komunikacija.Chartboost is set, so hits are ignored while that flag is on.
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out hitClick, 30.0f)){ 
			if(!Komunikacija.Chartboost){
				return hitClick.transform.name; 
			}else{
				return string.Empty;
			}
		} else {
			return string.Empty;
		}	
	}
	
	private string RaycastFunct3DCamera(Vector3 tach)
	{
		RaycastHit hitClick;
		// Same as the HUD cast but from the main camera. An empty result counts as empty space and
		// starts the empty-area gesture on a press.
		Ray ray = MainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);		
		if (Physics.Raycast(ray, out hitClick, 30.0f))
		{ 
			if(!Komunikacija.Chartboost){
				return hitClick.transform.name; 
			}else{
				return string.Empty;
			}
		} else {
			return string.Empty;
		}
	}
		
}
