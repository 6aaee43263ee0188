/*
 * Drives the bedroom screen. Update turns each mouse press and release into raycasts from a HUD
 * camera and a 3D camera. A released click is routed by object name to KlikNa2DObjekat (room
 * navigation, shops, potions, activities) or KlikNa3DObjekat (ears, lamp, easter eggs). Sleep
 * state lives in the static spavaAvatar and is stored as PlayerPrefs "OstavljenDaSpava": Awake
 * loads it, ProveriSpavanje picks the lighting and animation in OnEnable, and the lamp either
 * starts the Zaspi coroutine or wakes the avatar. Potion stock is a four-slot int array kept under
 * "kolicinaNamirnicaPotions", and index 2 is the one shown and consumed.
 */
using UnityEngine;
using System;
using System.Collections;

public class SpavacaSoba : MonoBehaviour 
{
	public KontrolaAnimacija animacije;
	public Camera HudCamera, MainCamera;
	public KontrolaEnergija energije;
	public KontrolaZvuka zvuci;
	public KontrolaProtokaKrozEkrane kontrolaProtokaKrozEkrane;
	public ScreenShotKontroler slikaj;
	public EveryPlayKontrola everyPlay;
	/// <summary>
	/// Set only in ProveriManikirReward and the potion branch, so the Animacija3Dugme and
	/// Animacija4Dugme branches skip logging while it is still null.
	/// </summary>
	private Komunikacija kom;
	public GameObject zvezdiceSpavanje;

	/// <summary>
	/// Names of the objects hit by the HUD and 3D rays on the last press; the release compares
	/// against them, so a click counts only when press and release hit the same object.
	/// </summary>
	private string rez2dKamera, rez3dKamera;
	/// <summary>
	/// OnemoguciKlik blocks head swipes and 3D clicks while Zaspi or ZaspiSam run; UgasenoSvetlo
	/// records whether the lamp is off and decides which way KlikNaLampu toggles.
	/// </summary>
	private bool PoceoSwipePrazno, OnemoguciKlik, UgasenoSvetlo;
	/// <summary>
	/// Static, so every instance shares it; it is mirrored into PlayerPrefs "OstavljenDaSpava" as
	/// "da" or "ne".
	/// </summary>
	public static bool spavaAvatar = false;
	/// <summary>
	/// The start position is taken on press; the end position is taken on release, or 0.2 s later
	/// in ProveriSwipeGlave.
	/// </summary>
	private Vector3 PozicijaMisPocetna, PozicijaMisKrajnja, PozicijaKlika;
	/// <summary>
	/// Screen width captured in Start; a move counts as a swipe past a fifth of it, e.g. 1000 px
	/// wide gives a 200 px threshold.
	/// </summary>
	private float Sirina;
	/// <summary>
	/// True from a press on the head or empty space until release; ProveriSwipeGlave reads it after
	/// 0.2 s to tell a quick tap from a hold.
	/// </summary>
	private bool drziPristisnuto;

	/// <summary>
	/// Set when the potion button finds no potions and opens the fridge from here.
	/// </summary>
	public static bool FriziderIzSpavaceSobe;
	public TextMesh potionDugmeText;

	public static bool DressUpIzSpavace;
	/// <summary>
	/// Hint lamps, shown on the first tired visit and hidden after a potion or a lamp click.
	/// </summary>
	public GameObject[] lampeAnim;
	public DressBedRoom decorScript;
	public DressCharacter dressUpScript;

	//UI
	public GameObject videoIcon;
	public GameObject coinsIcon;

	/// <summary>
	/// When true, the next release plays the "PratioGlavom" idle and clears it.
	/// </summary>
	private bool pratiGlavom;

	public CoinsKontroler kontrolerNovcica;
	/// <summary>
	/// Only index 2 is read, shown and decremented on this screen; the other slots are written back
	/// unchanged.
	/// </summary>
	int[] kolicinaNamirnicaPotions = new int[4];
	/// <summary>
	/// Set true in Start and gates the OnApplicationPause body.
	/// </summary>
	private bool pauza;


