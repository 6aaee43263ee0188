using UnityEngine;
using Xunit;

public class MiniIgreEkraniTest
{
	public MiniIgreEkraniTest()
	{
		Host.Reset();
		Komunikacija.Chartboost = false;
		Komunikacija.imaNativeAdInterstitial = false;
		Komunikacija.enableNativeInterstitial = false;
		KrajIgrice.BrojSmrti = 1;
		KrajIgriceConnect.BrojSmrti = 1;
		KontrolaEnergija.odigraoMiniIgricu = false;
		KontrolaEnergija.brojacPartijaMiniGames = 0;
		LevelManager.GlobalScore = 0;
		SettingsEkran.muzika = true;
		KontrolaDijaloga.aktivanDijalog = false;
		GameplayDialogsControl.dialogActive = false;
		KontrolaProtokaKrozEkraneZmija.upaliPocetni = true;
	}

	// The persistent Komunikacija (small textures) with "GooglePlay" under it, then scene n loaded.
	static void UScenu(int n)
	{
		GameObject kom = Scena.Objekat("Komunikacija", null, false);
		Komunikacija k = kom.AddComponent<Komunikacija>();
		k.tekturaZaNokti = k.tekturaZaNoktiBezStikera = k.tekturaMaskaZaGlitter = k.tekturaZaSminku = k.tekturaZaSminkuGlitter = new Texture2D(4, 4);
		k.saljiSkor = Scena.Objekat("GooglePlay", kom.transform).AddComponent<GPlaySkripta>();
		kom.SetActive(true);
		Application.LoadLevel(n);
		Host.Frame(0.02f);
	}

	static bool Pozvan(string metod, string arg = null)
	{
		return AndroidJavaObject.Calls.Exists(c => c.Method == metod && (arg == null || (string)c.Args[0] == arg));
	}

	static TextMesh Tekst(string ime, Transform roditelj, string tekst = null)
	{
		TextMesh t = Scena.Objekat(ime, roditelj).AddComponent<TextMesh>();
		t.text = tekst;
		return t;
	}

	// Buttons side by side on the screen, under the given object.
	static void Dugmad(Transform roditelj, params string[] imena)
	{
		for (int i = 0; i < imena.Length; i++)
		{
			Scena.Dugme(imena[i], new Vector3(-6f + 2f * i, 0f, 0f), roditelj);
		}
	}

	static void Klik(Camera kamera, string dugme)
	{
		Scena.Klik(kamera, GameObject.Find(dugme));
	}

	static KrajIgrice KrajEkran(string koini)
	{
		GameObject go = Scena.Objekat("KrajIgrice", null, false);
		KrajIgrice kraj = go.AddComponent<KrajIgrice>();
		kraj.KlikZvuk = go.AddComponent<AudioSource>();
		kraj.KojaIgrica = 6;
		kraj.loader = Scena.Objekat("Loader", null, false);
		kraj.animacija = Scena.Objekat("Animacija", go.transform);
		kraj.brojKoina = Tekst("BrojKoina", go.transform, koini);
		Dugmad(go.transform, "LeaderboardDugme", "RestartDugme", "QuitDugme", "DoubleCoinsDugme");
		kraj.doubleCoins = go.transform.Find("DoubleCoinsDugme").gameObject;
		go.SetActive(true);
		return kraj;
	}

