using UnityEngine;
using Xunit;

public class MiniIgreEkraniTest
{
	int ucitana;

	public MiniIgreEkraniTest()
	{
		Host.Reset();
		Host.OnSceneLoad = n => ucitana = n;
		Komunikacija.Chartboost = Komunikacija.imaNativeAdInterstitial = Komunikacija.enableNativeInterstitial = false;
		KrajIgrice.BrojSmrti = 1;
		KontrolaEnergija.odigraoMiniIgricu = false;
		KontrolaEnergija.brojacPartijaMiniGames = LevelManager.GlobalScore = 0;
		SettingsEkran.muzika = KontrolaProtokaKrozEkraneZmija.upaliPocetni = true;
		KontrolaDijaloga.aktivanDijalog = GameplayDialogsControl.dialogActive = false;
	}

	// Scene n loaded, with the persistent Komunikacija (small textures) and "GooglePlay" under it; returns the camera.
	static Camera UScenu(int n, string kamera = "HUDCamera", string tag = "Untagged")
	{
		GameObject kom = Scena.Objekat("Komunikacija", null, false);
		Komunikacija k = kom.AddComponent<Komunikacija>();
		k.tekturaZaNokti = k.tekturaZaNoktiBezStikera = k.tekturaMaskaZaGlitter = k.tekturaZaSminku = k.tekturaZaSminkuGlitter = new Texture2D(4, 4);
		k.saljiSkor = Scena.Objekat("GooglePlay", kom.transform).AddComponent<GPlaySkripta>();
		kom.SetActive(true);
		Application.LoadLevel(n);
		Host.Frame(0.02f);
		return Scena.Kamera(kamera, tag);
	}

	static bool Pozvan(string metod, string arg = null)
	{
		return AndroidJavaObject.Calls.Exists(c => c.Method == metod && (arg == null || (string)c.Args[0] == arg));
	}