	private void PodesiModelIKameru()
	{
		PodesiModel ();
		PodesiKameruZaSobu ();
	}

	private void PodesiModel()
	{
		int velicinaPande= PlayerPrefs.GetInt("VelicinaPande", 1);
	}

	private void PodesiKameruZaSobu()
	{
	}



	void OnEnable()
	{
		// Stops the looping sound that Zaspi starts, so it does not carry into ProveriSpavanje's
		// new state.
		zvuci.ZaustaviJedanZvuk(56);
		PodesiModelIKameru ();
		DressUpIzSpavace = false;
		OnemoguciKlik = false;
		UgasenoSvetlo = false;
		// Runs 0.1 s later, after this enable call has returned, to refresh the new-item badges of
		// the dress-up and decor scripts.
		Invoke ("ProveriElementeOpet", 0.1f);

		ProveriSpavanje ();

		// Reads four ints, defaulting to zeros when the key is missing.
		kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray ("kolicinaNamirnicaPotions", 0, 4);
		PodesiBrojPotiona ();

		// First-visit hint: it needs the key to be absent and the avatar tired, and writing the
		// key makes it show once.
		if(!PlayerPrefs.HasKey("prviputspavaca") && KontrolaEnergija.umoranJe)
		{
			PlayerPrefs.SetString("prviputspavaca", "sss");
			
			for (int i = 0; i < lampeAnim.Length; i++) 
			{	
				if(lampeAnim[i] != null)
				{
					lampeAnim[i].SetActive (true);
				}
			}
		}
	}

	void ProveriElementeOpet()
	{
		dressUpScript.SetNewElementsBadgeMainInterface ();
		decorScript.SetNewElementsBadgeMainInterface ();
	}
	
