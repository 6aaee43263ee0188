/*
 * Connects the Unity game to the Android activity that hosts it. Outgoing requests go through
 * PozoviEclipse and PozoviEclipse2, which call a named method on the current activity. Public
 * one-argument methods take back results such as connectivity, ad availability, purchases, prices
 * and cloud-save status. They pass these on to scene objects through GameObject.Find and
 * SendMessage. Awake sets the ad image paths, restores or snapshots the editable textures, and
 * keeps the object alive across scene loads. UpaliIgru then runs startup: it counts the session,
 * applies settings, and picks the first scene; most results live in public static fields and
 * PlayerPrefs keys.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using System.IO;

/// <summary>
/// Carries all state for the bridge in public static fields. That state stays readable after scene
/// changes, because Awake marks this object DontDestroyOnLoad.
/// </summary>
public class Komunikacija : MonoBehaviour
{
	/// <summary>
	/// Nail texture. ZajebiNokti brightens it, SacuvajOriginalSliku and SacuvajTrenutneSlike write
	/// it out as PNG, and UcitajTrenutneSlike reloads it.
	/// </summary>
	public Texture2D tekturaZaNokti;
	public Texture2D tekturaZaNoktiBezStikera;
	public Texture2D tekturaMaskaZaGlitter;
	/// <summary>
	/// Makeup textures. SkiniSminkuSkroz and SkiniKarmin paint them white, and they are saved and
	/// restored as tempPhoto.png and tempPhotoGlitter.png.
	/// </summary>
	public Texture2D tekturaZaSminku;
	public Texture2D tekturaZaSminkuGlitter;
	public static bool updateDostupan;
	public bool testLoader;

	/// <summary>
	/// ImaNet is updated only through ProverioNet. moguNotifikacije is set back to true in
	/// UpaliIgru and cleared whenever control passes to a native ad, share, external game or other
	/// native call.
	/// </summary>
	public static bool ImaNet = true, Chartboost, notifDozvojene = true, moguNotifikacije = true;
	public static int dobitakVideo = 200000000;
	public static bool imaVideoReklame, upaliVolumeEkran, blokirajSlusanjeZbogVidea;
	public static bool everyPlaySpreman;
	public static int brojDanaDaily = 0;
	public static bool prikaziDaily, prikaziKovceg;
	public static bool pokrenutUnity;

	[Tooltip ("Native")]
	public GameObject 		nativeInterstitial;
	/// <summary>
	/// Re-rolled with a 50 percent chance on every Reklame call. SkloniChartboost reads it to
	/// decide whether to hide the Unity-side native interstitial or ask the activity to close its
	/// own ad.
	/// </summary>
	public static bool		enableNativeInterstitial;
	[Tooltip ("Samo za iOS")]
	public GameObject 		xmlObjekat, loader,mikrofonEkran;
	public static bool		mozeDisable = true;
	/// <summary>
	/// Set by PrikaziMic. UpaliIgru uses it to decide whether the first startup branch, which only
	/// records the PrikazaoMic key, runs.
	/// </summary>
	private bool upaliMikrofon;
	public static bool upaliMikrofonGlavnaScena;
	public static bool prikaziSpecial;
	private bool poceoUcitavanjeScene;
	public static bool test,notifTest;
	int pom;


	/// <summary>
	/// Last known video-ad availability. ProverioVideoReklame compares against it so the shop icons
	/// refresh only when availability changes.
	/// </summary>
	bool prethodnoStanje;
	public GPlaySkripta saljiSkor;
	/// <summary>
	/// Default price labels shown until the Cena*Text callbacks replace them with non-empty
	/// strings.
	/// </summary>
	public static string CenaFullGame = "5.99$";
	public static string CenaSpecialOffer = "3.99$";
	public static string CenaDoubleCoins = "1.99$";
	public static string CenaPileOfCoins = "0.99$";
	public static string CenaBagOfCoins = "1.99$";
	public static string CenaChestOfCoins = "3.99$";
	bool pozvanInApp;
	private int brojNadjenih;

	/// <summary>
	/// vremeIzlaska and vremeVracanja hold realtimeSinceStartup at pause and at resume.
	/// OnApplicationPause uses the gap between them to decide on the full-game offer.
	/// </summary>
	private float vremeIzlaska;
	private float vremeVracanja;
	/// <summary>
	/// Stays false until the end of Start, so pause events that arrive before Start has finished
	/// are ignored.
	/// </summary>
	private bool pauza;
	public static bool imaNativeAd;
	public static bool imaNativeAdInterstitial;
	public static string putanjaDoLogoa,adtitleFace = String.Empty,adDescription = String.Empty,adCalltoActionFace = "Install now",adAdChoiceUrl = String.Empty;
	public static string putanjaDoLogoaInterstitial,putanjaDoBigImageInterstitial,adtitleFaceInterstitial = String.Empty,adDescriptionInterstitial = String.Empty,adCalltoActionFaceInterstitial = "Install now",adAdChoiceUrlInterstitial = String.Empty;
	/// <summary>
	/// Starts at -60 so the first native interstitial is allowed at once. With realtimeSinceStartup
	/// at 0, the gap is 0 - (-60) = 60, which is over the 30-second limit.
	/// </summary>
	float vremePrikazaNative=-60;
	/// <summary>
	/// Records what the current rewarded video was requested for. OdgledaoVideoReklame checks it
	/// for "Spavanje" before falling back to the loaded scene.
	/// </summary>
	string gledaoVideoZa="false";

	/// <summary>
	/// The paths must be set here, before Start, because PodesiPutanjeZaNativeAd writes files to
	/// them. The texture restore also has to happen before ZajebiNokti runs in Start.
	/// </summary>
	void Awake(){
		putanjaDoLogoa = Application.persistentDataPath + "/NativeAdImage/logo.png";
		putanjaDoLogoaInterstitial = Application.persistentDataPath + "/NativeAdImage/logointerstitial.png";
		putanjaDoBigImageInterstitial = Application.persistentDataPath + "/NativeAdImage/bigImageinterstitial.png";

		SrediTekstureNokti();

		// Keeps this object, its callbacks and its texture references alive across scene loads.
		DontDestroyOnLoad (gameObject);

	}


	/// <summary>
	/// Mirrors the recording-ready flag into the static everyPlaySpreman.
	/// </summary>
	public void OnReadyForRecording(bool enabled) {
		if (enabled == true) {
			everyPlaySpreman = true;

		} else {
			everyPlaySpreman = false;
		}
	}



	/// <summary>
	/// Runs once per launch, after Awake. It prepares folders, the full-game flag, native ad image
	/// paths and per-session PlayerPrefs.
	/// </summary>
	void Start(){

		if (!System.IO.Directory.Exists (Application.persistentDataPath + "/EmmaTheCat"))
		{
			System.IO.Directory.CreateDirectory (Application.persistentDataPath + "/EmmaTheCat");
		}

		if (PlayerPrefs.HasKey ("KupioIgru")) {
			LevelKontroler.fullGame = true;
		}
		Application.targetFrameRate = 300;
		PodesiPutanjeZaNativeAd ();
		// In test mode every PlayerPrefs key is erased, including the first-run flags that
		// PodesiNaPocetku checks later.
		if (test) {
			ImaNet=true;
			PlayerPrefs.DeleteAll();
		}
		// Random.Range with int bounds excludes the upper bound, so the roll is 0..99. Values
		// 0..49, half the cases, set IzborKovcega and the rest remove it.
		int slucajni = UnityEngine.Random.Range (0, 100);
		if (slucajni < 50) {
			PlayerPrefs.SetString("IzborKovcega","sss");
		} else {
			PlayerPrefs.DeleteKey("IzborKovcega");
		}
		// The watched-video counter that OdgledaoVideoReklame increments starts over at every
		// launch.
		PlayerPrefs.DeleteKey ("brojOdgledanihVidea");
		OtkaziNotifikacije ();
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// Enables OnApplicationPause handling only from here on.
		pauza = true;
		// Brightens both nail textures by 0.1 per channel. This runs at every launch on the
		// textures Awake has just reloaded from disk.
		ZajebiNokti ();
	}


	void UcitajGlavnuScenuIzUnity(){
		if (!poceoUcitavanjeScene) {
			
		}
	}

	/// <summary>
	/// Any value other than "prikazi" turns the flag off. It also marks that scene loading has
	/// started.
	/// </summary>
	public void PrikaziMic(string arg)

	{
		poceoUcitavanjeScene = true;
		if (arg == "prikazi") {
			upaliMikrofon = true;
		} else {
			upaliMikrofon = false;
		}

	}

	public void PrikaziMicGlavnaScena(string arg){
		poceoUcitavanjeScene = true;
		if (arg == "prikazi") {
			upaliMikrofonGlavnaScena = true;
		} else {
			upaliMikrofonGlavnaScena = false;
		}
	}

	/// <summary>
	/// Stores the language only if no "jezik" key exists yet, and writes the same value under
	/// "language" too. With testLoader on, it starts the game right away without waiting for
	/// UpaliIgru.
	/// </summary>
	public void PodesiJezik(string jezik){
		poceoUcitavanjeScene = true;
		Debug.Log ("***************** PODESSAVAM JEZIK IZ ECLIPSA *************** " + jezik);
		if (!PlayerPrefs.HasKey ("jezik")) {
			Debug.Log ("***************** STVARNO PODESSAVAM JEZIK IZ ECLIPSA *************** ");
			PlayerPrefs.SetString ("jezik", jezik);
			PlayerPrefs.SetString ("language", jezik);
		}

		if (testLoader) {
			UpaliIgru ("sadsa");
		}

	}

	/// <summary>
	/// Runs startup. PodesiNaPocetku runs first, so Sesija is already incremented and first-run
	/// defaults exist before the branches below read them.
	/// </summary>
	public void UpaliIgru(string pom){
		poceoUcitavanjeScene = true;
		moguNotifikacije = true;
		PodesiNaPocetku ();
		upaliVolumeEkran = false;
		// The volume screen shows only for "pali" and only when the counted session is not 1. On a
		// first launch Sesija goes 0→1, so the screen is skipped.
		if (pom == "pali") {
			if (PlayerPrefs.GetInt ("Sesija") != 1) {
				upaliVolumeEkran = true;
			}else{
				upaliVolumeEkran = false;
			}
		} else {
			upaliVolumeEkran = false;
		}
		// The branches run in a fixed priority order: microphone prompt, then age question, then
		// intro, then the normal loader. Each branch sets its marker key, so later launches fall
		// through to the next one. The microphone branch never switches the loader on.
		if (!PlayerPrefs.HasKey ("PrikazaoMic") && upaliMikrofon) {
			PlayerPrefs.SetString ("PrikazaoMic", "aaaa");

		} else if (!PlayerPrefs.HasKey ("PitaoZaGodine")) {
			PlayerPrefs.SetString ("PitaoZaGodine","aaaa");
			BeetweenScenesManager.sceneToLoad = 31;
			loader.SetActive (true);
		} else  if (!PlayerPrefs.HasKey ("tutorijal111")) {
			Debug.Log ("***************** PALIM INTRO IZ ECLIPSA***************");
			PlayerPrefs.SetString ("tutorijal111", "sss");
			BeetweenScenesManager.sceneToLoad = 22;
			loader.SetActive (true);
		} else {
			// The daily reward is checked only on the normal-loader path, so it is never counted
			// on a launch that shows the age question or intro.
			ProveriDailyReward ();
			Debug.Log ("***************** PALIM LOADER IZ ECLIPSA***************");
			// A missing VelicinaPande reads as 6, which takes the second pair of scenes. First-run
			// setup stores 1, so a fresh profile takes the first pair. OstavljenDaSpava equal to
			// "da" picks the other scene of each pair.
			int velicinaPande = PlayerPrefs.GetInt ("VelicinaPande", 6);
			if (velicinaPande < 4) {
				if (PlayerPrefs.GetString ("OstavljenDaSpava") == "da") {
					BeetweenScenesManager.sceneToLoad = 27;
				} else {
					BeetweenScenesManager.sceneToLoad = 24;
				}
			}
			else {
				if (PlayerPrefs.GetString ("OstavljenDaSpava") == "da") {
					BeetweenScenesManager.sceneToLoad = 17;
				} else {
					BeetweenScenesManager.sceneToLoad = 2;
				}
			}

			loader.SetActive (true);
		}

	}


	/// <summary>
	/// Counts sessions up to a cap of 4. For example 0→1, 3→4, and 4 stays 4. UpaliIgru tests the
	/// result against 1.
	/// </summary>
	void PodesiNaPocetku(){
		Debug.Log ("***************** PODESSAVAM NA POCETKU ***************");
		int sesija = PlayerPrefs.GetInt ("Sesija", 0);
		pom = sesija;
		if (pom != 4) {
			pom = sesija + 1;
		}
		PlayerPrefs.SetInt ("Sesija", pom);
		// Runs only on the first launch (no PrviPut key). It seeds the starting values, with 500
		// coins normally or 10000 in test mode, and turns notifications on.
		if (!PlayerPrefs.HasKey ("PrviPut")) {
			PlayerPrefs.SetString ("PrviPut", "sad");
			PlayerPrefs.SetInt ("VelicinaPande", 1);
			PlayerPrefs.SetInt ("TrenutniLevel", 1);
			if (!test) {
				PlayerPrefs.SetInt("brojKoina",500);
			} else {
				PlayerPrefs.SetInt("brojKoina",10000);
			}

			PlayerPrefs.SetInt ("NotificationOn", 1);
			PlayerPrefs.SetString ("OstavljenDaSpava", "ne");
		}

		// Refreshes connectivity, reapplies the stored notification and music settings, and asks
		// the activity which apps are installed.
		ProveraInterneta ();
		ProveraDozvola ();
		PodesiShopInstalirane ();
		ProveriCene ("sss");
	}
	/// <summary>
	/// A missing key counts as on (default 1). Music off sets the global AudioListener volume to 0
	/// rather than muting single sources.
	/// </summary>
	void ProveraDozvola(){
		if (PlayerPrefs.GetInt ("NotificationOn", 1) == 1) {
			notifDozvojene = true;

		} else {
			notifDozvojene = false;

		}
		if (PlayerPrefs.GetInt ("MuzikaOn", 1) == 1) {
			AudioListener.volume = 1;

		} else {
			AudioListener.volume = 0;

		}
	}

	public void PodesiChatHead(string arg){

	}


	/// <summary>
	/// Reads Unity's reachability value and sends the result through ProverioNet, so ImaNet is
	/// written in only one place.
	/// </summary>
	public void ProveraInterneta(){
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			Debug.Log("____________  NEMA INTERNET _______________");
			ProverioNet ("nema");
		} else {
			Debug.Log ("____________  IMA INTERNET _______________");
			ProverioNet ("ima");

		}
	}
	/// <summary>
	/// Only "ima" counts as online. Any other string, including null, sets ImaNet false.
	/// </summary>
	public void ProverioNet(string arg){
		if (arg == "ima") {
			ImaNet = true;
			Debug.Log (" IMA INTERNET ");

		} else {
			ImaNet =false;
			Debug.Log (" NEMA INTERNET ");
		}
	}
	public void OsveziGaleriju(string arg){
		PozoviEclipse ("OsveziGaleriju", arg);
		// The call is sent twice on purpose, as the trailing comment says.
		PozoviEclipse ("OsveziGaleriju", arg);// ovo mora za novije samsung galaxy 5, inace nece odmah da doda sliku u galeriju

	}


	/// <summary>
	/// Stamps the show time that Reklame compares against its 30-second limit.
	/// </summary>
	public void PrikazanNativeInterstitial (string arg){
		vremePrikazaNative = Time.realtimeSinceStartup;
	}
	/// <summary>
	/// Does nothing once BlokirajReklame exists. Otherwise it shows the native interstitial only
	/// when the coin flip chooses it, one is loaded, and more than 30 seconds have passed since the
	/// last one. If the flip chooses it but none is loaded, the request goes to the activity. If
	/// the 30 seconds have not passed, nothing is shown.
	/// </summary>
	public void Reklame (string arg){
		Debug.Log ("Reklame iz Unitija sa arg: " + arg);
		if (!(PlayerPrefs.HasKey ("BlokirajReklame"))) {
			if (UnityEngine.Random.Range (0, 100) < 50) {
				enableNativeInterstitial = true;
			} else {
				enableNativeInterstitial = false;
			}
			Debug.Log ("Reklame iz Unitija sa arg: " + arg);
			if(enableNativeInterstitial)
			{
				if(imaNativeAdInterstitial){
					if((Time.realtimeSinceStartup - vremePrikazaNative)>30)
					{
						nativeInterstitial.SetActive(true);
						PrikazanNativeInterstitial("aaa");
					}
				}
				else {
					Debug.Log ("Reklame iz Unitija ka xcode sa arg: " + arg);
					moguNotifikacije = false;
					PozoviEclipse ("Reklame", arg);
				}
			}
			else
			{
				Debug.Log ("Reklame iz Unitija ka xcode sa arg: " + arg);
				moguNotifikacije=false;
				PozoviEclipse ("Reklame", arg);
			}
		}
	}

	public void PodesiShopInstalirane(){
		PozoviEclipse ("ProveriInstaliraneAplikacije", "sss");

	}

	/// <summary>
	/// Clears the matching Ima* key for a known app name. Names are case-sensitive, so "facebook"
	/// matches nothing, and unknown names are ignored.
	/// </summary>
	public void PodesavamAkoNemaInstalirane(string arg){
		if (arg == "Facebook") {
			PlayerPrefs.DeleteKey ("ImaFacebook");
		} else if (arg == "Twitter") {
			PlayerPrefs.DeleteKey ("ImaTwitter");
		} else if (arg == "vkontakte") {
			PlayerPrefs.DeleteKey ("ImaVK");
		} else if (arg == "youtube") {
			PlayerPrefs.DeleteKey ("ImaYoutube");


		} else if (arg == "instagram") {
			PlayerPrefs.DeleteKey ("ImaInstagram");


		} else if (arg == "tumblr") {
			PlayerPrefs.DeleteKey ("ImaTumblr");

		}
	}
	/// <summary>
	/// Counterpart of PodesavamAkoNemaInstalirane. Only the presence of the key matters, not its
	/// value.
	/// </summary>
	public void PodesavamAkoImaInstalirane(string arg){
		if (arg == "Facebook") {
			PlayerPrefs.SetString ("ImaFacebook","sadsad");
		} else if (arg == "Twitter") {
			PlayerPrefs.SetString ("ImaTwitter", "sadsad");
		} else if (arg == "vkontakte") {
			PlayerPrefs.SetString ("ImaVK", "sadsad");
		} else if (arg == "youtube") {
			PlayerPrefs.SetString ("ImaYoutube", "sadsad");

		} else if (arg == "instagram") {
			PlayerPrefs.SetString ("ImaInstagram", "sadsad");

		} else if (arg == "tumblr") {
			PlayerPrefs.SetString ("ImaTumblr", "sadsad");

		}
	}
	/// <summary>
	/// Refreshes the coin shop buttons only if that screen object exists in the loaded scene.
	/// </summary>
	public void PodesiIkoniceNakonProvere(string arg){
		if (GameObject.Find ("6ShopZaCoinsEkran") != null) {
			GameObject.Find ("6ShopZaCoinsEkran").SendMessage ("PodesiDugmicePosleProvere");
		}
	}

	/// <summary>
	/// The first argument is ignored. Every call becomes the activity's RazneFunkcije with the
	/// command and the stored language, which defaults to "Engleski".
	/// </summary>
	void PozoviRazneFje(string nebitan, string param){
		PozoviEclipse2 ("RazneFunkcije", param, PlayerPrefs.GetString ("jezik","Engleski"));
	}
	/// <summary>
	/// Maps a UI action name to the command string the activity expects. Unknown names only clear
	/// moguNotifikacije. "PodesiLevel" appends the current level, so level 7 sends
	/// "TrenutniLevel_7".
	/// </summary>
	public void RazneFunkcije(string param){
		moguNotifikacije = false;
		if (param == "LikeCompany") {
			PozoviRazneFje ("RazneFunkcije", "CallFBLikeCompany");
		} else if (param == "Invite") {
			PozoviRazneFje ("RazneFunkcije", "CallGoogleInvite");
		} else if (param == "LikeGame") {
			PozoviRazneFje ("RazneFunkcije", "CallFBLikePage");
		} else if (param == "FollowOnTwitter") {
			PozoviRazneFje ("RazneFunkcije", "CallFollowOnTwitter");
		} else if (param == "Tweet") {
			string jezik=PlayerPrefs.GetString ("jezik", "Engleski");
		
			PozoviRazneFje ("RazneFunkcije", "CallTweet");
		} else if (param == "Share") {
			PozoviRazneFje ("RazneFunkcije", "CallShareGame");
		} else if (param == "FollowOnVK") {
			PozoviRazneFje ("RazneFunkcije", "CallFollowVK");
		} else if (param == "YouTube") {
			PozoviRazneFje ("RazneFunkcije", "CallSubscribeYoutube");
		} else if (param == "PosaljiMail") {
			PozoviRazneFje ("RazneFunkcije", "ContactUs");
		} else if (param == "RateUS") {
			PozoviRazneFje ("RazneFunkcije", "RateUS");
		} else if (param == "MoreGames") {
			PozoviRazneFje ("RazneFunkcije", "MoreGames");
		} else if (param == "OtvoriFaq") {
			PozoviRazneFje ("RazneFunkcije", "CallFAQ");
		} else if (param == "PrivacyPolicy") {
			PozoviRazneFje ("RazneFunkcije", "PrivacyPolicy");
		} else if (param == "TurnOnBanner") {
			PozoviRazneFje ("RazneFunkcije", "TurnOnBanner");

		} else if (param == "TurnOffBanner") {
			PozoviRazneFje ("RazneFunkcije", "TurnOffBanner");
		} else if (param == "ShareGalery0") {
			PozoviRazneFje ("RazneFunkcije", "ShareGalery0");
		} else if (param == "ShareGalery1") {
			PozoviRazneFje ("RazneFunkcije", "ShareGalery1");
		} else if (param == "ShareGalery2") {
			PozoviRazneFje ("RazneFunkcije", "ShareGalery2");
		} else if (param == "NemaNet") {
			PozoviRazneFje ("RazneFunkcije", "NemaNet");
		} else if (param == "PodesiLevel") {
			PozoviRazneFje ("RazneFunkcije", "TrenutniLevel_" + LevelKontroler.level);
		}
	}
	/// <summary>
	/// With ads blocked it answers locally with "nema" and does not call the activity. Connectivity
	/// is refreshed first either way.
	/// </summary>
	public void ProveriVideoReklame(string arg){
		Debug.Log ("Proveravam video reklame " + arg);
		ProveraInterneta ();
		if ((PlayerPrefs.HasKey ("BlokirajReklame"))) //kupio sam igru
		{
			ProverioVideoReklame ("nema");
		} else {
			PozoviEclipse ("ProveraVideoReklama", arg);
		}
	}
	/// <summary>
	/// Only "ima" counts as available. The icons are refreshed only on a change, so repeated
	/// identical reports cost nothing.
	/// </summary>
	public void ProverioVideoReklame(string arg){
		if (arg == "ima") {
			imaVideoReklame = true;
		} else {
			imaVideoReklame = false;
		}
		if (prethodnoStanje != imaVideoReklame) {
			prethodnoStanje = imaVideoReklame;
			PodesiIkoniceNakonProvere ("aaa");
		}
	}

	/// <summary>
	/// Remembers the purpose before asking the activity. The audio-block flag is set even when ads
	/// are blocked and no video is requested.
	/// </summary>
	public void PustiVideoReklame(string arg){
		moguNotifikacije = false;
		blokirajSlusanjeZbogVidea = true;
		gledaoVideoZa = arg;
		if (!PlayerPrefs.HasKey ("BlokirajReklame")) {
			
			PozoviEclipse ("PustiVideoReklame", arg);
		}
	}
	/// <summary>
	/// Silences audio only when music is on in settings, so a player's own mute choice is not
	/// overwritten. UpaliZvukZaVideoReklame restores it the same way.
	/// </summary>
	public void UgasiZvukZaVideoReklame(string arg){
		
		blokirajSlusanjeZbogVidea = true;
		if (SettingsEkran.muzika) {
			AudioListener.volume = 0;
		}
	}
	public void UpaliZvukZaVideoReklame(string arg){
		blokirajSlusanjeZbogVidea = false;
		if (SettingsEkran.muzika) {
			AudioListener.volume = 1;
		}
	}
	/// <summary>
	/// Routes the reward. The "Spavanje" request goes to the bedroom object and clears the marker.
	/// In every other case the reward is picked by the loaded scene index, and scenes not listed
	/// here get nothing. Each target is found by name and messaged only if present.
	/// </summary>
	public void OdgledaoVideoReklame(string arg){
		blokirajSlusanjeZbogVidea = false;
		if (gledaoVideoZa == "Spavanje") {
			gledaoVideoZa = String.Empty;
			if (GameObject.Find ("0Bedroom") != null) {
				GameObject.Find ("0Bedroom").SendMessage ("OdgledaoVideoEnergy");
			}
		} else if (Application.loadedLevel == 2 || Application.loadedLevel == 24 || Application.loadedLevel == 15 || Application.loadedLevel == 16 || Application.loadedLevel == 17 || Application.loadedLevel == 25 || Application.loadedLevel == 26 || Application.loadedLevel == 27) {

			// Counts videos watched in this session, since Start deletes this key. The label sent
			// to LogujFlurryDogadjaj depends on whether the coin shop screen is open.
			int brojVidea = PlayerPrefs.GetInt ("brojOdgledanihVidea", 0);
			brojVidea += 1;
			PlayerPrefs.SetInt ("brojOdgledanihVidea", brojVidea);
			if (GameObject.Find ("KontrolaProtokaKrozEkrane") != null) {
				GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage ("UpaliRewardDijalog","Video");
			}
			if (GameObject.Find ("0LivingRoom") != null) {
				GameObject.Find ("0LivingRoom").SendMessage ("ProveriBrojPrikazanihKovcega");

			}
			if(GameObject.Find ("6ShopZaCoinsEkran") != null){
				LogujFlurryDogadjaj ("OdgledaoVideo: Shop");
			}else{
				LogujFlurryDogadjaj ("OdgledaoVideo: Kovceg");
			}
		} else if (Application.loadedLevel == 3 || Application.loadedLevel == 23 || Application.loadedLevel == 21) {
			if(GameObject.Find ("6ShopZaCoinsEkran") != null){
				GameObject.Find ("6ShopZaCoinsEkran").SendMessage ("OdgledaoVideoDress");
			}
			LogujFlurryDogadjaj ("OdgledaoVideo: Shop");
		} else if (Application.loadedLevel == 10) {
			LogujFlurryDogadjaj ("OdgledaoVideo: majmuni");
			if (GameObject.Find ("EkraniMajmuni") != null) {
				GameObject.Find ("EkraniMajmuni").SendMessage ("OdgledaoVideoMajmuni");
			}
		}else if (Application.loadedLevel == 6) {
			LogujFlurryDogadjaj ("OdgledaoVideo: spikes");
			if (GameObject.Find ("SveRibe") != null) {
				GameObject.Find ("SveRibe").SendMessage ("OdgledaoVideoSpikes");
			}
		}else if (Application.loadedLevel == 5) {
			LogujFlurryDogadjaj ("OdgledaoVideo: flappy");
			if (GameObject.Find ("Kontrola") != null) {
				GameObject.Find ("Kontrola").SendMessage ("OdgledaoFlappyVideo");
			}
		}else if (Application.loadedLevel == 11) {
			LogujFlurryDogadjaj ("OdgledaoVideo: jump");
			if (GameObject.Find ("kobeGlavni") != null) {
				GameObject.Find ("kobeGlavni").SendMessage ("Ozivi");
			}
		}else if (Application.loadedLevel == 9) {
			LogujFlurryDogadjaj ("OdgledaoVideo: snake");
			if (GameObject.Find ("KontrolaProtokaKrozEkraneZmija") != null) {
				GameObject.Find ("KontrolaProtokaKrozEkraneZmija").SendMessage ("Ozivi");
			}
		} else if (Application.loadedLevel == 14) {
			LogujFlurryDogadjaj ("OdgledaoVideo: catch");
			if (GameObject.Find ("3ReviveDialogChickenLevel") != null) {
				GameObject.Find ("3ReviveDialogChickenLevel").SendMessage ("VideoCompleted","sss");
			}
		} else if (Application.loadedLevel == 12) {
			LogujFlurryDogadjaj ("OdgledaoVideo: bojanka");
			if (GameObject.Find ("CommunicationColoringPages") != null) {
				GameObject.Find ("CommunicationColoringPages").SendMessage ("VideoWatchReaward","sss");
			}
		} 
	}
	/// <summary>
	/// Clears moguNotifikacije, then tells the activity through PozoviEclipse.
	/// </summary>
	public void OnemoguciResume(){
		moguNotifikacije = false;
		PozoviEclipse ("OnemoguciResume", "sss");
	}

	public void ProveriDownload(string arg){
		PozoviEclipse ("ProveriDownload", arg);
	}

	public void ProveriDownloadObican(){
		PozoviEclipse ("ProveriDownloadObican", "sss");

	}
	public void ProveriDownloadLevelMax(){
		PozoviEclipse ("ProveriDownloadLevelMax", "sss");
	}

	public void VratiNakonProvere(){
		PozoviEclipse ("VratiNakonProvere", "sadsa");
	}
	/// <summary>
	/// Passes the check result straight to MiniGamesEkran when that screen is loaded. Otherwise the
	/// result is dropped.
	/// </summary>
	public void VracaNakonProvere(string arg){
		if (GameObject.Find ("4MiniGamesEkran") != null) {		
			GameObject.Find ("4MiniGamesEkran").GetComponent<MiniGamesEkran> ().ProverioDonwload (arg);
		}
	}
	
	/// <summary>
	/// The Score* methods differ only in the leaderboard index passed to saljiSkor.PublishScore:
	/// Smash 0, Flappy 1, Spikes 2, Snakes 3, WatchOut 4, Jump 5, Majmune 6, Catch 7, Connect3 8.
	/// </summary>
	public void ScoreZaSmash(int arg){
		Debug.Log ("SkorZaSmash: " + arg);
		int tabla = 0;
		saljiSkor.PublishScore (tabla, arg);
	}

	public void ScoreZaFlappy(int arg){
		Debug.Log ("ScoreZaFlappy: " + arg);
		int tabla = 1;
		saljiSkor.PublishScore (tabla, arg);
	}
	public void ScoreZaSpikes(int arg){
		Debug.Log ("ScoreZaSpikes: " + arg);
		int tabla = 2;
		saljiSkor.PublishScore (tabla, arg);
	}
	public void ScoreZaSnakes(int arg){
		Debug.Log ("ScoreZaSnakes: " + arg);
		int tabla = 3;
		saljiSkor.PublishScore (tabla, arg);
	}
	public void ScoreZaWatchOut(int arg){
		Debug.Log ("ScoreZaWatchOut: " + arg);
		int tabla = 4;
		saljiSkor.PublishScore (tabla, arg);
	}

	public void ScoreZaJump(int arg){
		Debug.Log ("ScoreZaJump: " + arg);
		int tabla = 5;
		saljiSkor.PublishScore (tabla, arg);
	}

	public void ScoreZaMajmune(int arg){
		Debug.Log ("ScoreZaMajmune: " + arg);
		int tabla = 6;
		saljiSkor.PublishScore (tabla, arg);
	}
	public void ScoreZaCatch(int arg){
		Debug.Log ("ScoreZaMajmune: " + arg);
		int tabla = 7;
		saljiSkor.PublishScore (tabla, arg);
	}
	public void ScoreZaConnect3(int arg){
		Debug.Log ("SkorZaSmash: " + arg);
		int tabla = 8;
		saljiSkor.PublishScore (tabla, arg);
	}

	/// <summary>
	/// Every successful invite adds 100 coins to both PlayerPrefs and CoinsKontroler. The
	/// GoogleInvite key is set only when the counter reaches exactly 3, so counts of 4 and up do
	/// not set it again.
	/// </summary>
	public void Invajtovao(string pom2){

		int brojac = PlayerPrefs.GetInt ("brojacInvajtova");
		brojac++;
		PlayerPrefs.SetInt ("brojacInvajtova", brojac);
		if (brojac == 3) {
			PlayerPrefs.SetString ("GoogleInvite", "ss");
		}
		int  keks = PlayerPrefs.GetInt("brojKoina");
		PlayerPrefs.SetInt ("brojKoina", keks + 100);
		CoinsKontroler.brojKoina += 100;


	}
	/// <summary>
	/// A single timestamp shared by all share methods, so any two shares, even to different
	/// targets, need more than one second between them. For example, a share at 10.3 s blocks a
	/// second one at 10.9 s. The value starts at -1, so the first share always passes.
	/// </summary>
	float vremeZadnjiShareSlike = -1;
	public void InstagramShareSlike(string arg){
		if (Time.realtimeSinceStartup - vremeZadnjiShareSlike > 1f) {
			vremeZadnjiShareSlike = Time.realtimeSinceStartup;
		} else {
			Debug.Log ("nije prosla sekunda");
			return;
		}
		moguNotifikacije = false;
		PozoviEclipse ("ShareSlikeIN", arg);
	}
	public void TwitterShareSlike(string arg){
		if (Time.realtimeSinceStartup - vremeZadnjiShareSlike > 1f) {
			vremeZadnjiShareSlike = Time.realtimeSinceStartup;
		} else {
			Debug.Log ("nije prosla sekunda");
			return;
		}
		moguNotifikacije = false;
		string jezik=PlayerPrefs.GetString ("jezik", "Engleski");
		string poruka = String.Empty;

		PozoviEclipse2 ("ShareSlikeTW", arg, PlayerPrefs.GetString("jezik"));
	}
	/// <summary>
	/// Same as PozoviEclipse but passes two string arguments to the activity method.
	/// </summary>
	void PozoviEclipse2(string fja, string param1,string param2){
		using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject activityObject = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				activityObject.Call(fja, param1, param2);
			}
		}
	}


	public void FaceShareSlike(string arg){
		if (Time.realtimeSinceStartup - vremeZadnjiShareSlike > 1f) {
			vremeZadnjiShareSlike = Time.realtimeSinceStartup;
		} else {
			Debug.Log ("nije prosla sekunda");
			return;
		}
		moguNotifikacije = false;
		PozoviEclipse ("ShareSlikeFB", arg);
	}

	/// <summary>
	/// Calls the activity directly instead of through PozoviEclipse2, with the language default
	/// "Engleski" applied.
	/// </summary>
	public void TumbrlShareSlike(string arg){
		if (Time.realtimeSinceStartup - vremeZadnjiShareSlike > 1f) {
			vremeZadnjiShareSlike = Time.realtimeSinceStartup;
		} else {
			Debug.Log ("nije prosla sekunda");
			return;
		}
		moguNotifikacije = false;
		using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject activityObject = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				activityObject.Call ("TumbrlShareSlike", arg, PlayerPrefs.GetString("jezik","Engleski"));
			}
		}
	}

	public void DefaultShareSlike(string arg){
		if (Time.realtimeSinceStartup - vremeZadnjiShareSlike > 1f) {
			vremeZadnjiShareSlike = Time.realtimeSinceStartup;
		} else {
			Debug.Log ("nije prosla sekunda");
			return;
		}
		moguNotifikacije = false;
		PozoviEclipse ("DefaultShareSlike", arg);
	}

	public void ProveriUpdate(){
		if (test) {
		}
	}



	public void ProverioUpdate(){
		if (GameObject.Find ("SofrwareCheck") != null) {
			GameObject.Find ("SofrwareCheck").SendMessage ("ImaUpdate");

		}
	}
	/// <summary>
	/// Every analytics event goes to the activity's LogujFlurryDogadjaj. Unity itself only logs it
	/// to the console.
	/// </summary>
	public void LogujFlurryDogadjaj(string dog){
		Debug.Log ("flurry iz Unity: " + dog);
		PozoviEclipse ("LogujFlurryDogadjaj", dog);

	}



	#region reklame
	public void UcitajReklameMiniIgrice(string arg){

	}


	#endregion


	/// <summary>
	/// Sets GoogleInvite whatever the invite counter says. On scene 12 the reward goes to the
	/// coloring-page object, and on other scenes to the flow controller as "Invite".
	/// </summary>
	public void UspesanGoogleInvite(string arg){
		PlayerPrefs.SetString ("GoogleInvite", "sss");
		if (Application.loadedLevel == 12) {
			if (GameObject.Find ("CommunicationColoringPages") != null) {
				GameObject.Find ("CommunicationColoringPages").SendMessage ("VideoWatchReaward","sss");
			}
		} else {
			if (GameObject.Find ("KontrolaProtokaKrozEkrane") != null) {
				GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage ("UpaliRewardDijalog","Invite");
			}
		}

	}

	/// <summary>
	/// The Cena* setters ignore null or empty prices, so the built-in defaults stay in place. Each
	/// accepted price is kept both in memory and in PlayerPrefs.
	/// </summary>
	public void CenaPileOFCoinsText(string cena){
		if (!String.IsNullOrEmpty (cena)) {
			PlayerPrefs.SetString ("CenaPileOFCoins", cena);
			CenaPileOfCoins = cena;
		}
	}
	public void CenaChestOfCoinsText(string cena){
		if (!String.IsNullOrEmpty (cena)) {
			PlayerPrefs.SetString ("CenaChestOfCoins", cena);
			CenaChestOfCoins = cena;
		}
	}
	public void CenaBagOfCoinsText(string cena){
		if (!String.IsNullOrEmpty (cena)) {
			PlayerPrefs.SetString ("CenaBagOfCoins", cena);
			CenaBagOfCoins = cena;
		}
	}
	public void CenaDoubleCoinsText(string cena){
		if (!String.IsNullOrEmpty (cena)) {
			PlayerPrefs.SetString ("CenaDoubleCoins", cena);
			CenaDoubleCoins = cena;
		}
	}
	public void CenaFullGameText(string cena){
		if (!String.IsNullOrEmpty (cena)) {
			PlayerPrefs.SetString ("CenaFullGame", cena);
			CenaFullGame = cena;
		}
	}
	public void CenaSpecial(string cena){
		if (!String.IsNullOrEmpty (cena)) {
			PlayerPrefs.SetString ("CenaSpecialGame", cena);
			CenaSpecialOffer = cena;
		}
	}

	public void ProveriCene(string pom){
	}

	/// <summary>
	/// Only these six names start a purchase. The three coin packs share one activity method and
	/// pass their own name as the product.
	/// </summary>
	public void InAppKupovina(string arg){
		pozvanInApp = true;
		if (arg == "InAppSpecialOffer") {
			PozoviEclipse ("SpecialOffer", arg);
		} else if (arg == "InAppFullGame") {
			PozoviEclipse ("BuyFullGame", arg);
		} else if (arg == "PileOfCoins") {
			PozoviEclipse ("KupiConsumableInApp", arg);
		} else if (arg == "ChestOfCoins") {
			PozoviEclipse ("KupiConsumableInApp", arg);
		} else if (arg == "BagOfCoins") {
			PozoviEclipse ("KupiConsumableInApp", arg);
		} else if (arg == "DoubleCoins") {
			PozoviEclipse ("BuyDoubleCoins",arg);
		}
	}

	/// <summary>
	/// Adds 1000, 15000 or 5000 coins for the three packs, in PlayerPrefs and in CoinsKontroler
	/// together, then refreshes the flow screen.
	/// </summary>
	public void KupioInApp(string arg){

		if (arg == "PileOfCoins") {
			int fora = PlayerPrefs.GetInt ("brojKoina");
			PlayerPrefs.SetInt ("brojKoina", fora + 1000);
			CoinsKontroler.brojKoina += 1000;
			if (GameObject.Find ("KontrolaProtokaKrozEkrane") != null) {
				GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage ("OsveziPosleKupovine","PileOfCoins");

			}

		} else if (arg == "ChestOfCoins") {
			int fora = PlayerPrefs.GetInt ("brojKoina");
			PlayerPrefs.SetInt ("brojKoina", fora + 15000);
			CoinsKontroler.brojKoina += 15000;
			if (GameObject.Find ("KontrolaProtokaKrozEkrane") != null) {
				GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage ("OsveziPosleKupovine","ChestOfCoins");

			}

		} else if (arg == "BagOfCoins") {
			int fora = PlayerPrefs.GetInt ("brojKoina");
			PlayerPrefs.SetInt ("brojKoina", fora + 5000);
			CoinsKontroler.brojKoina += 5000;
			if (GameObject.Find ("KontrolaProtokaKrozEkrane") != null) {
				GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage ("OsveziPosleKupovine","BagOfCoins");

			}

		} else if (arg == "DoubleCoins") {
			PlayerPrefs.SetString ("DoubleCoins", "sss");
			PodesiIkoniceNakonProvere ("aaa");
			
		} else {
			
			if (!PlayerPrefs.HasKey ("KupioIgru")) {
				imaVideoReklame = false;
				PlayerPrefs.SetString ("BlokirajReklame", "sad");
				PlayerPrefs.SetString ("KupioIgru", "sss");
				PlayerPrefs.SetString ("KupioIgruSpecial", "sss");
				LevelKontroler.fullGame = true;
				Debug.Log ("Zavrsio Kupovina Unity FULL GAME ");
				int  fora = PlayerPrefs.GetInt("brojKoina",500);
				PlayerPrefs.SetInt ("brojKoina", fora + 30000);
				CoinsKontroler.brojKoina += 30000;
				if (GameObject.Find ("KontrolaProtokaKrozEkrane") != null) {
					GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage ("OsveziPosleKupovine","fullgame");

				}
				imaVideoReklame = false;
			}
		}
	}



	//_________________SAVE LOAD NA CLOUD_____________________________//
	public void SnimiFajloveSaClauda(){
		// Hands the data folder to Binder, then checks the result 5 seconds later.
		// SnimljeniSuFajloviSaClauda runs the same check on demand.
		Binder.SnimiFajloveSaClauda (Application.persistentDataPath);
		StartCoroutine ("ProveriPosleUcitavanja");
	
	}
	IEnumerator ProveriPosleUcitavanja(){
		yield return new WaitForSeconds (5);
		ProveriBrojSnimljenihFajlova ();
	}
	public void SnimljeniSuFajloviSaClauda(string arg){
		ProveriBrojSnimljenihFajlova ();
	}
	int brojFajlova = 1;

	/// <summary>
	/// Counts consecutive playerInfoN.dat files. With files 1, 2 and 3 present and 4 missing, it
	/// finds 3. Both counters are fields, so a later call starts at the first missing index and
	/// adds to the earlier count.
	/// </summary>
	public void ProveriBrojSnimljenihFajlova(){
		while (File.Exists(Application.persistentDataPath +"/playerInfo"+brojFajlova.ToString()+".dat"))
		{
			brojFajlova++;
			brojNadjenih++;
		}
		Debug.Log ("Broj nadjenih fajlova je " + brojNadjenih);
		PlayerPrefs.SetInt("brojSacuvanihProgresa",brojNadjenih);
		if (GameObject.Find ("SaveGame") != null) {
			GameObject.Find ("SaveGame").SendMessage ("PodesiLoadSaveEkranNaPocetku",brojNadjenih);
		}
	}
	/// <summary>
	/// Passes cloud-save outcomes on to the flow controller when it is loaded: success, error, or
	/// cloud unavailable.
	/// </summary>
	public void UspesnoSnimljenoNaClaud(string arg){
		if (GameObject.Find ("KontrolaProtokaKrozEkrane") != null) {
			GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage ("UspesnoSnimljenoNaClaud");	
		}
	}
	public void GreskaUSnimanju(string arg){
		if (GameObject.Find ("KontrolaProtokaKrozEkrane") != null) {
			GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage ("GreskaUSnimanjuNaClaud");	
		}
	}
	public void NijeDostupanClaud(string arg){
		if (GameObject.Find ("KontrolaProtokaKrozEkrane") != null) {
			GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage ("ProveriNetIliClaud");	
		}
	}


	/// <summary>
	/// Blocks resume handling before asking the activity to open another game.
	/// </summary>
	public void OtvoriExternuIgru(string igra){
		OnemoguciResume ();
		PozoviEclipse ("OtvoriExternuIgru", igra);
		Debug.Log ("****************** EKSTERNA IGRA ******************* " + igra);
	}

	/// <summary>
	/// Looks up UnityPlayer.currentActivity through JNI and calls the named Java method with one
	/// string. The using blocks release both Java proxies after each call.
	/// </summary>
	void PozoviEclipse(string imeFunkcije, string parametar){
		using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject activityObject = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				activityObject.Call(imeFunkcije, parametar);
			}
		}
	}


	public	void OtkaziNotifikacije(){
		PozoviEclipse ("BrisiSveNotifikacije", "sss");

	}

	public void Toastuj(string arg){
		PozoviEclipse ("ToastujPoruku", arg);
	}

	/// <summary>
	/// Only runs after Start has set pauza. Going to the background stores the time. On return it
	/// refreshes connectivity and installed apps, and after more than 180 seconds away it offers
	/// the full game. The offer appears only if the game was not bought and one of the listed
	/// scenes is loaded.
	/// </summary>
	void OnApplicationPause(bool arg){
		if (pauza) {
			if (arg == true) {
				vremeIzlaska = Time.realtimeSinceStartup;
			}
			if (arg == false) {
				ProveraInterneta ();
				PodesiShopInstalirane ();
				vremeVracanja = Time.realtimeSinceStartup;
				float razlikaVremena = vremeVracanja - vremeIzlaska;
				bool imaMirzeRazpoloz = false;

				if (razlikaVremena > 180f || imaMirzeRazpoloz == true) {
					Debug.Log ("********* buy full ************");

					if (!PlayerPrefs.HasKey ("KupioIgru")) {
						if (Application.loadedLevel == 2 || Application.loadedLevel == 24 || Application.loadedLevel == 15 || Application.loadedLevel == 16 || Application.loadedLevel == 17 || Application.loadedLevel == 25 || Application.loadedLevel == 26 || Application.loadedLevel == 27) {
							if (GameObject.Find ("KontrolaProtokaKrozEkrane") != null) {

								GameObject.Find ("KontrolaProtokaKrozEkrane").GetComponent <KontrolaProtokaKrozEkrane> ().UpaliBuyFullGame ();
							}
						}
					}




				}
			}
		}
	}

	/// <summary>
	/// Android's getLaunchIntentForPackage returns null when no launchable app has that package. A
	/// Java exception is logged and also treated as not installed.
	/// </summary>
	public bool IsAppInstalled(string bundleID){
		AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activityObject = playerClass.GetStatic<AndroidJavaObject>("currentActivity");

		AndroidJavaObject packageManager = activityObject.Call<AndroidJavaObject>("getPackageManager");

		Debug.Log(" ********LaunchOtherApp ");

		AndroidJavaObject launchIntent= null;
		//if the app is installed, no errors. Else, doesn't get past next line
		try { 
			launchIntent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage",bundleID);
		} catch (Exception ex) {
			Debug.Log("exception"+ex.Message);
		}

		if (launchIntent == null)
			return false;

		return true;
	}

	/// <summary>
	/// These four methods send fixed commands through PozoviRazneFje. The first argument is ignored
	/// there, so only the second one reaches the activity.
	/// </summary>
	public void UcitajNoviNativeInterstitialAd(){
		PozoviRazneFje ("unistiNativeInterstitialAd", "unistiNativeInterstitialAd");

	}
	public void UcitajNoviNativeAd(){
		PozoviRazneFje ("unistiNativeAd", "unistiNativeAd");
	}
	public void OtvoriNativeAd(){

		PozoviRazneFje ("nativeAd", "nativeAd");
		Debug.Log ("PozoviNative Ad u UNity");
	}
	public void OtvoriNativeInterstitialAd(){

		PozoviRazneFje ("nativeInterstitialAd", "nativeInterstitialAd");
		Debug.Log ("PozoviNative Ad u UNity");
	}
	/// <summary>
	/// Creates the NativeAdImage folder first, because WriteAllBytes does not create folders. It
	/// then writes the PNG of a new 256×256 RGB24 texture to all three paths and sends each path to
	/// the activity.
	/// </summary>
	void PodesiPutanjeZaNativeAd(){

		if (!System.IO.Directory.Exists (Application.persistentDataPath + "/NativeAdImage"))
		{
			System.IO.Directory.CreateDirectory (Application.persistentDataPath + "/NativeAdImage");
		}

		Texture2D temp = new Texture2D (256, 256, TextureFormat.RGB24, false);
		byte[] vracaSliku = temp.EncodeToPNG ();
		System.IO.File.WriteAllBytes (putanjaDoLogoa,vracaSliku);
		System.IO.File.WriteAllBytes (putanjaDoLogoaInterstitial,vracaSliku);
		System.IO.File.WriteAllBytes (putanjaDoBigImageInterstitial,vracaSliku);
		PozoviEclipse ("Putanja2", putanjaDoLogoa);
		PozoviEclipse ("Putanja3",putanjaDoLogoaInterstitial);
		PozoviEclipse ("Putanja4",putanjaDoBigImageInterstitial);
		
	}

	public void UcitanNativeAd(string arg){ // kada se ucita, skida fotku ili slican test, zato se ovde brine samo za postavljanje vrednosi da je dozvoljeno otvaranje
		if(arg == "ima"){
			imaNativeAd = true;
		}else{
			imaNativeAd = false;
		}


	}
	/// <summary>
	/// Only "ima" marks the native interstitial as available. Reklame reads this flag.
	/// </summary>
	public void UcitanNativeAdZaInterstitial(string arg){ // kada se ucita, skida fotku ili slican test, zato se ovde brine samo za postavljanje vrednosi da je dozvoljeno otvaranje
		if(arg == "ima"){
			imaNativeAdInterstitial = true;
		}else{
			imaNativeAdInterstitial = false;
		}

	
	}
	/// <summary>
	/// These setters store ad text from the activity in static strings. They take no null checks,
	/// so the value is stored as given.
	/// </summary>
	public void PodesiAdTitle(string arg){
		adtitleFace = arg;
	}
	public void PodesiAdTitleInterstitial(string arg){
		adtitleFaceInterstitial = arg;
	}
	public void PodesiCallToAction(string arg){
		adCalltoActionFace = arg;
	}
	public void PodesiCallToActionInterstitial(string arg){
		adCalltoActionFaceInterstitial = arg;
	}
	public void PodesiAdChoiceUrl(string arg){
		adAdChoiceUrl = arg;
	}
	public void PodesiAdChoiceUrlInterstitial(string arg){
		adAdChoiceUrlInterstitial = arg;
	}
	public void PodesiDescription(string arg){
		adDescription = arg;
	}
	public void PodesiDescriptionInterstitial(string arg){
		adDescriptionInterstitial = arg;
	}
		
	public void UcitajNativeAd(){
		PozoviRazneFje ("UcitajNativeADObican", "UcitajNativeADObican");
	}
	public static bool imaVelikuSlikuNativeIntersititial;
	/// <summary>
	/// Only ever sets the flag to true. The argument is ignored.
	/// </summary>
	public void OglasJeSaVelikuSliku(string arg){
		Debug.Log ("OglasJeSaVelikuSliku nativeInterstitial");
		imaVelikuSlikuNativeIntersititial = true;
	}

	/// <summary>
	/// Sends two ints, not strings, so it calls the activity directly instead of going through
	/// PozoviEclipse.
	/// </summary>
	public void PosaljiGodineIPol(int godine, int pol){
		using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject activityObject = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				activityObject.Call ("PodesiGodineIPol", godine, pol);
			}
		}
	}


	/// <summary>
	/// Paints every pixel of both makeup textures white. Apply uploads the change to the GPU.
	/// </summary>
	public void SkiniSminkuSkroz(){
		Color[] boje = tekturaZaSminku.GetPixels ();
		for (int i = 0; i < boje.Length; i++) {
		
			boje[i]=Color.white;




		}
		tekturaZaSminku.SetPixels (boje);
		tekturaZaSminku.Apply ();
		Color[] bojeG = tekturaZaSminkuGlitter.GetPixels ();
		for (int i = 0; i < bojeG.Length; i++) {
			
			bojeG[i]=Color.white;



		}
		tekturaZaSminkuGlitter.SetPixels (bojeG);
		tekturaZaSminkuGlitter.Apply ();
	}


	/// <summary>
	/// Assumes both textures are at least 1024 pixels wide and tall in row-major order, because the
	/// index is j * 1024 + i. It whitens only the rectangle i 471..553, j 161..209, which is 83×49
	/// pixels.
	/// </summary>
	public void SkiniKarmin(){
		Color[] boje = tekturaZaSminku.GetPixels ();
		Color[] bojeGlitter = tekturaZaSminkuGlitter.GetPixels ();

		for (int j = 0; j < 1024; j++) {
			for (int i = 0; i < 1024; i++) {

				if (i > 470 && i < 554 && j > 160 && j < 210) {
					boje [j * 1024 + i] = Color.white;
					bojeGlitter [j * 1024 + i] = Color.white;
				}

			}
		}
		tekturaZaSminku.SetPixels (boje);
		tekturaZaSminku.Apply ();
		tekturaZaSminkuGlitter.SetPixels (bojeGlitter);
		tekturaZaSminkuGlitter.Apply ();
	}

	/// <summary>
	/// The three-argument Color constructor sets alpha to 1. Channels are raised by 0.1 without
	/// capping here, so 0.5 becomes 0.6 and 0.95 becomes 1.05. Both arrays are walked with one
	/// index, so the textures need the same pixel count.
	/// </summary>
	public void ZajebiNokti(){
		
		Color[] boje = tekturaZaNokti.GetPixels ();
		Color[] bojeBezStikera = tekturaZaNoktiBezStikera.GetPixels ();
		for (int i = 0; i < boje.Length; i++) {
			boje [i] = new Color (boje[i].r+0.1f,boje[i].g+0.1f,boje[i].b+0.1f);
			bojeBezStikera [i] = new Color (bojeBezStikera[i].r+0.1f,bojeBezStikera[i].g+0.1f,bojeBezStikera[i].b+0.1f);
		}
		tekturaZaNokti.SetPixels (boje);
		tekturaZaNokti.Apply ();
		tekturaZaNoktiBezStikera.SetPixels (bojeBezStikera);
		tekturaZaNoktiBezStikera.Apply ();
	}

	/// <summary>
	/// Saves the current textures whenever this component is disabled, so UcitajTrenutneSlike can
	/// restore them next launch.
	/// </summary>
	void OnDisable(){
		SacuvajTrenutneSlike ();
	}


	/// <summary>
	/// The first run (no SacuvaoOriginale key) snapshots the textures as originals. Later runs
	/// reload the last saved state. EmmaPhotos must exist before either step writes or reads there.
	/// </summary>
	void SrediTekstureNokti(){

		if (!System.IO.Directory.Exists (Application.persistentDataPath + "/EmmaPhotos"))
		{
			System.IO.Directory.CreateDirectory (Application.persistentDataPath + "/EmmaPhotos");
		}
		if (!PlayerPrefs.HasKey ("SacuvaoOriginale")) {
			SacuvajOriginalSliku ();
		} else {
			UcitajTrenutneSlike ();
		}
	}

	/// <summary>
	/// The nail and mask textures are written under *Original names. The makeup textures go to the
	/// same tempPhoto files used for the current state.
	/// </summary>
	void SacuvajOriginalSliku(){
		byte[] slikaNokti = tekturaZaNokti.EncodeToPNG ();
		string nokti = Application.persistentDataPath + "/EmmaPhotos/tekturaZaNoktiOriginal.png";
		Debug.Log (nokti);
		File.WriteAllBytes(nokti, slikaNokti);


		byte[] slika2 = tekturaZaNoktiBezStikera.EncodeToPNG ();
		string nokti2 = Application.persistentDataPath + "/EmmaPhotos/tekturaZaNoktiBezStikeraOriginal.png";
		File.WriteAllBytes(nokti2, slika2);

		byte[] slika3 = tekturaMaskaZaGlitter.EncodeToPNG ();
		string maska = Application.persistentDataPath + "/EmmaPhotos/tekturaMaskaZaGlitterOriginal.png";
		File.WriteAllBytes(maska, slika3);

		byte[] slikaSminka = tekturaZaSminku.EncodeToPNG ();
		string nazivSminke = Application.persistentDataPath + "/EmmaPhotos/tempPhoto.png";
		File.WriteAllBytes(nazivSminke, slikaSminka);

		byte[] slikaGlitter = tekturaZaSminkuGlitter.EncodeToPNG ();
		string nazivSminkeGlitter = Application.persistentDataPath + "/EmmaPhotos/tempPhotoGlitter.png";
		File.WriteAllBytes(nazivSminkeGlitter, slikaGlitter);

		PlayerPrefs.SetString ("SacuvaoOriginale","aaa");
	}

	void SacuvajTrenutneSlike(){
		byte[] slikaNokti = tekturaZaNokti.EncodeToPNG ();
		string nokti = Application.persistentDataPath + "/EmmaPhotos/tekturaZaNokti.png";
		File.WriteAllBytes(nokti, slikaNokti);


		byte[] slika2 = tekturaZaNoktiBezStikera.EncodeToPNG ();
		string nokti2 = Application.persistentDataPath + "/EmmaPhotos/tekturaZaNoktiBezStikera.png";
		File.WriteAllBytes(nokti2, slika2);

		byte[] slika3 = tekturaMaskaZaGlitter.EncodeToPNG ();
		string maska = Application.persistentDataPath + "/EmmaPhotos/tekturaMaskaZaGlitter.png";
		File.WriteAllBytes(maska, slika3);

		byte[] slikaSminka = tekturaZaSminku.EncodeToPNG ();
		string nazivSminke = Application.persistentDataPath + "/EmmaPhotos/tempPhoto.png";
		File.WriteAllBytes(nazivSminke, slikaSminka);

		byte[] slikaGlitter = tekturaZaSminkuGlitter.EncodeToPNG ();
		string nazivSminkeGlitter = Application.persistentDataPath + "/EmmaPhotos/tempPhotoGlitter.png";
		File.WriteAllBytes(nazivSminkeGlitter, slikaGlitter);

		PlayerPrefs.SetString ("SacuvaoOriginale","aaa");
	}
	/// <summary>
	/// Each file is loaded only if it exists, so a missing file leaves that texture as it is.
	/// LoadImage also resizes the texture to the stored image.
	/// </summary>
	void UcitajTrenutneSlike(){
		Debug.Log ("Ucitava PrethodneSlike");
		string nokti = Application.persistentDataPath + "/EmmaPhotos/tekturaZaNokti.png";
		if (File.Exists (nokti)) {
			byte[] slikaNokti = File.ReadAllBytes(nokti);
			tekturaZaNokti.LoadImage (slikaNokti);
		}



		string nokti2 = Application.persistentDataPath + "/EmmaPhotos/tekturaZaNoktiBezStikera.png";
		if (File.Exists (nokti2)) {
			byte[] slika2 = File.ReadAllBytes(nokti2);

			tekturaZaNoktiBezStikera.LoadImage (slika2);
		}

		string maska = Application.persistentDataPath + "/EmmaPhotos/tekturaMaskaZaGlitter.png";
		if (File.Exists (maska)) {
			byte[] slika3 = File.ReadAllBytes(maska);
			tekturaMaskaZaGlitter.LoadImage (slika3);
		}

		string nazivSminke = Application.persistentDataPath + "/EmmaPhotos/tempPhoto.png";
		if (File.Exists (nazivSminke)) {
			Debug.Log ("Ucitava PrethodneSlike2");
			byte[] slikaSminka = File.ReadAllBytes(nazivSminke);
			tekturaZaSminku.LoadImage(slikaSminka);
		} else {
			Debug.Log ("Ucitava Greska u putanji");
		}
		string nazivSminkeGlitter = Application.persistentDataPath + "/EmmaPhotos/tempPhotoGlitter.png";
		if (File.Exists (nazivSminkeGlitter)) {
			byte[] slikaGlitter = File.ReadAllBytes(nazivSminkeGlitter);
			tekturaZaSminkuGlitter.LoadImage (slikaGlitter);
		}
	}

	/// <summary>
	/// Returns true once per calendar day. It saves today's date so later calls that day return
	/// false. A stored date in the future returns false and is not changed.
	/// </summary>
	public bool ProveriManikirReward(){
		int danZadnjeDodeleManikir=PlayerPrefs.GetInt("danZadnjeDodeleManikir",4);
		int mesecZadnjeDodeleManikir=PlayerPrefs.GetInt("mesecZadnjeDodeleManikir",9);
		int godinaZadnjeDodeleManikir=PlayerPrefs.GetInt("godinaZadnjeDodeleManikir",2016);

		// Missing keys fall back to a fixed default date, so a fresh profile counts as a new day.
		DateTime zadnjaDodeljenManikir = new DateTime(godinaZadnjeDodeleManikir,mesecZadnjeDodeleManikir,danZadnjeDodeleManikir); 
		DateTime danasnjiDan=DateTime.Today;

		TimeSpan razDanDod = danasnjiDan.Date - zadnjaDodeljenManikir.Date;

		int razlikaEnDodela=razDanDod.Days;
		if(razlikaEnDodela == 0)
		{//isti dan
			Debug.Log("isti su dani nista ne radi "+danasnjiDan.Date);
			return false;
			
		}
		else if(razlikaEnDodela>0)
		{  // novi dan ili preskocio dan
			Debug.Log("prikazi reward za manikir "+danasnjiDan.Date);
			
			PlayerPrefs.SetInt("danZadnjeDodeleManikir", danasnjiDan.Day);
			PlayerPrefs.SetInt("mesecZadnjeDodeleManikir", danasnjiDan.Month);
			PlayerPrefs.SetInt("godinaZadnjeDodeleManikir", danasnjiDan.Year);
			return  true;

		}
		else
		{    // stavio vreme unazad oli tako samo da testiram !!!!
			Debug.Log("vratio se u proslost manikir "+danasnjiDan.Date);
		
			return false;

		}



	}
	/// <summary>
	/// Compares whole days since the last grant. A gap of 1 continues the streak, a larger gap
	/// restarts it, and either way today is saved. A gap of 0 or a negative gap changes nothing.
	/// </summary>
	void ProveriDailyReward(){
		int danZadnjeDodele=PlayerPrefs.GetInt("danZadnjeDodele",4);
		int mesecZadnjeDodele=PlayerPrefs.GetInt("mesecZadnjeDodele",9);
		int godinaZadnjeDodele=PlayerPrefs.GetInt("godinaZadnjeDodele",2016);

		DateTime zadnjaDodeljenReward= new DateTime(godinaZadnjeDodele,mesecZadnjeDodele,danZadnjeDodele); 
		DateTime danasnjiDan=DateTime.Today;

		TimeSpan razDanDod = danasnjiDan.Date - zadnjaDodeljenReward.Date;

		int razlikaEnDodela=razDanDod.Days;
		if(razlikaEnDodela == 0)
		{//isti dan
			Debug.Log("isti su dani nista ne radi "+danasnjiDan.Date);
			
		}
		else if(razlikaEnDodela>0)
		{  // novi dan ili preskocio dan
			
			Debug.Log("veci je dan "+razlikaEnDodela);

			if(razlikaEnDodela==1)
			{
				PovecajDailyReward();
			}
			else
			{//preskocio dan
				ResetujDailyReward();
			}
					
			PlayerPrefs.SetInt("danZadnjeDodele", danasnjiDan.Day);
			PlayerPrefs.SetInt("mesecZadnjeDodele", danasnjiDan.Month);
			PlayerPrefs.SetInt("godinaZadnjeDodele", danasnjiDan.Year);


		}
		else
		{    // stavio vreme unazad oli tako samo da testiram !!!!
			Debug.Log("vratio si se u proslost");

			
		}



	}

	/// <summary>
	/// Advances the streak index through 0..4. A missing key reads -1 and becomes 0, and 4 wraps to
	/// 0, so the sixth consecutive day starts again at 0. It also sets prikaziDaily for the UI.
	/// </summary>
	void PovecajDailyReward(){



		int zadnjiBrojPrikazanogDana=PlayerPrefs.GetInt("zadnjiDodeljenDan",-1);
		prikaziDaily = true;

		zadnjiBrojPrikazanogDana++;
		if(zadnjiBrojPrikazanogDana == 5){
			zadnjiBrojPrikazanogDana =0;
			Debug.Log("prosli dan je bio peti");
		}
		brojDanaDaily = zadnjiBrojPrikazanogDana;		PlayerPrefs.SetInt("zadnjiDodeljenDan",zadnjiBrojPrikazanogDana);
		Debug.Log("dan uzastopno: " + brojDanaDaily);

	}

	/// <summary>
	/// Restarts the streak at index 0 and still shows the daily reward.
	/// </summary>
	void ResetujDailyReward(){
		int zadnjiBrojPrikazanogDana=-1;
		prikaziDaily = true;

		zadnjiBrojPrikazanogDana++;
		brojDanaDaily = zadnjiBrojPrikazanogDana;
		PlayerPrefs.SetInt("zadnjiDodeljenDan",zadnjiBrojPrikazanogDana);
		Debug.Log("Daily iz pocetka");

	}

	/// <summary>
	/// Tells the activity only once per process, because pokrenutUnity is static. The message is
	/// sent when the first of scenes 2, 24, 17 or 27 loads.
	/// </summary>
	void OnLevelWasLoaded(int level){
		if (!pokrenutUnity) {
			if (level == 2 || level == 24 || level == 17 ||level == 27) {
				pokrenutUnity = true;
				Debug.LogWarning ("OtvorioGlavnuScenu");
				PozoviEclipse ("PokrenutUnity","ssss");
			}
		}

	}

	/// <summary>
	/// Tracks whether the activity reports its interstitial as showing.
	/// </summary>
	public void ChartboostPrikazan (string pom){
		Chartboost = true;
	}
	public void ChartboostSklonjen(string pom){
		Chartboost = false;
	}
	/// <summary>
	/// Hides the Unity-side native interstitial if it is enabled and visible. Otherwise the close
	/// request goes to the activity.
	/// </summary>
	public void SkloniChartboost(){
		Debug.Log ("Skloni ChartBoost iz Unitija");
		if(enableNativeInterstitial && nativeInterstitial.activeSelf)
		{
			nativeInterstitial.SetActive(false);
		}
		else
		{
			PozoviEclipse ("SkloniChartboost", "ss");
		}

	}

}