	[Fact]
	public void KrajIgriceSaDuplimKoinimaIsplatiJosJednomIBrojiDoDupla()
	{
		UScenu(10);
		Scena.Kamera("Main Camera", "MainCamera");
		PlayerPrefs.SetString("DoubleCoins", "sss");
		PlayerPrefs.SetInt("brojKoina", 100);
		KrajIgrice kraj = KrajEkran("20");
		Host.Frames(150, 0.02f);
		Assert.Equal(120, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal("40", kraj.brojKoina.text);
		Assert.False(kraj.doubleCoins.activeSelf);
		Assert.True(KontrolaEnergija.odigraoMiniIgricu);
		Assert.Equal(1, KontrolaEnergija.brojacPartijaMiniGames);
		Assert.True(Pozvan("Reklame"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void KrajIgriceDugmadINazadAReklamaSvakiDrugiPut()
	{
		UScenu(10);
		int ucitana = 0;
		Host.OnSceneLoad = n => { ucitana = n; KrajEkran("5"); };
		Camera kamera = Scena.Kamera("Main Camera", "MainCamera");
		KrajIgrice kraj = KrajEkran("5");
		Host.Frame(0.02f);
		Assert.True(kraj.doubleCoins.activeSelf);
		Assert.False(kraj.animacija.activeSelf);
		Klik(kamera, "DoubleCoinsDugme");
		Assert.True(Pozvan("BuyDoubleCoins"));
		Assert.False(PlayerPrefs.HasKey("DoubleCoins"));
		Klik(kamera, "LeaderboardDugme");
		Assert.Equal(new[] { 6 }, GPlaySkripta.prikazaneTabele);
		Komunikacija.Chartboost = true;
		Klik(kamera, "QuitDugme");
		Scena.Nazad();
		Assert.False(kraj.loader.activeSelf);
		Assert.True(Pozvan("SkloniChartboost"));
		Komunikacija.Chartboost = false;
		Scena.Nazad();
		Assert.True(kraj.loader.activeSelf);
		kraj.loader.SetActive(false);
		Klik(kamera, "QuitDugme");
		Assert.True(kraj.loader.activeSelf);
		Klik(kamera, "RestartDugme");
		Assert.Equal(10, ucitana);
		Assert.True(kraj == null);
		Host.Frames(60, 0.02f);
		Assert.False(Pozvan("Reklame"));
		Assert.Equal(2, KontrolaEnergija.brojacPartijaMiniGames);
	}

	static KrajIgriceConnect ConnectEkran(Camera kamera)
	{
		GameObject go = Scena.Objekat("KrajIgriceConnect", null, false);
		KrajIgriceConnect kraj = go.AddComponent<KrajIgriceConnect>();
		kraj.KlikZvuk = go.AddComponent<AudioSource>();
		kraj.smashCamera = kamera;
		kraj.brojKoina = Tekst("BrojKoina", go.transform);
		kraj.score = Tekst("Score", go.transform);
		kraj.highScore = Tekst("HighScore", go.transform);
		Dugmad(go.transform, "RestartDugme");
		go.SetActive(true);
		return kraj;
	}

	[Fact]
	public void KrajConnectaDodajeKoineCuvaNajboljiIObjavljujeSkor()
	{
		UScenu(13);
		Scena.Objekat("LevelManager").AddComponent<LevelManager>().CoinsWon = 15;
		LevelManager.GlobalScore = 300;
		PlayerPrefs.SetInt("brojKoina", 100);
		PlayerPrefs.SetInt("ConnectHighScore", 250);
		KrajIgriceConnect kraj = ConnectEkran(Scena.Kamera("SmashCamera", "Untagged"));
		Assert.Equal(115, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal("15", kraj.brojKoina.text);
		Assert.Equal("300", kraj.score.text);
		Assert.Equal("300", kraj.highScore.text);
		Assert.Equal(300, PlayerPrefs.GetInt("ConnectHighScore"));
		Assert.Equal(new[] { 8, 300 }, GPlaySkripta.objavljeniSkorovi[0]);
		kraj.gameObject.SetActive(false);
		Assert.Equal(0, LevelManager.GlobalScore);
	}

	[Fact]
	public void KrajConnectaSlabijimSkoromZadrzavaNajboljiARestartPonovoUcitava()
	{
		UScenu(13);
		int ucitana = 0;
		Host.OnSceneLoad = n => ucitana = n;
		Scena.Objekat("LevelManager").AddComponent<LevelManager>();
		LevelManager.GlobalScore = 100;
		PlayerPrefs.SetInt("ConnectHighScore", 250);
		Camera kamera = Scena.Kamera("SmashCamera", "Untagged");
		KrajIgriceConnect kraj = ConnectEkran(kamera);
		Assert.Equal("100", kraj.score.text);
		Assert.Equal("250", kraj.highScore.text);
		Assert.Equal(250, PlayerPrefs.GetInt("ConnectHighScore"));
		Klik(kamera, "RestartDugme");
		Assert.Equal(13, ucitana);
		Assert.Equal(0, LevelManager.GlobalScore);
	}

	static SmashKrajEkranDoubleCoins SmashEkran(string koini)
	{
		GameObject go = Scena.Objekat("SmashKraj", null, false);
		SmashKrajEkranDoubleCoins kraj = go.AddComponent<SmashKrajEkranDoubleCoins>();
		kraj.doubleCoins = Scena.Objekat("DoubleCoinsDugme", go.transform, false);
		kraj.animacija = Scena.Objekat("Animacija", go.transform, false);
		kraj.brojKoina = Tekst("BrojKoina", go.transform, koini);
		go.SetActive(true);
		Host.Frames(100, 0.02f);
		return kraj;
	}

	[Fact]
	public void SmashKrajDupliraKoineSamoKadaSuDupliKupljeni()
	{
		PlayerPrefs.SetInt("brojKoina", 100);
		SmashKrajEkranDoubleCoins bez = SmashEkran("5");
		Assert.True(bez.doubleCoins.activeSelf);
		Assert.False(bez.animacija.activeSelf);
		Assert.Equal(100, PlayerPrefs.GetInt("brojKoina"));
		PlayerPrefs.SetString("DoubleCoins", "sss");
		SmashKrajEkranDoubleCoins sa = SmashEkran("5");
		Assert.False(sa.doubleCoins.activeSelf);
		Assert.True(sa.animacija.activeSelf);
		Assert.Equal(105, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal("10", sa.brojKoina.text);
	}

	[Fact]
	public void PauzaNastavljaRestartujeIzlaziIPokazujeUputstvo()
	{
		Application.LoadLevel(6);
		Host.Frame(0.02f);
		int ucitana = 0;
		Host.OnSceneLoad = n => ucitana = n;
		Camera kamera = Scena.Kamera("Main Camera", "MainCamera");
		GameObject go = Scena.Objekat("Pauza", null, false);
		PauseScript pauza = go.AddComponent<PauseScript>();
		pauza.KlikZvuk = go.AddComponent<AudioSource>();
		pauza.HUD = Scena.Objekat("HUD", null, false);
		pauza.sveMaster = Scena.Objekat("SveMaster", go.transform);
		pauza.sveMasterTut = Scena.Objekat("SveMasterTut", go.transform, false);
		pauza.loader = Scena.Objekat("Loader", null, false);
		Dugmad(go.transform, "ResumeDugme", "HowToDugme", "ExitDugme", "RestartDugme");
		Time.timeScale = 0f;
		go.SetActive(true);
		Klik(kamera, "ResumeDugme");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(pauza.HUD.activeSelf);
		Assert.False(go.activeSelf);
		Time.timeScale = 0f;
		go.SetActive(true);
		Scena.Nazad();
		Assert.Equal(1f, Time.timeScale);
		Assert.False(go.activeSelf);
		Time.timeScale = 0f;
		go.SetActive(true);
		Klik(kamera, "HowToDugme");
		Assert.True(pauza.sveMasterTut.activeSelf);
		Assert.False(pauza.sveMaster.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Klik(kamera, "ExitDugme");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(pauza.loader.activeSelf);
		Time.timeScale = 0f;
		Klik(kamera, "RestartDugme");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(6, ucitana);
		Assert.True(pauza == null);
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

	[Fact]
	public void PauzaKokosakaNastavljaKrozMainControllerIzlaziIRestartuje()
	{
		Application.LoadLevel(14);
		Host.Frame(0.02f);
		int ucitana = 0;
		Host.OnSceneLoad = n => ucitana = n;
		Camera hud = Scena.Kamera("HUDCamera", "Untagged");
		MainController main = Scena.Objekat("MainController").AddComponent<MainController>();
		main.dialogsControl = Scena.Objekat("Dijalozi").AddComponent<GameplayDialogsControl>();
		GameObject go = Scena.Objekat("PauseDialog", null, false);
		PauseDialog pauza = go.AddComponent<PauseDialog>();
		pauza.HudCamera = hud;
		pauza.mainControll = main;
		pauza.soundCtrl = go.AddComponent<SoundControlChicken>();
		pauza.soundCtrl.sounds = Zvuci(go, 1);
		pauza.loaderZaGameplay = Scena.Objekat("Loader", null, false);
		Dugmad(go.transform, "CloseButton", "ExitDugme", "RestartDugme");
		main.dialogsControl.dialogs = new[] { go };
		Time.timeScale = 0f;
		main.dialogsControl.EnableDialog(0);
		Assert.True(GameplayDialogsControl.dialogActive);
		Klik(hud, "CloseButton");
		Assert.False(go.activeSelf);
		Assert.False(GameplayDialogsControl.dialogActive);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(pauza.soundCtrl.sounds[0].isPlaying);
		Time.timeScale = 0f;
		main.dialogsControl.EnableDialog(0);
		Scena.Nazad();
		Assert.False(go.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		main.dialogsControl.EnableDialog(0);
		Klik(hud, "ExitDugme");
		Assert.True(pauza.loaderZaGameplay.activeSelf);
		Klik(hud, "RestartDugme");
		Assert.Equal(14, ucitana);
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
		Application.LoadLevel(9);
		Host.Frame(0.02f);
		int ucitana = 0;
		Host.OnSceneLoad = n => ucitana = n;
		Camera hud = Scena.Kamera("HUDCamera", "Untagged");
		KontrolaZvuka zvuci = ZvuciZmije();
		KontrolaDijalogaZmija dijalozi = Scena.Objekat("Dijalozi").AddComponent<KontrolaDijalogaZmija>();
		GameObject go = Scena.Objekat("PauzaEkran", dijalozi.transform, false);
		PauzaEkran pauza = go.AddComponent<PauzaEkran>();
		pauza.HudCamera = hud;
		pauza.kontrolaExpert = Scena.Objekat("Matrica").AddComponent<KontrolaMatriceExpert>();
		pauza.ceoHUD = Scena.Objekat("CeoHUD");
		pauza.loopMuzika = Scena.Objekat("LoopMuzika");
		pauza.loader = Scena.Objekat("Loader", null, false);
		Dugmad(go.transform, "Resume2Dugme", "QuitDugme", "RestartDugme");
		dijalozi.dijalozi = new[] { go };
		dijalozi.PrikaziDijalog(0);
		Assert.Equal(0f, Time.timeScale);
		Assert.False(pauza.ceoHUD.activeSelf);
		Assert.False(pauza.loopMuzika.activeSelf);
		Klik(hud, "Resume2Dugme");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(go.activeSelf);
		Assert.True(pauza.ceoHUD.activeSelf);
		Assert.True(pauza.loopMuzika.activeSelf);
		Assert.True(zvuci.zvuci[1].isPlaying);
		dijalozi.PrikaziDijalog(0);
		Scena.Nazad();
		Assert.Equal(1f, Time.timeScale);
		Assert.True(pauza.ceoHUD.activeSelf);
		dijalozi.PrikaziDijalog(0);
		Klik(hud, "QuitDugme");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(pauza.loader.activeSelf);
		Klik(hud, "RestartDugme");
		Assert.False(KontrolaProtokaKrozEkraneZmija.upaliPocetni);
		Assert.Equal(9, ucitana);
	}

	static ReviveDialog ReviveKokoske(Camera hud)
	{
		MainController main = Scena.Objekat("MainController").AddComponent<MainController>();
		main.gameOverScreen = Scena.Objekat("GameOver", null, false);
		main.activeObjects = Scena.Objekat("ActiveObjects").AddComponent<ActiveObjectsHolder>();
		main.activeObjects.fallControll = main.gameObject.AddComponent<FallingControll>();
		main.activeObjects.sizeOneObjectsColor1 = Scena.Objekat("Bazen").transform;
		Scena.Objekat("Color1Drop", main.activeObjects.transform);
		GameObject go = Scena.Objekat("3ReviveDialogChickenLevel", null, false);
		ReviveDialog revive = go.AddComponent<ReviveDialog>();
		revive.HudCamera = hud;
		revive.mainControll = main;
		revive.soundCtrl = go.AddComponent<SoundControlChicken>();
		Dugmad(go.transform, "YesDugme", "NoDugme");
		return revive;
	}

	[Fact]
	public void ReviveKokosakaPosleVideaNastavljaRundu()
	{
		UScenu(14);
		Camera hud = Scena.Kamera("HUDCamera", "Untagged");
		ReviveDialog revive = ReviveKokoske(hud);
		Time.timeScale = 0f;
		revive.gameObject.SetActive(true);
		Klik(hud, "YesDugme");
		Assert.True(Pozvan("PustiVideoReklame", "minigames"));
		Assert.True(revive.gameObject.activeSelf);
		GameObject.Find("Komunikacija").SendMessage("OdgledaoVideoReklame", "");
		Assert.False(revive.gameObject.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0, revive.mainControll.activeObjects.transform.childCount);
		Assert.False(revive.mainControll.gameOverScreen.activeSelf);
	}

	[Fact]
	public void ReviveKokosakaNeINazadZavrsavajuRunduOsimDokJeReklama()
	{
		UScenu(14);
		Camera hud = Scena.Kamera("HUDCamera", "Untagged");
		ReviveDialog revive = ReviveKokoske(hud);
		GameObject kraj = revive.mainControll.gameOverScreen;
		revive.gameObject.SetActive(true);
		Klik(hud, "NoDugme");
		Assert.True(kraj.activeSelf);
		Assert.False(revive.gameObject.activeSelf);
		kraj.SetActive(false);
		revive.gameObject.SetActive(true);
		Komunikacija.Chartboost = true;
		Scena.Nazad();
		Assert.True(Pozvan("SkloniChartboost"));
		Assert.False(kraj.activeSelf);
		Komunikacija.Chartboost = false;
		Scena.Nazad();
		Assert.True(kraj.activeSelf);
		Assert.False(revive.gameObject.activeSelf);
	}

	static KontrolaProtokaKrozEkraneZmija Zmija(Camera hud)
	{
		GameObject go = Scena.Objekat("KontrolaProtokaKrozEkraneZmija", null, false);
		KontrolaProtokaKrozEkraneZmija zmija = go.AddComponent<KontrolaProtokaKrozEkraneZmija>();
		zmija.teme = new[] { Scena.Objekat("Tema", null, false) };
		zmija.kontroleSve = Scena.Objekat("KontroleSve", null, false);
		zmija.Muzika = Scena.Objekat("Muzika", null, false);
		zmija.ceoHUD = Scena.Objekat("CeoHUD");
		zmija.kontrolaExpert = go.AddComponent<KontrolaMatriceExpert>();
		zmija.brojOsvojenihCoina = Tekst("Coini", go.transform);
		zmija.brojOsvojenihPoena = Tekst("Poeni", go.transform);
		zmija.highscorePoena = Tekst("Highscore", go.transform);
		GameObject revive = Scena.Objekat("ReviveEkran", null, false);
		ReviveEkran ekran = revive.AddComponent<ReviveEkran>();
		ekran.HudCamera = hud;
		ekran.ceoHUD = zmija.ceoHUD;
		Dugmad(revive.transform, "YesDugme", "NoDugme");
		zmija.ekrani = go.AddComponent<KontrolaEkranaZmija>();
		zmija.ekrani.ekrani = new[] { revive, Scena.Objekat("KrajEkran", null, false) };
		ZvuciZmije();
		go.SetActive(true);
		Host.Frame(0.02f);
		return zmija;
	}

	[Fact]
	public void ReviveZmijePosleVideaVracaZmijuUIgru()
	{
		UScenu(9);
		Camera hud = Scena.Kamera("HUDCamera", "Untagged");
		KontrolaProtokaKrozEkraneZmija zmija = Zmija(hud);
		GameObject revive = zmija.ekrani.ekrani[0];
		zmija.UpaliReviveEkran();
		Time.timeScale = 0f;
		Assert.True(revive.activeSelf);
		Assert.False(zmija.kontroleSve.activeSelf);
		Assert.False(zmija.ceoHUD.activeSelf);
		Klik(hud, "YesDugme");
		Assert.True(Pozvan("PustiVideoReklame", "minigames"));
		GameObject.Find("Komunikacija").SendMessage("OdgledaoVideoReklame", "");
		Assert.False(revive.activeSelf);
		Assert.True(zmija.kontroleSve.activeSelf);
		Assert.True(zmija.ceoHUD.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(GameObject.Find("ZvuciSveZmija").GetComponent<KontrolaZvuka>().zvuci[3].isPlaying);
	}

	[Fact]
	public void ReviveZmijeNazadZatvaraReklamuAInaceVodiNaKrajKaoNe()
	{
		UScenu(9);
		Camera hud = Scena.Kamera("HUDCamera", "Untagged");
		KontrolaProtokaKrozEkraneZmija zmija = Zmija(hud);
		GameObject revive = zmija.ekrani.ekrani[0], kraj = zmija.ekrani.ekrani[1];
		zmija.UpaliReviveEkran();
		Komunikacija.Chartboost = true;
		Scena.Nazad();
		Assert.True(Pozvan("SkloniChartboost"));
		Assert.False(kraj.activeSelf);
		Komunikacija.Chartboost = false;
		Scena.Nazad();
		Assert.True(kraj.activeSelf);
		Assert.False(revive.activeSelf);
		zmija.UpaliReviveEkran();
		Klik(hud, "NoDugme");
		Assert.True(kraj.activeSelf);
		Assert.False(revive.activeSelf);
	}

	[Fact]
	public void KrajZmijeDodajeKoineCuvaNajboljiIObjavljujeGa()
	{
		UScenu(9);
		KontrolaProtokaKrozEkraneZmija zmija = Zmija(Scena.Kamera("HUDCamera", "Untagged"));
		PlayerPrefs.SetInt("brojKoina", 100);
		PlayerPrefs.SetInt("highscoreZmija", 40);
		KomunikacijaZmija.trenutanSkor = 50;
		KomunikacijaZmija.brojKoina = 15;
		zmija.UpaliKrajEkran();
		Assert.Equal(115, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(50, PlayerPrefs.GetInt("highscoreZmija"));
		Assert.Equal("15", zmija.brojOsvojenihCoina.text);
		Assert.Equal("50", zmija.highscorePoena.text);
		Assert.True(zmija.ekrani.ekrani[1].activeSelf);
		Assert.False(zmija.ceoHUD.activeSelf);
		Assert.Equal(new[] { 3, 50 }, GPlaySkripta.objavljeniSkorovi[0]);
		KomunikacijaZmija.trenutanSkor = 30;
		zmija.UpaliKrajEkran();
		Assert.Equal("30", zmija.brojOsvojenihPoena.text);
		Assert.Equal(50, PlayerPrefs.GetInt("highscoreZmija"));
		Assert.Equal(new[] { 3, 50 }, GPlaySkripta.objavljeniSkorovi[1]);
	}

	[Fact]
	public void DugmeZvukaGasiIPaliZvukIPamtiGa()
	{
		Camera kamera = Scena.Kamera("Main Camera", "MainCamera");
		GameObject dugme = Scena.Dugme("SoundOnOffDugme", Vector3.zero);
		dugme.SetActive(false);
		MiniGamesSoundButton zvuk = dugme.AddComponent<MiniGamesSoundButton>();
		zvuk.SoundOFFLabel = Scena.Objekat("SoundOFF", dugme.transform);
		dugme.SetActive(true);
		Assert.False(zvuk.SoundOFFLabel.activeSelf);
		Scena.Klik(kamera, dugme);
		Assert.Equal(2, PlayerPrefs.GetInt("MuzikaOn"));
		Assert.Equal(0f, AudioListener.volume);
		Assert.False(SettingsEkran.muzika);
		Assert.True(zvuk.SoundOFFLabel.activeSelf);
		Scena.Klik(kamera, dugme);
		Assert.Equal(1, PlayerPrefs.GetInt("MuzikaOn"));
		Assert.Equal(1f, AudioListener.volume);
		Assert.True(SettingsEkran.muzika);
		Assert.False(zvuk.SoundOFFLabel.activeSelf);
	}

	static EmmaFruitEkran Promo(Camera hud)
	{
		KontrolaZvuka zvuk = Scena.Objekat("SoundController").AddComponent<KontrolaZvuka>();
		zvuk.zvuci = Zvuci(zvuk.gameObject, 1);
		KontrolaDijaloga dijalozi = Scena.Objekat("KontrolaDijaloga").AddComponent<KontrolaDijaloga>();
		GameObject go = Scena.Objekat("EmmaFruitDijalog", null, false);
		EmmaFruitEkran promo = go.AddComponent<EmmaFruitEkran>();
		Dugmad(go.transform, "EmmaFruitDugme", "xDugme");
		promo.dugmeInstall = go.transform.Find("EmmaFruitDugme").gameObject.AddComponent<Animator>();
		promo.xDugme = go.transform.Find("xDugme").gameObject;
		dijalozi.dijaloziSvi = new[] { go };
		go.SetActive(true);
		return promo;
	}

	[Fact]
	public void PromoOtvaraProdavnicuAXSePojaviPosleDveSekundeIZatvara()
	{
		Camera hud = Scena.Kamera("HUDCamera", "Untagged");
		EmmaFruitEkran promo = Promo(hud);
		Assert.True(KontrolaDijaloga.aktivanDijalog);
		Assert.False(promo.xDugme.activeSelf);
		Klik(hud, "EmmaFruitDugme");
		Assert.Equal(new[] { "https://play.google.com/store/apps/details?id=com.emmathecat.fruitmania" }, Host.OpenedUrls);
		Assert.True(promo.dugmeInstall.GetBool("treperiDugme"));
		Host.Frames(100, 0.02f);
		Assert.True(promo.xDugme.activeSelf);
		Time.timeScale = 0f;
		Klik(hud, "xDugme");
		Assert.False(promo.gameObject.activeSelf);
		Assert.False(KontrolaDijaloga.aktivanDijalog);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void PromoNazadZatvaraReklamuPaDijalogeAIkoniceGaseSvojuPromociju()
	{
		UScenu(2);
		EmmaFruitEkran promo = Promo(Scena.Kamera("HUDCamera", "Untagged"));
		Komunikacija.Chartboost = true;
		Scena.Nazad();
		Assert.True(Pozvan("SkloniChartboost"));
		Assert.True(promo.gameObject.activeSelf);
		Komunikacija.Chartboost = false;
		Scena.Nazad();
		Assert.False(promo.gameObject.activeSelf);
		GameObject promocija = Scena.Objekat("Promocija");
		GameObject go = Scena.Objekat("Ikonice", promocija.transform, false);
		ikoniceEmmaBlast ikonice = go.AddComponent<ikoniceEmmaBlast>();
		ikonice.ikonice = new[] { Scena.Objekat("Ikona0", go.transform), Scena.Objekat("Ikona1", go.transform), Scena.Objekat("Ikona2", go.transform) };
		go.SetActive(true);
		Host.Frame(0.02f);
		Assert.False(promocija.activeSelf);
		Assert.Single(ikonice.ikonice, i => i.activeSelf);
		Assert.Empty(Host.Errors);
	}
}