	IEnumerator PodesiDugmice()
	{
		yield return new WaitForSeconds(0.05f);
	}
	void OnDisable()
	{
		zvuci.ZaustaviJedanZvuk(56);
		// Ambient light is global RenderSettings, so the dim sleep light would otherwise stay on
		// other screens.
		RenderSettings.ambientLight = Color.white;
		// The string form of StopCoroutine only stops coroutines started by name, which is how
		// Zaspi and ZaspiSam are started.
		StopCoroutine ("Zaspi");
		StopCoroutine ("ZaspiSam");
		// Persists the potion array and flushes PlayerPrefs to disk.
		PlayerPrefsX.SetIntArray ("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);
		PlayerPrefs.Save ();
	}

	void Awake()
	{
		// Exactly "da" means asleep; a missing key returns an empty string, so the avatar starts
		// awake.
		if(PlayerPrefs.GetString("OstavljenDaSpava") == "da")
		{
			spavaAvatar = true;
		}
		else
		{
			spavaAvatar = false;
		}
	}

	/// <summary>
	/// Asks Komunikacija to check video ads for "minigames", then shows the video icon or the coins
	/// icon according to the static flag.
	/// </summary>
	void ProveravajVideoDostupnost()
	{

		if(GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame", "minigames");
		}

		if(Komunikacija.imaVideoReklame){
			videoIcon.SetActive(true);
			coinsIcon.SetActive(false);
		} else {
			videoIcon.SetActive(false);
			coinsIcon.SetActive(true);
		}
	}

	void Start()
	{
		
		// Polls ad availability every 1.5 s, starting 0.2 s after Start.
		InvokeRepeating("ProveravajVideoDostupnost", 0.2f, 1.5f);

		Sirina = Screen.width;
		pauza=true;
	}

	void ProveriSpavanje()
	{
		// Asleep: the light is dimmed either way; at 100 or more sleep energy the avatar wakes
		// with NaspavaoSe, otherwise it keeps looping sleep.
		if(spavaAvatar)
		{
			if(energije.VratiEnergijuSpavaca() >= 100)
			{
				RenderSettings.ambientLight = Color.gray;
				spavaAvatar = false;
				UgasenoSvetlo = true;
				animacije.NaspavaoSe();
			}
			else
			{
				RenderSettings.ambientLight = Color.gray;
				spavaAvatar = true;
				UgasenoSvetlo = true;
				animacije.SpavaLoop();
			}
			if(zvezdiceSpavanje != null)
			{
				zvezdiceSpavanje.SetActive(true);
			}
		}
		else
		{
			// Awake: a pending level-up flag is consumed and the level-up animation plays without
			// touching the light; otherwise the light goes back to normal.
			if(!LevelUpEkran.posleLevelUp)
			{
				if(zvezdiceSpavanje != null)
				{
					zvezdiceSpavanje.SetActive(false);
				}
				RenderSettings.ambientLight = Color.white;
				PustiAnimacijuAkojeEnergijaSobePuna();
			}
			else
			{
				LevelUpEkran.posleLevelUp = false;
				animacije.LevelUpAnim();
			}
		}
	}
	
	private void PustiAnimacijuAkojeEnergijaSobePuna()
	{
		// Exactly 100 picks the "promenaSobe" idle; any other value plays the bedroom idle and may
		// raise bubble 1.
		if(energije.VratiEnergijuSpavaca() == 100)
		{
			animacije.PustiIdle("promenaSobe");
		}
		else
		{
			animacije.PustiIdle("SpavacaSoba - Idle");

			if(KontrolaEnergija.pishkiMuSe){
				kontrolaProtokaKrozEkrane.UpaliBubble(1);
			}
		}

		// The manicure check runs once per visit because the flag is cleared right after.
		if(KontrolaAnimacija.BioUManikir)
		{
			ProveriManikirReward();
			KontrolaAnimacija.BioUManikir = false;
		}
	}

	/// <summary>
	/// A manicure reward found through Komunikacija shows the reward dialog; otherwise the avatar
	/// plays a happy animation.
	/// </summary>
	private void ProveriManikirReward()
	{
		if(GameObject.Find("Komunikacija") != null)
			kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		if(kom != null && kom.ProveriManikirReward())
		{
			kontrolaProtokaKrozEkrane.UpaliRewardDijalog("Manikir");
			animacije.PustiIdle ("Dnevna");
		}
		else
		{
			animacije.RadujeSeZbogManikira();
		}
	}

	/// <summary>
	/// Public hook that refreshes the potion label, e.g. after a video.
	/// </summary>
	public void PodesiPosleVidea(){
		PodesiBrojPotiona ();
	} 

	private void PodesiBrojPotiona()
	{
		// Re-reads the stored array so the label matches PlayerPrefs, then writes the same values
		// back.
		kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray ("kolicinaNamirnicaPotions", 0, 4);
		potionDugmeText.text = kolicinaNamirnicaPotions[2].ToString();
		PlayerPrefsX.SetIntArray ("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);
	}

	void Update()
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			// Escape first dismisses a Chartboost overlay; only with no overlay and no open dialog
			// does it save exit state.
			if(Komunikacija.Chartboost)
			{
				if(GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else if(!KontrolaDijaloga.aktivanDijalog)
			{
				Debug.Log("ugasi igricu iz Kuhinje");
				energije.ZapamtiNaIzlazuIzIgre();
			}
		}

		if(Input.GetMouseButtonDown(0))
		{
			// Any press cancels ZaspiSam if it is running.
			StopCoroutine("ZaspiSam");
			animacije.UgasiSlushanje();
			PozicijaMisPocetna = Input.mousePosition;

			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);

			// A HUD hit takes priority; the 3D result is used only when the HUD ray hit nothing.
			if(rez2dKamera == string.Empty)
			{
				if(rez3dKamera == "GlavaKol" && !OnemoguciKlik && !KontrolaEnergija.bolestanJe)
				{
					StartCoroutine("ProveriSwipeGlave");
					drziPristisnuto = true;
				}
				
				//	Klik van 3D sobe
				else if(rez3dKamera == string.Empty && !KontrolaEnergija.bolestanJe)
				{
					drziPristisnuto = true;
				}
			}
			else
			{
				AnimacijaDugmeta(rez2dKamera, 0);
			}
		}
		else if(Input.GetMouseButtonUp(0))
		{
			PozicijaMisKrajnja = Input.mousePosition;

			string rezKrajKamera2d = RaycastFunct2DCamera(Input.mousePosition);
			string rezKrajKamera3d = RaycastFunct3DCamera(Input.mousePosition);
			
			// Cleared before ProveriSwipeGlave's 0.2 s check, which lets it see a release as a
			// tap.
			drziPristisnuto = false;
			
			// The 3D path runs only when the press hit no HUD object and clicks are not blocked.
			if(rez2dKamera == string.Empty && !OnemoguciKlik)
			{
				if(PoceoSwipePrazno)
				{
					ZavrshiSwipePrazno();
				}
				else if(pratiGlavom && !KontrolaEnergija.bolestanJe)
				{
					pratiGlavom = false;
					animacije.PustiIdle("PratioGlavom");
				}

				else if(rez3dKamera == rezKrajKamera3d) 
					KlikNa3DObjekat(rezKrajKamera3d);
			}
			else
			{
				if(rez2dKamera == rezKrajKamera2d) 
				{
					KlikNa2DObjekat(rezKrajKamera2d);
				}
				// The pressed look is released even when the release lands on a different button.
				AnimacijaDugmeta(rez2dKamera, 1);
			}
		}
	}

	private IEnumerator ProveriSwipePrazno()
	{
		yield return new WaitForSeconds (0.3f);

	}

	private void ZavrshiSwipePrazno()
	{
		PoceoSwipePrazno = false;
		PozicijaMisKrajnja = Input.mousePosition;
	}
	
	/// <summary>
	/// After 0.2 s it samples the pointer: a horizontal swipe past a fifth of the width, or a tap
	/// already released, briefly interrupts sleep and returns to the loop after 2.22 s. Example:
	/// width 1000, press x = 700, x = 450 at 0.2 s gives 250 &gt; 200, a left swipe. A vertical
	/// swipe only passes IspitivanjeSvajpa and does nothing more.
	/// </summary>
	private IEnumerator ProveriSwipeGlave()
	{
		yield return new WaitForSeconds (0.2f);
		PozicijaMisKrajnja = Input.mousePosition;

		if(IspitivanjeSvajpa())
		{
			// SWIPE PREMA LEVO
			if(PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina / 5f)
			{
				Debug.Log("Swipe SAMAR LEVO");
				
				if(spavaAvatar)
				{
					kontrolaProtokaKrozEkrane.UgasiSveBubblove();
					animacije.PrekidSpavanja();

					yield return new WaitForSeconds(2.22f);
					animacije.SpavaLoop();
				}
			}
			// SWIPE PREMA DESNO
			else if(PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina / 5f)
			{
				Debug.Log("Swipe SAMAR DESNO");

				if(spavaAvatar)
				{
					kontrolaProtokaKrozEkrane.UgasiSveBubblove();
					animacije.PrekidSpavanja();

					yield return new WaitForSeconds(2.22f);
					animacije.SpavaLoop();
				}
			}
		}

		//je spava najverovatnije
		else if(!drziPristisnuto && spavaAvatar)
		{
			kontrolaProtokaKrozEkrane.UgasiSveBubblove();
			animacije.PrekidSpavanja();

			yield return new WaitForSeconds(2.22f);
			animacije.SpavaLoop();
		}
	}

	private void KlikNa3DObjekat(string imeObjekta)
	{
		// The lamp and easter eggs work while asleep; the ears need the avatar awake.
		if(!KontrolaAnimacija.zabranaKlika && !KontrolaEnergija.bolestanJe)
		{
			if(imeObjekta == "UvoLevoKol" && !spavaAvatar)
			{
				animacije.KlikNaLevoUvo ();
			}
			else if(imeObjekta == "UvoDesnoKol" && !spavaAvatar)
			{
				animacije.KlikNaDesnoUvo ();
			}
			else if(imeObjekta == "Kapa_5_Propeler")
			{
				animacije.PropelerKapaAnimacija();
			}
			else if(imeObjekta == "LampaCol")
			{
				if(!KontrolaAnimacija.zabranaKlika)
				{
					Debug.Log("Kliknuo na lampu");
					KlikNaLampu();
				}
			}

			else if(imeObjekta.Contains("EasterEggDugme") )
			{
				// "EasterEggDugme" is 14 characters, so "EasterEggDugme3" gives egg 3; int.Parse
				// throws if the rest is not a number.
				int kojeJaje = int.Parse(imeObjekta.Substring(14));
				
				if(GameObject.Find("EasterKontrola") != null)
				{
					GameObject.Find("EasterKontrola").GetComponent<EasterKontrola>().OtvoriJaje(kojeJaje);
				}
			}
		}
	}

	private void KlikNa2DObjekat(string imeObjekta)
	{
		// The three room buttons and the dress-up button call ProbudiPandu first, so leaving the
		// room clears the stored sleep state.
		if(imeObjekta == "KuhinjaSobaDugme")
		{ 
			zvuci.PustiZvuk(0);
			ProbudiPandu();
			kontrolaProtokaKrozEkrane.UpaliSobuKuhinju();	
		}
		else if(imeObjekta == "KupatiloSobaDugme")
		{
			zvuci.PustiZvuk(0);
			ProbudiPandu();
			kontrolaProtokaKrozEkrane.UpaliSobuKupatilo();	
		}
		else if(imeObjekta == "DnevnaSobaDugme")
		{
			zvuci.PustiZvuk(0);
			ProbudiPandu();
			kontrolaProtokaKrozEkrane.UpaliSobuDnevnu();	
		}
		
		else if(imeObjekta == "LevelDugme")
		{
			zvuci.PustiZvuk(0);
			kontrolaProtokaKrozEkrane.UpaliLevelInfo();	
		} 
		else if(imeObjekta == "ScreenshotDugme") 
		{ 
			zvuci.PustiZvuk(29);
			TakeScreenshot();
		}
		else if(imeObjekta == "SlikajSeDugme")
		{
			zvuci.PustiZvuk(0);
			kontrolaProtokaKrozEkrane.UpaliSlikanjeKameromSobu();	
		}
		else if(imeObjekta == "CoinsHolderDugme")
		{
			zvuci.PustiZvuk(0);
			kontrolaProtokaKrozEkrane.UpaliShopZaCoins();	
		} 
		else if(imeObjekta == "SettingsDugme") 
		{ 
			zvuci.PustiZvuk(0);
			kontrolaProtokaKrozEkrane.UpaliSettings();	
		} 
		else if(imeObjekta == "MiniGamesDugme") 
		{ 
			zvuci.PustiZvuk(0);
			kontrolaProtokaKrozEkrane.UpaliMiniGames();	
		} 
		else if(imeObjekta == "DressUpDugme")
		{
			zvuci.PustiZvuk(0);
			ProbudiPandu();
			DressUpIzSpavace = true;
			kontrolaProtokaKrozEkrane.UpaliDressUpSobu();	
		} 
		else if(imeObjekta == "DecorDugme")
		{ 
			zvuci.PustiZvuk(0);
			kontrolaProtokaKrozEkrane.UpaliDecorSobuDnevnu();	
		} 
		else if(imeObjekta == "WatchVideosDugme")
		{ 
			zvuci.PustiZvuk(0);
			animacije.PustiIdle("everyPlayRecord");
			animacije.UgasiSlushanje();
		} 
		else if(imeObjekta == "RecordVideosDugme")
		{ 
			zvuci.PustiZvuk(0);
			everyPlay.SnimanjeDugme();
		} 
		else if(imeObjekta == "BuyShopDugme")
		{ 
			zvuci.PustiZvuk(0);
			kontrolaProtokaKrozEkrane.UpaliBuyFullGame();
		} 
		else if(imeObjekta == "FreeShopDugme")
		{ 
			zvuci.PustiZvuk(0);
			kontrolaProtokaKrozEkrane.UpaliShopZaCoins();
		}
		else if(imeObjekta == "DiscountDugme")
		{
			kontrolaProtokaKrozEkrane.UpaliSpecialOffer(); 
		}
		else if(imeObjekta == "PotionsDugme")
		{
			// With stock left, one potion is consumed and saved before PodesiBrojPotiona re-reads
			// storage, so the label shows the new count; with none, the fridge opens.
			if(kolicinaNamirnicaPotions[2] > 0)
			{
				if(GameObject.Find("Komunikacija") != null)
				{
					kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
				}

				zvuci.PustiZvuk(31);
				Debug.Log("popij");
				kolicinaNamirnicaPotions[2]--;
				PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);
				energije.PopioPotionEnergijaSpavanje();
				for (int i = 0; i < lampeAnim.Length; i++) 
				{	
					if(lampeAnim[i] != null)
					{
						lampeAnim[i].SetActive (false);
					}
				}
			}
			else
			{
				zvuci.PustiZvuk(0);
				FriziderIzSpavaceSobe = true;
				kontrolaProtokaKrozEkrane.UpaliFrizider();
			}
			PodesiBrojPotiona();
		}

		//	Upali manikir
		else if(imeObjekta == "Animacija3Dugme")
		{
			// Sickness is checked before tiredness, so a sick and tired avatar gets the sick
			// dialog.
			if(!KontrolaEnergija.bolestanJe && !KontrolaEnergija.umoranJe)
			{
				if(kom != null)
				{
					kom.LogujFlurryDogadjaj ("ulazak_u-nail_salon_iz_spavace");
				}
				
				animacije.UgasiSlushanje();
				animacije.ZaustaviCekanje(0);
				kontrolaProtokaKrozEkrane.ManikirSoba();
			}
			else if(KontrolaEnergija.bolestanJe)
			{
				kontrolaProtokaKrozEkrane.UpaliBolestanDijalog();
			}
			else
			{
				kontrolaProtokaKrozEkrane.UpaliToTiredDijalog();
			}
		}
		
		//	Upali sminkanje
		else if(imeObjekta == "Animacija4Dugme")
		{
			if(!KontrolaEnergija.bolestanJe && !KontrolaEnergija.umoranJe)
			{
				if(kom != null)
				{
					kom.LogujFlurryDogadjaj ("ulazak_usminkanje_salon_iz_spavace");
				}
				animacije.UgasiSlushanje();
				animacije.ZaustaviCekanje(0);
				TexturePainter.usaoUSminkanjeIzDnevne = true;
				kontrolaProtokaKrozEkrane.SminkanjeSoba();
			}
			else if(KontrolaEnergija.bolestanJe)
			{
				kontrolaProtokaKrozEkrane.UpaliBolestanDijalog();
			}
			else
			{
				kontrolaProtokaKrozEkrane.UpaliToTiredDijalog();
			}
		} 
		else if(imeObjekta == "EmmaBlastPromoDugme")
		{
			kontrolaProtokaKrozEkrane.UpaliEmmaBlastDijalog();
		}

		else if(imeObjekta == "EnergyRestoreDugme")
		{
			ProbajEnergyRestore();

		}
	}

