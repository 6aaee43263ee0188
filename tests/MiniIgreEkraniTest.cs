/*
 * Tests the mini-game end screens, pause and revive dialogs, the sound toggle and the promo dialog
 * against the Host and Scena test harness, with no real device behind them. Each test builds its
 * screen as an inactive object, wires the fields the component reads, and only then activates it.
 * Buttons are pressed with Scena.Klik through a camera, and Scena.Nazad stands in for the back
 * key. Native calls are read back from AndroidJavaObject.Calls, and in-app and video results are
 * injected by sending messages to the Komunikacija object. Results are checked as tuples of prefs,
 * time scale, texts and activity strings.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MiniIgreEkraniTest : System.IDisposable
{
	// Komunikacija.Reklame picks this flag at random: leave it off for the classes after this one.
	public void Dispose()
	{
		Komunikacija.enableNativeInterstitial = false;
	}

	/// <summary>
	/// xUnit builds a new instance for every test, so this runs before each one. It resets the
	/// static flags, counters and the score that earlier tests may have changed, because statics
	/// survive from one test to the next.
	/// </summary>
	public MiniIgreEkraniTest()
	{
		Host.Reset();
		// All three ad flags start off, so back-key handling takes the ordinary path unless a test
		// sets Komunikacija.Chartboost itself.
		Komunikacija.Chartboost = Komunikacija.imaNativeAdInterstitial = Komunikacija.enableNativeInterstitial = false;
		KrajIgrice.BrojSmrti = 1;
		KontrolaEnergija.odigraoMiniIgricu = false;
		KontrolaEnergija.brojacPartijaMiniGames = LevelManager.GlobalScore = 0;
		SettingsEkran.muzika = true;
		KontrolaDijaloga.aktivanDijalog = false;
	}

	// Scene n with the launch's Komunikacija and its "GooglePlay"; returns the camera.
	static Camera UScenu(int n, string kamera = "HUDCamera", string tag = "Untagged")
	{
		Pokretanje.NapraviKomunikaciju();
		Application.LoadLevel(n);
		Host.Frame(0.02f);
		return Scena.Kamera(kamera, tag);
	}

	/// <summary>
	/// Searches every recorded native call by method name. A null arg matches any arguments;
	/// otherwise the first argument, cast to string, must be equal to it.
	/// </summary>
	static bool Pozvan(string metod, string arg = null)
	{
		return AndroidJavaObject.Calls.Exists(c => c.Method == metod && (arg == null || (string)c.Args[0] == arg));
	}

	/// <summary>
	/// Encodes activeSelf as one digit per object, in argument order. For example, an active object
	/// followed by an inactive one gives "10".
	/// </summary>
	static string Aktivni(params GameObject[] objekti)
	{
		return string.Concat(objekti.Select(o => o.activeSelf ? 1 : 0));
	}

	// An inactive screen holding T and the named buttons.
	static T Ekran<T>(string ime, params string[] dugmad) where T : MonoBehaviour
	{
		// The object starts inactive so that Awake and OnEnable of T run only when the test
		// activates it, after every field has been assigned.
		GameObject go = Scena.Objekat(ime, null, false);
		for (int i = 0; i < dugmad.Length; i++)
		{
			// Buttons are children of the screen, spaced 2 units apart from x = -6, so up to seven
			// of them fit without overlapping at x = 6.
			Scena.Dugme(dugmad[i], new Vector3(-6f + 2f * i, 0f, 0f), go.transform);
		}
		return go.AddComponent<T>();
	}

	static GameObject Ugasen(string ime)
	{
		return Scena.Objekat(ime, null, false);
	}

	static TextMesh Tekst(string tekst = null)
	{
		TextMesh t = Scena.Objekat("Tekst").AddComponent<TextMesh>();
		t.text = tekst;
		return t;
	}

	static void Klik(Camera kamera, string dugme)
	{
		Scena.Klik(kamera, GameObject.Find(dugme));
	}

	// Taps RestartDugme at timeScale 0; returns the time scale after it and how many scenes loaded.
	static (float, int) Restart(Camera kamera)
	{
		int ucitane = 0;
		// Replaces any earlier OnSceneLoad handler. Counting only starts here.
		Host.OnSceneLoad = n => ucitane++;
		// Time scale 0 imitates a paused game, so the returned value shows whether the restart
		// resumed time.
		Time.timeScale = 0f;
		Klik(kamera, "RestartDugme");
		return (Time.timeScale, ucitane);
	}

	static KrajIgrice KrajEkran()
	{
		// Uses game index 6, which KrajIgriceEkran expects to see as the first leaderboard shown.
		KrajIgrice kraj = Ekran<KrajIgrice>("KrajIgrice", "LeaderboardDugme", "RestartDugme", "QuitDugme", "DoubleCoinsDugme");
		kraj.KlikZvuk = kraj.gameObject.AddComponent<AudioSource>();
		kraj.KojaIgrica = 6;
		kraj.loader = Ugasen("Loader");
		kraj.animacija = Scena.Objekat("Animacija");
		kraj.doubleCoins = kraj.transform.Find("DoubleCoinsDugme").gameObject;
		// The label starts at "20". After a double-coins purchase the tests expect it to read
		// "40".
		kraj.brojKoina = Tekst("20");
		kraj.gameObject.SetActive(true);
		return kraj;
	}

	[Fact]
	public void KrajIgriceEkran()
	{
		Camera kamera = UScenu(10, "Main Camera", "MainCamera");
		KrajIgrice kraj = KrajEkran();
		int ucitana = 0;
		// A restart loads scene 10 again. The handler records the level and builds a fresh end
		// screen, so kraj and the later asserts refer to the screen that exists after the reload.
		Host.OnSceneLoad = n => { ucitana = n; kraj = KrajEkran(); };
		Host.Frames(50, 0.02f);
		Klik(kamera, "LeaderboardDugme");
		Scena.Nazad();
		// After the leaderboard tap and back, the test expects board 6 to have been shown, the
		// loader active, an ad call made, and the play counter at 1.
		Assert.Equal((6, true, true, 1), (GPlaySkripta.prikazaneTabele[0], kraj.loader.activeSelf, Pozvan("Reklame"), KontrolaEnergija.brojacPartijaMiniGames));
		// The loader is switched off again so the Quit tap below can be seen turning it back on.
		kraj.loader.SetActive(false);
		Klik(kamera, "QuitDugme");
		Klik(kamera, "DoubleCoinsDugme");
		// Tapping double coins only requests the purchase. The DoubleCoins key is not stored until
		// the KupioInApp message arrives.
		Assert.Equal((true, true, false), (kraj.loader.activeSelf, Pozvan("BuyDoubleCoins"), PlayerPrefs.HasKey("DoubleCoins")));
		GameObject.Find("Komunikacija").SendMessage("KupioInApp", "DoubleCoins");
		PlayerPrefs.SetInt("brojKoina", 100);
		Klik(kamera, "RestartDugme");
		// Calls are cleared so the final false for "Reklame" checks only what happens after the
		// restart.
		AndroidJavaObject.Calls.Clear();
		Host.Frames(150, 0.02f);
		// Starting from 100 coins in prefs, the test expects 120 after the reload, a label of "40"
		// against its starting "20", and the button hidden with the animation shown ("01").
		Assert.Equal((10, 120, "40", "01"), (ucitana, PlayerPrefs.GetInt("brojKoina"), kraj.brojKoina.text, Aktivni(kraj.doubleCoins, kraj.animacija)));
		Assert.Equal((true, 2, false), (KontrolaEnergija.odigraoMiniIgricu, KontrolaEnergija.brojacPartijaMiniGames, Pozvan("Reklame")));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void KrajConnecta()
	{
		UScenu(13);
		Scena.Objekat("LevelManager").AddComponent<LevelManager>().CoinsWon = 15;
		LevelManager.GlobalScore = 300;
		PlayerPrefs.SetInt("brojKoina", 100);
		PlayerPrefs.SetInt("ConnectHighScore", 400);
		KrajIgriceConnect kraj = Ekran<KrajIgriceConnect>("KrajIgriceConnect");
		kraj.brojKoina = Tekst();
		kraj.score = Tekst();
		kraj.highScore = Tekst();
		kraj.gameObject.SetActive(true);
		// Enabling runs the end-of-game bookkeeping once. Disabling it again lets the second
		// SetActive(true) below run it a second time.
		kraj.gameObject.SetActive(false);
		// 100 + CoinsWon 15 gives 115 coins. Score 300 is below the stored 400, so the high score
		// stays, and GlobalScore is expected to be reset to 0.
		Assert.Equal((115, "15", "300", "400", 0), (PlayerPrefs.GetInt("brojKoina"), kraj.brojKoina.text, kraj.score.text, kraj.highScore.text, LevelManager.GlobalScore));
		// The first published score is board 8 with 300.
		Assert.Equal(new[] { 8, 300 }, GPlaySkripta.objavljeniSkorovi[0]);
		LevelManager.GlobalScore = 500;
		kraj.gameObject.SetActive(true);
		// 500 beats the stored 400, so both the pref and the label move to 500.
		Assert.Equal((500, "500"), (PlayerPrefs.GetInt("ConnectHighScore"), kraj.highScore.text));
	}

	[Fact]
	public void SmashKrajDupliKoini()
	{
		System.Func<SmashKrajEkranDoubleCoins> napravi = () =>
		{
			SmashKrajEkranDoubleCoins ekran = Ekran<SmashKrajEkranDoubleCoins>("SmashKraj");
			ekran.doubleCoins = Ugasen("DoubleCoinsDugme");
			ekran.animacija = Ugasen("Animacija");
			ekran.brojKoina = Tekst("5");
			ekran.gameObject.SetActive(true);
			// One hundred frames of 0.02 s give the screen two seconds to settle before the
			// asserts.
			Host.Frames(100, 0.02f);
			return ekran;
		};
		PlayerPrefs.SetInt("brojKoina", 100);
		SmashKrajEkranDoubleCoins kraj = napravi();
		// Without the purchase the button shows ("10"), coins stay at 100 and the label keeps "5".
		Assert.Equal(("10", 100, "5"), (Aktivni(kraj.doubleCoins, kraj.animacija), PlayerPrefs.GetInt("brojKoina"), kraj.brojKoina.text));
		Scena.Komunikacija().SendMessage("KupioInApp", "DoubleCoins");
		// A pause and resume after the purchase message is what the test expects to hide the
		// already-open button.
		Host.Pause(true);
		Host.Pause(false);
		Assert.False(kraj.doubleCoins.activeSelf);
		kraj = napravi();
		// On a new screen after the purchase, the label doubles 5 to "10", prefs grow from 100 to
		// 105, and the animation shows instead of the button.
		Assert.Equal(("01", 105, "10"), (Aktivni(kraj.doubleCoins, kraj.animacija), PlayerPrefs.GetInt("brojKoina"), kraj.brojKoina.text));
	}

	[Fact]
	public void Pauza()
	{
		Camera kamera = Scena.Kamera("Main Camera", "MainCamera");
		PauseScript pauza = Ekran<PauseScript>("Pauza", "ResumeDugme", "HowToDugme", "ExitDugme", "RestartDugme");
		pauza.KlikZvuk = pauza.gameObject.AddComponent<AudioSource>();
		pauza.HUD = Ugasen("HUD");
		pauza.sveMaster = Scena.Objekat("SveMaster");
		pauza.sveMasterTut = Ugasen("SveMasterTut");
		pauza.loader = Ugasen("Loader");
		Time.timeScale = 0f;
		pauza.gameObject.SetActive(true);
		Klik(kamera, "ResumeDugme");
		Assert.Equal((1f, "10"), (Time.timeScale, Aktivni(pauza.HUD, pauza.gameObject)));
		Time.timeScale = 0f;
		pauza.gameObject.SetActive(true);
		Klik(kamera, "HowToDugme");
		// How-to keeps time stopped and swaps the main content for the tutorial ("10").
		Assert.Equal((0f, "10"), (Time.timeScale, Aktivni(pauza.sveMasterTut, pauza.sveMaster)));
		Klik(kamera, "ExitDugme");
		Assert.Equal((1f, true), (Time.timeScale, pauza.loader.activeSelf));
		// Restart is expected to resume time and load exactly one scene.
		Assert.Equal((1f, 1), Restart(kamera));
	}

	[Fact]
	public void PauzaZmije()
	{
		Camera hud = Scena.Kamera("HUDCamera", "Untagged");
		Scena.Objekat("ZvuciSveZmija").AddComponent<KontrolaZvuka>();
		KontrolaDijalogaZmija dijalozi = Scena.Objekat("Dijalozi").AddComponent<KontrolaDijalogaZmija>();
		PauzaEkran pauza = Ekran<PauzaEkran>("PauzaEkran", "Resume2Dugme", "QuitDugme", "RestartDugme");
		// The pause screen sits under the dialog controller, and PrikaziDijalog(0) opens it from
		// the dijalozi array.
		pauza.transform.parent = dijalozi.transform;
		pauza.HudCamera = hud;
		pauza.kontrolaExpert = dijalozi.gameObject.AddComponent<KontrolaMatriceExpert>();
		pauza.ceoHUD = Scena.Objekat("CeoHUD");
		pauza.loopMuzika = Scena.Objekat("LoopMuzika");
		pauza.loader = Ugasen("Loader");
		dijalozi.dijalozi = new[] { pauza.gameObject };
		dijalozi.PrikaziDijalog(0);
		// Opening the pause stops time and hides both the HUD and the looping music.
		Assert.Equal((0f, "00"), (Time.timeScale, Aktivni(pauza.ceoHUD, pauza.loopMuzika)));
		Klik(hud, "Resume2Dugme");
		Assert.Equal((1f, "011"), (Time.timeScale, Aktivni(pauza.gameObject, pauza.ceoHUD, pauza.loopMuzika)));
		dijalozi.PrikaziDijalog(0);
		Klik(hud, "QuitDugme");
		Assert.Equal((1f, true), (Time.timeScale, pauza.loader.activeSelf));
		KontrolaProtokaKrozEkraneZmija.upaliPocetni = true;
		// Restart is expected to load one scene and clear upaliPocetni.
		Assert.Equal(((1f, 1), false), (Restart(hud), KontrolaProtokaKrozEkraneZmija.upaliPocetni));
	}

	[Fact]
	public void PauzaIReviveKokosaka()
	{
		Camera hud = UScenu(14);
		MainController main = Scena.Objekat("MainController").AddComponent<MainController>();
		main.dialogsControl = main.gameObject.AddComponent<GameplayDialogsControl>();
		main.gameOverScreen = Ugasen("GameOver");
		main.activeObjects = Scena.Objekat("ActiveObjects").AddComponent<ActiveObjectsHolder>();
		main.activeObjects.fallControll = main.gameObject.AddComponent<FallingControll>();
		main.activeObjects.sizeOneObjectsColor1 = Scena.Objekat("Bazen").transform;
		Scena.Objekat("Color1Drop", main.activeObjects.transform);
		PauseDialog pauza = Ekran<PauseDialog>("PauseDialog", "CloseButton", "ExitDugme", "RestartDugme");
		ReviveDialog revive = Ekran<ReviveDialog>("3ReviveDialogChickenLevel", "YesDugme", "NoDugme");
		pauza.HudCamera = revive.HudCamera = hud;
		pauza.mainControll = revive.mainControll = main;
		pauza.soundCtrl = revive.soundCtrl = main.gameObject.AddComponent<SoundControlChicken>();
		pauza.loaderZaGameplay = Ugasen("Loader");
		main.dialogsControl.dialogs = new[] { pauza.gameObject, revive.gameObject };
		Time.timeScale = 0f;
		main.dialogsControl.EnableDialog(0);
		Klik(hud, "CloseButton");
		// Close hides the pause dialog and resumes time; the revive dialog stays closed.
		Assert.Equal(("00", 1f), (Aktivni(pauza.gameObject, revive.gameObject), Time.timeScale));
		main.dialogsControl.EnableDialog(0);
		Klik(hud, "ExitDugme");
		// Exit leaves the pause dialog open and shows the gameplay loader.
		Assert.Equal("11", Aktivni(pauza.gameObject, pauza.loaderZaGameplay));
		Time.timeScale = 0f;
		Scena.Nazad();
		Assert.Equal(("0", 1f), (Aktivni(pauza.gameObject), Time.timeScale));
		Time.timeScale = 0f;
		main.dialogsControl.EnableDialog(1);
		Klik(hud, "YesDugme");
		// Yes asks for a video tagged "minigames" and keeps the dialog open until the watched
		// message arrives.
		Assert.Equal((true, true), (Pozvan("PustiVideoReklame", "minigames"), revive.gameObject.activeSelf));
		GameObject.Find("Komunikacija").SendMessage("OdgledaoVideoReklame", "");
		// After the video, the revive dialog closes, time resumes and the Color1Drop child of
		// ActiveObjects is gone.
		Assert.Equal(("00", 1f, 0), (Aktivni(revive.gameObject, main.gameOverScreen), Time.timeScale, main.activeObjects.transform.childCount));
		main.dialogsControl.EnableDialog(1);
		Scena.Nazad();
		Assert.Equal("01", Aktivni(revive.gameObject, main.gameOverScreen));
		main.gameOverScreen.SetActive(false);
		main.dialogsControl.EnableDialog(1);
		Komunikacija.Chartboost = true;
		Scena.Nazad();
		// With the Chartboost flag set, back only sends SkloniChartboost and leaves the revive
		// dialog open.
		Assert.Equal((true, "10"), (Pozvan("SkloniChartboost"), Aktivni(revive.gameObject, main.gameOverScreen)));
		Komunikacija.Chartboost = false;
		Klik(hud, "NoDugme");
		Assert.Equal("01", Aktivni(revive.gameObject, main.gameOverScreen));
		main.dialogsControl.EnableDialog(0);
		// Unlike the other pause screens, this restart is expected to leave time at 0 while still
		// loading one scene.
		Assert.Equal((0f, 1), Restart(hud));
	}

	static KontrolaProtokaKrozEkraneZmija Zmija(Camera hud)
	{
		KontrolaProtokaKrozEkraneZmija zmija = Ekran<KontrolaProtokaKrozEkraneZmija>("KontrolaProtokaKrozEkraneZmija");
		zmija.teme = new[] { Ugasen("Tema") };
		zmija.kontroleSve = Ugasen("KontroleSve");
		zmija.Muzika = Ugasen("Muzika");
		zmija.ceoHUD = Scena.Objekat("CeoHUD");
		zmija.kontrolaExpert = zmija.gameObject.AddComponent<KontrolaMatriceExpert>();
		zmija.brojOsvojenihCoina = Tekst();
		zmija.brojOsvojenihPoena = Tekst();
		zmija.highscorePoena = Tekst();
		ReviveEkran revive = Ekran<ReviveEkran>("ReviveEkran", "YesDugme", "NoDugme");
		revive.HudCamera = hud;
		revive.ceoHUD = zmija.ceoHUD;
		zmija.ekrani = zmija.gameObject.AddComponent<KontrolaEkranaZmija>();
		// Index 0 is the revive screen and index 1 is the end screen; the asserts read them in
		// this order.
		zmija.ekrani.ekrani = new[] { revive.gameObject, Ugasen("KrajEkran") };
		Scena.Objekat("ZvuciSveZmija").AddComponent<KontrolaZvuka>();
		zmija.gameObject.SetActive(true);
		// One frame lets the activated controller run before the revive screen is opened.
		Host.Frame(0.02f);
		zmija.UpaliReviveEkran();
		return zmija;
	}

	[Fact]
	public void ReviveZmije()
	{
		Camera hud = UScenu(9);
		KontrolaProtokaKrozEkraneZmija zmija = Zmija(hud);
		GameObject[] ekrani = zmija.ekrani.ekrani;
		Time.timeScale = 0f;
		Klik(hud, "YesDugme");
		GameObject.Find("Komunikacija").SendMessage("OdgledaoVideoReklame", "");
		// After the video, both screens are closed and the controls and HUD come back ("0011")
		// with time resumed.
		Assert.Equal((true, "0011", 1f), (Pozvan("PustiVideoReklame", "minigames"), Aktivni(ekrani[0], ekrani[1], zmija.kontroleSve, zmija.ceoHUD), Time.timeScale));
		zmija.UpaliReviveEkran();
		Komunikacija.Chartboost = true;
		Scena.Nazad();
		Assert.Equal((true, "10"), (Pozvan("SkloniChartboost"), Aktivni(ekrani[0], ekrani[1])));
		Komunikacija.Chartboost = false;
		Scena.Nazad();
		// Back without the flag goes from revive to the end screen.
		Assert.Equal("01", Aktivni(ekrani[0], ekrani[1]));
		zmija.UpaliReviveEkran();
		Klik(hud, "NoDugme");
		Assert.Equal("01", Aktivni(ekrani[0], ekrani[1]));
	}

	[Fact]
	public void KrajZmije()
	{
		KontrolaProtokaKrozEkraneZmija zmija = Zmija(UScenu(9));
		PlayerPrefs.SetInt("brojKoina", 100);
		PlayerPrefs.SetInt("highscoreZmija", 60);
		KomunikacijaZmija.brojKoina = 15;
		KomunikacijaZmija.trenutanSkor = 50;
		zmija.UpaliKrajEkran();
		// 100 + 15 gives 115 coins. Score 50 is below 60, so the high score and its label stay at
		// 60.
		Assert.Equal((115, 60, "15 50 60"), (PlayerPrefs.GetInt("brojKoina"), PlayerPrefs.GetInt("highscoreZmija"), zmija.brojOsvojenihCoina.text + " " + zmija.brojOsvojenihPoena.text + " " + zmija.highscorePoena.text));
		// The HUD is hidden behind the end screen, and board 3 gets the high score 60, not the
		// run's 50.
		Assert.Equal(("010", 60), (Aktivni(zmija.ekrani.ekrani[0], zmija.ekrani.ekrani[1], zmija.ceoHUD), GPlaySkripta.objavljeniSkorovi.Single(s => s[0] == 3)[1]));
		KomunikacijaZmija.trenutanSkor = 80;
		zmija.UpaliKrajEkran();
		// Score 80 beats 60, so the pref, the label and the latest board-3 entry all become 80.
		Assert.Equal((80, "80", 80), (PlayerPrefs.GetInt("highscoreZmija"), zmija.highscorePoena.text, GPlaySkripta.objavljeniSkorovi.Last(s => s[0] == 3)[1]));
	}

	[Fact]
	public void DugmeZvuka()
	{
		Camera kamera = Scena.Kamera("Main Camera", "MainCamera");
		MiniGamesSoundButton zvuk = Ekran<MiniGamesSoundButton>("Zvuk", "SoundOnOffDugme");
		GameObject ugasen = zvuk.SoundOFFLabel = Scena.Objekat("SoundOFF");
		zvuk.gameObject.SetActive(true);
		Klik(kamera, "SoundOnOffDugme");
		// The first tap mutes: MuzikaOn is 2, volume 0, and the SoundOFF label shows. The second
		// tap restores 1, full volume and the hidden label.
		Assert.Equal((2, 0f, false, true), (PlayerPrefs.GetInt("MuzikaOn"), AudioListener.volume, SettingsEkran.muzika, ugasen.activeSelf));
		Klik(kamera, "SoundOnOffDugme");
		Assert.Equal((1, 1f, true, false), (PlayerPrefs.GetInt("MuzikaOn"), AudioListener.volume, SettingsEkran.muzika, ugasen.activeSelf));
	}

	[Fact]
	public void Promo()
	{
		Camera hud = Scena.Kamera("HUDCamera", "Untagged");
		Scena.Objekat("SoundController").AddComponent<KontrolaZvuka>();
		KontrolaDijaloga dijalozi = Scena.Objekat("KontrolaDijaloga").AddComponent<KontrolaDijaloga>();
		EmmaFruitEkran promo = Ekran<EmmaFruitEkran>("EmmaFruitDijalog", "EmmaFruitDugme", "xDugme");
		promo.dugmeInstall = promo.transform.Find("EmmaFruitDugme").gameObject.AddComponent<Animator>();
		promo.xDugme = promo.transform.Find("xDugme").gameObject;
		dijalozi.dijaloziSvi = new[] { promo.gameObject };
		promo.gameObject.SetActive(true);
		Klik(hud, "EmmaFruitDugme");
		// Install marks a dialog active, hides the close button and opens the store link.
		Assert.Equal((true, false, "https://play.google.com/store/apps/details?id=com.emmathecat.fruitmania"), (KontrolaDijaloga.aktivanDijalog, promo.xDugme.activeSelf, Host.OpenedUrls[0]));
		// One hundred frames of 0.02 s pass before the close button is tapped.
		Host.Frames(100, 0.02f);
		Klik(hud, "xDugme");
		Assert.Equal((false, false), (promo.gameObject.activeSelf, KontrolaDijaloga.aktivanDijalog));
		// Creates the Komunikacija object that the back-key handling below needs.
		Scena.Komunikacija();
		promo.gameObject.SetActive(true);
		Komunikacija.Chartboost = true;
		Scena.Nazad();
		Assert.Equal((true, true), (Pozvan("SkloniChartboost"), promo.gameObject.activeSelf));
		Komunikacija.Chartboost = false;
		Scena.Nazad();
		Assert.False(promo.gameObject.activeSelf);
		ikoniceEmmaBlast ikonice = Ekran<ikoniceEmmaBlast>("Ikonice");
		ikonice.transform.parent = dijalozi.transform;
		ikonice.ikonice = new[] { Scena.Objekat("Ikona"), Scena.Objekat("Ikona"), Scena.Objekat("Ikona") };
		ikonice.gameObject.SetActive(true);
		Host.Frame(0.02f);
		// With three icons, only one is expected to stay active, and the parent dialog controller
		// object is expected to be switched off.
		Assert.Equal((false, 1), (dijalozi.gameObject.activeSelf, ikonice.ikonice.Count(i => i.activeSelf)));
	}
}