	// An inactive screen holding T and the named buttons side by side.
	static T Ekran<T>(string ime, params string[] dugmad) where T : MonoBehaviour
	{
		GameObject go = Scena.Objekat(ime, null, false);
		for (int i = 0; i < dugmad.Length; i++)
		{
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

	static AudioSource[] Zvuci(GameObject go, int broj)
	{
		AudioSource[] zvuci = new AudioSource[broj];
		for (int i = 0; i < broj; i++)
		{
			zvuci[i] = go.AddComponent<AudioSource>();
		}
		return zvuci;
	}

	static KrajIgrice KrajEkran()
	{
		KrajIgrice kraj = Ekran<KrajIgrice>("KrajIgrice", "LeaderboardDugme", "RestartDugme", "QuitDugme", "DoubleCoinsDugme");
		kraj.KlikZvuk = kraj.gameObject.AddComponent<AudioSource>();
		kraj.KojaIgrica = 6;
		kraj.loader = Ugasen("Loader");
		kraj.animacija = Scena.Objekat("Animacija");
		kraj.doubleCoins = kraj.transform.Find("DoubleCoinsDugme").gameObject;
		kraj.brojKoina = Tekst("20");
		kraj.gameObject.SetActive(true);
		return kraj;
	}

	[Fact]
	public void KrajIgriceSaDuplimKoinimaIsplatiJosJednomIBrojiDoDupla()
	{
		UScenu(10, "Main Camera", "MainCamera");
		PlayerPrefs.SetString("DoubleCoins", "sss");
		PlayerPrefs.SetInt("brojKoina", 100);
		KrajIgrice kraj = KrajEkran();
		Host.Frames(150, 0.02f);
		Assert.Equal((120, "40", false), (PlayerPrefs.GetInt("brojKoina"), kraj.brojKoina.text, kraj.doubleCoins.activeSelf));
		Assert.Equal((true, 1, true), (KontrolaEnergija.odigraoMiniIgricu, KontrolaEnergija.brojacPartijaMiniGames, Pozvan("Reklame")));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void KrajIgriceDugmadINazadAReklamaSvakiDrugiPut()
	{
		Camera kamera = UScenu(10, "Main Camera", "MainCamera");
		Host.OnSceneLoad = n => { ucitana = n; KrajEkran(); };
		KrajIgrice kraj = KrajEkran();
		Klik(kamera, "DoubleCoinsDugme");
		Assert.Equal((true, false, true, false), (kraj.doubleCoins.activeSelf, kraj.animacija.activeSelf, Pozvan("BuyDoubleCoins"), PlayerPrefs.HasKey("DoubleCoins")));
		Klik(kamera, "LeaderboardDugme");
		Assert.Equal(new[] { 6 }, GPlaySkripta.prikazaneTabele);
		Komunikacija.Chartboost = true;
		Klik(kamera, "QuitDugme");
		Scena.Nazad();
		Assert.Equal((false, true), (kraj.loader.activeSelf, Pozvan("SkloniChartboost")));
		Komunikacija.Chartboost = false;
		Scena.Nazad();
		Assert.True(kraj.loader.activeSelf);
		kraj.loader.SetActive(false);
		Klik(kamera, "QuitDugme");
		Assert.True(kraj.loader.activeSelf);
		Klik(kamera, "RestartDugme");
		Host.Frames(60, 0.02f);
		Assert.Equal((10, false, 2), (ucitana, Pozvan("Reklame"), KontrolaEnergija.brojacPartijaMiniGames));
	}

	[Fact]
	public void KrajConnectaDodajeKoineCuvaNajboljiIObjavljujeSkor()
	{
		UScenu(13);
		Scena.Objekat("LevelManager").AddComponent<LevelManager>().CoinsWon = 15;
		LevelManager.GlobalScore = 300;
		PlayerPrefs.SetInt("brojKoina", 100);
		PlayerPrefs.SetInt("ConnectHighScore", 250);
		KrajIgriceConnect kraj = Ekran<KrajIgriceConnect>("KrajIgriceConnect");
		kraj.brojKoina = Tekst();
		kraj.score = Tekst();
		kraj.highScore = Tekst();
		kraj.gameObject.SetActive(true);
		Assert.Equal((115, "15", "300", "300"), (PlayerPrefs.GetInt("brojKoina"), kraj.brojKoina.text, kraj.score.text, kraj.highScore.text));
		Assert.Equal(new[] { 8, 300 }, GPlaySkripta.objavljeniSkorovi[0]);
		kraj.gameObject.SetActive(false);
		Assert.Equal(0, LevelManager.GlobalScore);
		LevelManager.GlobalScore = 100;
		kraj.gameObject.SetActive(true);
		Assert.Equal(("100", "300", 300), (kraj.score.text, kraj.highScore.text, PlayerPrefs.GetInt("ConnectHighScore")));
	}

	static SmashKrajEkranDoubleCoins SmashEkran()
	{
		SmashKrajEkranDoubleCoins kraj = Ekran<SmashKrajEkranDoubleCoins>("SmashKraj");
		kraj.doubleCoins = Ugasen("DoubleCoinsDugme");
		kraj.animacija = Ugasen("Animacija");
		kraj.brojKoina = Tekst("5");
		kraj.gameObject.SetActive(true);
		Host.Frames(100, 0.02f);
		return kraj;
	}

	[Fact]
	public void SmashKrajDupliraKoineSamoKadaSuDupliKupljeni()
	{
		PlayerPrefs.SetInt("brojKoina", 100);
		SmashKrajEkranDoubleCoins bez = SmashEkran();
		Assert.Equal((true, false, 100), (bez.doubleCoins.activeSelf, bez.animacija.activeSelf, PlayerPrefs.GetInt("brojKoina")));
		PlayerPrefs.SetString("DoubleCoins", "sss");
		SmashKrajEkranDoubleCoins sa = SmashEkran();
		Assert.Equal((false, true, 105, "10"), (sa.doubleCoins.activeSelf, sa.animacija.activeSelf, PlayerPrefs.GetInt("brojKoina"), sa.brojKoina.text));
	}

	[Fact]
	public void PauzaNastavljaPokazujeUputstvoIzlaziIRestartuje()
	{
		Camera kamera = UScenu(6, "Main Camera", "MainCamera");
		PauseScript pauza = Ekran<PauseScript>("Pauza", "ResumeDugme", "HowToDugme", "ExitDugme", "RestartDugme");
		pauza.KlikZvuk = pauza.gameObject.AddComponent<AudioSource>();
		pauza.HUD = Ugasen("HUD");
		pauza.sveMaster = Scena.Objekat("SveMaster");
		pauza.sveMasterTut = Ugasen("SveMasterTut");
		pauza.loader = Ugasen("Loader");
		Time.timeScale = 0f;
		pauza.gameObject.SetActive(true);
		Klik(kamera, "ResumeDugme");
		Assert.Equal((1f, true, false), (Time.timeScale, pauza.HUD.activeSelf, pauza.gameObject.activeSelf));
		Time.timeScale = 0f;
		pauza.gameObject.SetActive(true);
		Klik(kamera, "HowToDugme");
		Assert.Equal((true, false, 0f), (pauza.sveMasterTut.activeSelf, pauza.sveMaster.activeSelf, Time.timeScale));
		Klik(kamera, "ExitDugme");
		Assert.Equal((1f, true), (Time.timeScale, pauza.loader.activeSelf));
		Time.timeScale = 0f;
		Klik(kamera, "RestartDugme");
		Assert.Equal((1f, 6), (Time.timeScale, ucitana));
	}

	[Fact]
	public void PauzaKokosakaNastavljaKrozMainControllerIIzlazi()
	{
		Camera hud = UScenu(14);
		MainController main = Scena.Objekat("MainController").AddComponent<MainController>();
		main.dialogsControl = main.gameObject.AddComponent<GameplayDialogsControl>();
		PauseDialog pauza = Ekran<PauseDialog>("PauseDialog", "CloseButton", "ExitDugme");
		pauza.HudCamera = hud;
		pauza.mainControll = main;
		pauza.soundCtrl = main.gameObject.AddComponent<SoundControlChicken>();
		pauza.soundCtrl.sounds = Zvuci(main.gameObject, 1);
		pauza.loaderZaGameplay = Ugasen("Loader");
		main.dialogsControl.dialogs = new[] { pauza.gameObject };
		Time.timeScale = 0f;
		main.dialogsControl.EnableDialog(0);
		Assert.True(GameplayDialogsControl.dialogActive);
		Klik(hud, "CloseButton");
		Assert.Equal((false, false, 1f, true), (pauza.gameObject.activeSelf, GameplayDialogsControl.dialogActive, Time.timeScale, pauza.soundCtrl.sounds[0].isPlaying));
		main.dialogsControl.EnableDialog(0);
		Klik(hud, "ExitDugme");
		Assert.True(pauza.loaderZaGameplay.activeSelf);
	}

	static KontrolaZvuka ZvuciZmije()
	{
		KontrolaZvuka zvuci = Scena.Objekat("ZvuciSveZmija").AddComponent<KontrolaZvuka>();
		zvuci.zvuci = Zvuci(zvuci.gameObject, 4);
		return zvuci;
	}

	[Fact]
	public void PauzaZmijeSkrivaHUDIMuzikuINastavljaKrozMatricu()
	{
		Camera hud = UScenu(9);
		KontrolaZvuka zvuci = ZvuciZmije();
		KontrolaDijalogaZmija dijalozi = Scena.Objekat("Dijalozi").AddComponent<KontrolaDijalogaZmija>();
		PauzaEkran pauza = Ekran<PauzaEkran>("PauzaEkran", "Resume2Dugme", "RestartDugme");
		pauza.transform.parent = dijalozi.transform;
		pauza.HudCamera = hud;
		pauza.kontrolaExpert = dijalozi.gameObject.AddComponent<KontrolaMatriceExpert>();
		pauza.ceoHUD = Scena.Objekat("CeoHUD");
		pauza.loopMuzika = Scena.Objekat("LoopMuzika");
		dijalozi.dijalozi = new[] { pauza.gameObject };
		dijalozi.PrikaziDijalog(0);
		Assert.Equal((0f, false, false), (Time.timeScale, pauza.ceoHUD.activeSelf, pauza.loopMuzika.activeSelf));
		Klik(hud, "Resume2Dugme");
		Assert.Equal((1f, false, true, true), (Time.timeScale, pauza.gameObject.activeSelf, pauza.ceoHUD.activeSelf, pauza.loopMuzika.activeSelf));
		Assert.True(zvuci.zvuci[1].isPlaying);
		dijalozi.PrikaziDijalog(0);
		Klik(hud, "RestartDugme");
		Assert.Equal((false, 9), (KontrolaProtokaKrozEkraneZmija.upaliPocetni, ucitana));
	}

	[Fact]
	public void ReviveKokosakaPosleVideaNastavljaRunduANeIliNazadJeZavrsavaju()
	{
		Camera hud = UScenu(14);
		MainController main = Scena.Objekat("MainController").AddComponent<MainController>();
		main.gameOverScreen = Ugasen("GameOver");
		main.activeObjects = Scena.Objekat("ActiveObjects").AddComponent<ActiveObjectsHolder>();
		main.activeObjects.fallControll = main.gameObject.AddComponent<FallingControll>();
		main.activeObjects.sizeOneObjectsColor1 = Scena.Objekat("Bazen").transform;
		Scena.Objekat("Color1Drop", main.activeObjects.transform);
		ReviveDialog revive = Ekran<ReviveDialog>("3ReviveDialogChickenLevel", "YesDugme", "NoDugme");
		revive.HudCamera = hud;
		revive.mainControll = main;
		revive.soundCtrl = main.gameObject.AddComponent<SoundControlChicken>();
		Time.timeScale = 0f;
		revive.gameObject.SetActive(true);
		Klik(hud, "YesDugme");
		Assert.Equal((true, true), (Pozvan("PustiVideoReklame", "minigames"), revive.gameObject.activeSelf));
		GameObject.Find("Komunikacija").SendMessage("OdgledaoVideoReklame", "");
		Assert.Equal((false, 1f, 0, false), (revive.gameObject.activeSelf, Time.timeScale, main.activeObjects.transform.childCount, main.gameOverScreen.activeSelf));
		revive.gameObject.SetActive(true);
		Klik(hud, "NoDugme");
		Assert.Equal((true, false), (main.gameOverScreen.activeSelf, revive.gameObject.activeSelf));
		main.gameOverScreen.SetActive(false);
		revive.gameObject.SetActive(true);
		Scena.Nazad();
		Assert.Equal((true, false), (main.gameOverScreen.activeSelf, revive.gameObject.activeSelf));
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
		zmija.ekrani.ekrani = new[] { revive.gameObject, Ugasen("KrajEkran") };
		ZvuciZmije();
		zmija.gameObject.SetActive(true);
		Host.Frame(0.02f);
		return zmija;
	}

	[Fact]
	public void ReviveZmijePosleVideaVracaZmijuUIgru()
	{
		Camera hud = UScenu(9);
		KontrolaProtokaKrozEkraneZmija zmija = Zmija(hud);
		GameObject revive = zmija.ekrani.ekrani[0];
		zmija.UpaliReviveEkran();
		Time.timeScale = 0f;
		Assert.Equal((true, false, false), (revive.activeSelf, zmija.kontroleSve.activeSelf, zmija.ceoHUD.activeSelf));
		Klik(hud, "YesDugme");
		Assert.True(Pozvan("PustiVideoReklame", "minigames"));
		GameObject.Find("Komunikacija").SendMessage("OdgledaoVideoReklame", "");
		Assert.Equal((false, true, true, 1f), (revive.activeSelf, zmija.kontroleSve.activeSelf, zmija.ceoHUD.activeSelf, Time.timeScale));
		Assert.True(GameObject.Find("ZvuciSveZmija").GetComponent<KontrolaZvuka>().zvuci[3].isPlaying);
	}

	[Fact]
	public void ReviveZmijeNazadZatvaraReklamuAInaceVodiNaKrajKaoNe()
	{
		Camera hud = UScenu(9);
		KontrolaProtokaKrozEkraneZmija zmija = Zmija(hud);
		GameObject revive = zmija.ekrani.ekrani[0], kraj = zmija.ekrani.ekrani[1];
		zmija.UpaliReviveEkran();
		Komunikacija.Chartboost = true;
		Scena.Nazad();
		Assert.Equal((true, false), (Pozvan("SkloniChartboost"), kraj.activeSelf));
		Komunikacija.Chartboost = false;
		Scena.Nazad();
		Assert.Equal((true, false), (kraj.activeSelf, revive.activeSelf));
		zmija.UpaliReviveEkran();
		Klik(hud, "NoDugme");
		Assert.Equal((true, false), (kraj.activeSelf, revive.activeSelf));
	}

	[Fact]
	public void KrajZmijeDodajeKoineCuvaNajboljiIObjavljujeGa()
	{
		KontrolaProtokaKrozEkraneZmija zmija = Zmija(UScenu(9));
		PlayerPrefs.SetInt("brojKoina", 100);
		PlayerPrefs.SetInt("highscoreZmija", 40);
		KomunikacijaZmija.trenutanSkor = 50;
		KomunikacijaZmija.brojKoina = 15;
		zmija.UpaliKrajEkran();
		Assert.Equal((115, 50, "15", "50"), (PlayerPrefs.GetInt("brojKoina"), PlayerPrefs.GetInt("highscoreZmija"), zmija.brojOsvojenihCoina.text, zmija.highscorePoena.text));
		Assert.Equal((true, false), (zmija.ekrani.ekrani[1].activeSelf, zmija.ceoHUD.activeSelf));
		KomunikacijaZmija.trenutanSkor = 30;
		zmija.UpaliKrajEkran();
		Assert.Equal(("30", 50), (zmija.brojOsvojenihPoena.text, PlayerPrefs.GetInt("highscoreZmija")));
		Assert.Equal(new[] { new[] { 3, 50 }, new[] { 3, 50 } }, GPlaySkripta.objavljeniSkorovi);
	}

	[Fact]
	public void DugmeZvukaGasiIPaliZvukIPamtiGa()
	{
		Camera kamera = Scena.Kamera("Main Camera", "MainCamera");
		MiniGamesSoundButton zvuk = Ekran<MiniGamesSoundButton>("Zvuk", "SoundOnOffDugme");
		GameObject ugasen = zvuk.SoundOFFLabel = Scena.Objekat("SoundOFF");
		zvuk.gameObject.SetActive(true);
		Assert.False(ugasen.activeSelf);
		Klik(kamera, "SoundOnOffDugme");
		Assert.Equal((2, 0f, false, true), (PlayerPrefs.GetInt("MuzikaOn"), AudioListener.volume, SettingsEkran.muzika, ugasen.activeSelf));
		Klik(kamera, "SoundOnOffDugme");
		Assert.Equal((1, 1f, true, false), (PlayerPrefs.GetInt("MuzikaOn"), AudioListener.volume, SettingsEkran.muzika, ugasen.activeSelf));
	}

	[Fact]
	public void PromoOtvaraProdavnicuAXSePojaviPosleDveSekundeIZatvara()
	{
		Camera hud = Scena.Kamera("HUDCamera", "Untagged");
		KontrolaZvuka zvuk = Scena.Objekat("SoundController").AddComponent<KontrolaZvuka>();
		zvuk.zvuci = Zvuci(zvuk.gameObject, 1);
		KontrolaDijaloga dijalozi = Scena.Objekat("KontrolaDijaloga").AddComponent<KontrolaDijaloga>();
		EmmaFruitEkran promo = Ekran<EmmaFruitEkran>("EmmaFruitDijalog", "EmmaFruitDugme", "xDugme");
		promo.dugmeInstall = promo.transform.Find("EmmaFruitDugme").gameObject.AddComponent<Animator>();
		promo.xDugme = promo.transform.Find("xDugme").gameObject;
		dijalozi.dijaloziSvi = new[] { promo.gameObject };
		promo.gameObject.SetActive(true);
		Assert.Equal((true, false), (KontrolaDijaloga.aktivanDijalog, promo.xDugme.activeSelf));
		Klik(hud, "EmmaFruitDugme");
		Assert.Equal(new[] { "https://play.google.com/store/apps/details?id=com.emmathecat.fruitmania" }, Host.OpenedUrls);
		Host.Frames(100, 0.02f);
		Assert.True(promo.xDugme.activeSelf);
		Time.timeScale = 0f;
		Klik(hud, "xDugme");
		Assert.Equal((false, false, 1f), (promo.gameObject.activeSelf, KontrolaDijaloga.aktivanDijalog, Time.timeScale));
		promo.gameObject.SetActive(true);
		Scena.Nazad();
		Assert.False(promo.gameObject.activeSelf);
	}

	[Fact]
	public void IkoniceGaseSvojuPromocijuIPokazujuJednuIkonu()
	{
		GameObject promocija = Scena.Objekat("Promocija");
		ikoniceEmmaBlast ikonice = Ekran<ikoniceEmmaBlast>("Ikonice");
		ikonice.transform.parent = promocija.transform;
		ikonice.ikonice = new[] { Scena.Objekat("Ikona0"), Scena.Objekat("Ikona1"), Scena.Objekat("Ikona2") };
		ikonice.gameObject.SetActive(true);
		Host.Frame(0.02f);
		Assert.False(promocija.activeSelf);
		Assert.Single(ikonice.ikonice, i => i.activeSelf);
	}
}