	/// <summary>
	/// A rewarded video is preferred; otherwise 100 coins are checked before restoring sleep
	/// energy, and failing both plays a sound and shows the not-enough-coins dialog.
	/// </summary>
	private void ProbajEnergyRestore()
	{
		if(Komunikacija.imaVideoReklame)
		{
			if(GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("PustiVideoReklame", "Spavanje");
			}
		}
		else if(kontrolerNovcica.ProveriDaLiImaDovoljnoKoina(100))
		{
			energije.PopioPotionEnergijaSpavanje();
		}
		else
		{
			zvuci.PustiZvuk(28);
			
			Debug.Log ("prikazi not enought coins");
			kontrolaProtokaKrozEkrane.UpaliNotEnoughCoinsDijalog();
		}
	}

	/// <summary>
	/// Restores sleep energy the same way as the coin path.
	/// </summary>
	private void OdgledaoVideoEnergy()
	{
		energije.PopioPotionEnergijaSpavanje();
		
	}



	private void TakeScreenshot()
	{
		if(GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "slikanje_screenshot");
		}
		slikaj.Slikaj ();
	}
	
	/// <summary>
	/// Changes only the flag and the stored value; lighting and animation stay as they are.
	/// </summary>
	private void ProbudiPandu()
	{
		spavaAvatar=false;
		PlayerPrefs.SetString("OstavljenDaSpava", "ne");
	}


	/// <summary>
	/// Public wake-up: stops Zaspi and the sleep loop but leaves UgasenoSvetlo true. Sleep energy
	/// below 10 plays NijeSeNaspavao, e.g. 9, while 10 or more plays NaspavaoSe.
	/// </summary>
	public void ProbudiAvataraKadaSeNaspava()
	{
		StopCoroutine("Zaspi");
		zvuci.ZaustaviJedanZvuk(56);
		spavaAvatar = false;
		UgasenoSvetlo = true;
		PlayerPrefs.SetString("OstavljenDaSpava", "ne");
		if(energije.VratiEnergijuSpavaca() < 10)
		{
			animacije.NijeSeNaspavao();
		}
		else 
		{
			animacije.NaspavaoSe();
		}
	}
	
	private void KlikNaLampu()
	{
		// Lamp on: below 100 sleep energy and with no need to pee, the avatar falls asleep and ads
		// are requested; otherwise the room is only dimmed and the pee bubble may show.
		if(!UgasenoSvetlo)
		{
			zvuci.PustiZvuk(55);
			if(energije.VratiEnergijuSpavaca() < 100 && !KontrolaEnergija.pishkiMuSe)
			{
				StartCoroutine("Zaspi");
				PozoviReklame();
			}
			else
			{
				RenderSettings.ambientLight = Color.gray;
				UgasenoSvetlo = true;

				if(KontrolaEnergija.pishkiMuSe && !KontrolaProtokaKrozEkrane.aktivanBubble){
					kontrolaProtokaKrozEkrane.UpaliBubble(1);
				}

			}
		}
		else
		{
			// Lamp off: the light is restored, the sleep loop stops, and a sleeping avatar wakes
			// with the same below-10 energy split.
			kontrolaProtokaKrozEkrane.UgasiSveBubblove();
			zvuci.ZaustaviJedanZvuk(56);
			zvuci.PustiZvuk(54);
			RenderSettings.ambientLight = Color.white;
			UgasenoSvetlo = false;

			if(zvezdiceSpavanje != null)
			{
				zvezdiceSpavanje.SetActive (false);
			}
			if(spavaAvatar)
			{
				StopCoroutine("Zaspi");

				spavaAvatar = false;
				if(energije.VratiEnergijuSpavaca() < 10)
				{
					animacije.NijeSeNaspavao();
				}
				else 
				{
					animacije.NaspavaoSe();
				}
				
				PlayerPrefs.SetString("OstavljenDaSpava", "ne");
			}
			
		}

		// Once the first-visit key exists, any lamp click hides the hint lamps.
		if(PlayerPrefs.HasKey("prviputspavaca"))
		{
			for (int i = 0; i < lampeAnim.Length; i++) 
			{	
				if(lampeAnim[i] != null)
				{
					lampeAnim[i].SetActive (false);
				}
			}	
		}	
	}
	
	/// <summary>
	/// State is set and "da" is stored at once, so a restart resumes sleep through Awake; clicks
	/// stay blocked for the 1.66 s lie-down before the looping sound and SpavaLoop start.
	/// </summary>
	private IEnumerator Zaspi()
	{
		RenderSettings.ambientLight = Color.gray;
		if(zvezdiceSpavanje != null)
		{
			zvezdiceSpavanje.SetActive (true);
		}
		UgasenoSvetlo = true;
		spavaAvatar = true;
		OnemoguciKlik = true;
		
		PlayerPrefs.SetString ("OstavljenDaSpava", "da");
		animacije.PripremaSpavanja();
		yield return new WaitForSeconds(1.66f);
		
		zvuci.PustiLoop (56);
		animacije.SpavaLoop ();
		OnemoguciKlik = false;
	}
	
	/// <summary>
	/// After 2 s the avatar turns off the light itself, with clicks blocked, and after 2 s more
	/// Zaspi runs; a press in the first wait stops it through Update.
	/// </summary>
	private IEnumerator ZaspiSam()
	{	
		yield return new WaitForSeconds(2f);
		
		OnemoguciKlik = true;
		animacije.SamGasiSvetlo ();
		yield return new WaitForSeconds(2f);

		StartCoroutine ("Zaspi");
	}

	private void PozoviReklame()
	{
		if(GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("Reklame", "Spavanje");
		}
	}

	void OnApplicationPause( bool arg )
	{
		if(pauza)
		{
			if( arg )
			{
			}       
			if( !arg )
			{
			}       
		}
	}

	void PodesiNotifikacijeNovihStvariDressUp()
	{
	}
	void PodesiNotifikacijeNovihStvariDecorSpavaca()
	{
	}
	
	/// <summary>
	/// True when the move on either axis passes a fifth of Sirina in either direction; the vertical
	/// test also uses the width.
	/// </summary>
	private bool IspitivanjeSvajpa()
	{
		if(PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina / 5f)
		{
			return true;
		}
		else if(PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina / 5f)
		{
			return true;
		}
		else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y > Sirina / 5f)
		{
			return true;
		}
		else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y < -Sirina / 5f)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Remembers the pressed button's name so the release animation targets the same object.
	/// </summary>
	private string pom = string.Empty;
	/// <summary>
	/// A value of 0 sets the Animator bool "dugmePritisnuto" on the named object; any other value
	/// clears it on the remembered one. A missing object or Animator is skipped.
	/// </summary>
	private void AnimacijaDugmeta(string arg, int on)
	{
		if(on == 0)
		{
			pom = arg;
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}
		else
		{
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
	}

	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		// Ray from the HUD camera, tested up to 30 units.
		Ray ray = HudCamera.ScreenPointToRay(tach + (Vector3.forward * 4.71f));
		
		// Returns an empty name when nothing is hit or a Chartboost overlay is up, which blocks
		// every click while it shows.
		if (Physics.Raycast(ray, out hit, 30) && !Komunikacija.Chartboost)
		{
			return hit.transform.name;
		}
		else
		{
			return string.Empty;
		}
	}

	private string RaycastFunct3DCamera(Vector3 tach)
	{
		RaycastHit hit;
		// Same test from the main 3D camera.
		Ray ray = MainCamera.ScreenPointToRay(tach + (Vector3.forward * 4.71f));
		
		if (Physics.Raycast(ray, out hit, 30) && !Komunikacija.Chartboost)
		{
			return hit.transform.name;
		}
		else
		{
			return string.Empty;
		}
	}





}
