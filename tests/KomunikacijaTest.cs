/*
 * Sends Unity messages to the persistent Komunikacija object and checks what they cause: calls
 * recorded in AndroidJavaObject.Calls, PlayerPrefs keys, coin counts in both PlayerPrefs and
 * CoinsKontroler, shown dialogs and textures written under persistentDataPath. Each test resets
 * the host, usually clears the static flags, and builds only the scene objects the handler
 * reaches. Store and video replies come as separate messages after the request, so rewards are
 * checked only after the reply.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class KomunikacijaTest
{
	/// <summary>
	/// Static flags keep their values from one test to the next unless cleared here.
	/// </summary>
	static void Statike()
	{
		Komunikacija.prikaziDaily = false;
		Komunikacija.upaliVolumeEkran = false;
		Komunikacija.imaNativeAdInterstitial = false;
		Komunikacija.imaVelikuSlikuNativeIntersititial = false;
		LevelKontroler.fullGame = false;
		KontrolaProtokaKrozEkrane.izMiniIgrica = false;
		KontrolaProtokaKrozEkrane.otvoriDressUpNaPocetku = false;
		KontrolaAnimacija.BioUManikir = false;
		KontrolaEnergija.pishkiMuSe = false;
		LevelUpEkran.posleLevelUp = false;
	}

	/// <summary>
	/// The second NapraviKomunikaciju argument is the one the tests vary: the lipstick test passes
	/// 1024 and then writes pixels near x 400 to 500, while the default 4 is used where only pixels
	/// below 4 are touched.
	/// </summary>
	static GameObject Kom(int sminka = 4)
	{
		return Pokretanje.NapraviKomunikaciju(4, sminka);
	}

	/// <summary>
	/// Returns broj inactive objects named ime0 to ime(broj-1) under roditelj; the controllers
	/// index them by number, as with dialog 6 or screen 15.
	/// </summary>
	static GameObject[] Objekti(string ime, int broj, Transform roditelj)
	{
		GameObject[] niz = new GameObject[broj];
		for (int i = 0; i < broj; i++)
		{
			niz[i] = Scena.Objekat(ime + i, roditelj, false);
		}
		return niz;
	}

	/// <summary>Loads room scene n with what Komunikacija reaches there: the screen flow, coins and level controller.</summary>
	static KontrolaProtokaKrozEkrane Soba(int scena)
	{
		Application.LoadLevel(scena);
		Host.Frame(0.02f);
		GameObject koini = Scena.Objekat("CoinsController", null, false);
		koini.AddComponent<CoinsKontroler>().brojKoinaText = koini.AddComponent<TextMesh>();
		koini.SetActive(true);
		GameObject go = Scena.Objekat("KontrolaProtokaKrozEkrane", null, false);
		KontrolaProtokaKrozEkrane k = go.AddComponent<KontrolaProtokaKrozEkrane>();
		k.kojiZvuk = go.AddComponent<KontrolaZvuka>();
		k.fullscreenEkrani = go.AddComponent<KontrolaFullScreenEkrana>();
		k.fullscreenEkrani.ekraniFullScreen = Objekti("Ekran", 19, go.transform);
		k.dijalozi = go.AddComponent<KontrolaDijaloga>();
		k.dijalozi.dijaloziSvi = Objekti("Dijalog", 31, go.transform);
		k.dijalozi.pustiZvuk = k.kojiZvuk;
		k.ekrani3d = go.AddComponent<KontrolaEkrana3D>();
		k.ekrani3d.sobe3D = Objekti("Soba3D", 2, null);
		k.ekrani3d.sve3D = Scena.Objekat("Sve3D");
		k.hudEkrani = go.AddComponent<KontrolaEkranaHUD>();
		k.hudEkrani.sobe2D = Objekti("Soba2D", 2, null);
		k.ZajednickoZaSobe = Scena.Objekat("ZajednickoZaSobe");
		k.mainRoom = Scena.Objekat("MainRoom");
		k.rewardText = Scena.Objekat("RewardText").AddComponent<TextMesh>();
		k.rewardObjekti = Objekti("RewardIkonica", 2, null);
		k.lvlKontroler = Scena.Objekat("LevelController").AddComponent<LevelKontroler>();
		k.lvlKontroler.specialOffer = Scena.Objekat("SpecialOffer");
		// The controller object is switched on only after every reference is assigned, so its
		// components see all fields set.
		go.SetActive(true);
		return k;
	}

	/// <summary>
	/// Formats the last poslednjih calls as Method(arg, ...); with the default 1000 and fewer
	/// calls, Skip gets a negative count and every call is returned.
	/// </summary>
	static string[] Pozivi(int poslednjih = 1000)
	{
		return AndroidJavaObject.Calls.Skip(AndroidJavaObject.Calls.Count - poslednjih).Select(c => c.ToString()).ToArray();
	}

	/// <summary>
	/// A date is kept as three int keys sharing a suffix: no suffix for the daily reward, Manikir
	/// for the manicure one; the overload below reads them back.
	/// </summary>
	static void Dan(string kljuc, DateTime dan)
	{
		PlayerPrefs.SetInt("danZadnjeDodele" + kljuc, dan.Day);
		PlayerPrefs.SetInt("mesecZadnjeDodele" + kljuc, dan.Month);
		PlayerPrefs.SetInt("godinaZadnjeDodele" + kljuc, dan.Year);
	}

	static DateTime Dan(string kljuc)
	{
		return new DateTime(PlayerPrefs.GetInt("godinaZadnjeDodele" + kljuc), PlayerPrefs.GetInt("mesecZadnjeDodele" + kljuc), PlayerPrefs.GetInt("danZadnjeDodele" + kljuc));
	}

	static void Novcici(int broj)
	{
		Assert.Equal(broj, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(broj, CoinsKontroler.brojKoina);
	}

	/// <summary>A returning player's launch (past the age question and the intro) after the last reward on that day.</summary>
	static int Povratak(GameObject kom, DateTime zadnjaNagrada, int zadnjiDan)
	{
		Dan("", zadnjaNagrada);
		PlayerPrefs.SetInt("zadnjiDodeljenDan", zadnjiDan);
		kom.SendMessage("UpaliIgru", "pali");
		return PlayerPrefs.GetInt("zadnjiDodeljenDan");
	}

	[Fact]
	public void DnevnaNagradaBrojiUzastopneDane()
	{
		Host.Reset();
		Statike();
		foreach (string s in new[] { "PrviPut", "PitaoZaGodine", "tutorijal111" })
		{
			PlayerPrefs.SetString(s, "sss");
		}
		GameObject kom = Kom();

		// Last reward yesterday at streak day 2 moves to day 3, shows the daily reward and stores
		// today. Yesterday at day 4, or a gap of two days, gives day 0; a reward already given
		// today keeps day 3 and shows nothing.
		Assert.Equal(3, Povratak(kom, DateTime.Today.AddDays(-1), 2));
		Assert.True(Komunikacija.prikaziDaily);
		Assert.Equal(3, Komunikacija.brojDanaDaily);
		Assert.Equal(DateTime.Today, Dan(""));
		Assert.Equal(0, Povratak(kom, DateTime.Today.AddDays(-1), 4));
		Assert.Equal(0, Povratak(kom, DateTime.Today.AddDays(-2), 3));
		Komunikacija.prikaziDaily = false;
		Assert.Equal(3, Povratak(kom, DateTime.Today, 3));
		Assert.False(Komunikacija.prikaziDaily);
	}

	[Fact]
	public void ManikirNagradaJednomDnevno()
	{
		Host.Reset();
		Komunikacija kom = Kom().GetComponent<Komunikacija>();

		Dan("Manikir", DateTime.Today.AddDays(-3));
		// A date three days back counts as a new day, so the result is true and today is stored.
		// The same day again gives false, and a stored date in the future also gives false and is
		// left unchanged.
		Assert.True(kom.ProveriManikirReward());
		Assert.Equal(DateTime.Today, Dan("Manikir"));
		Assert.False(kom.ProveriManikirReward());
		Dan("Manikir", DateTime.Today.AddDays(1));
		Assert.False(kom.ProveriManikirReward());
		Assert.Equal(DateTime.Today.AddDays(1), Dan("Manikir"));
	}

	[Fact]
	public void KupovinaIdeKrozAndroidANovciStizuTekNaOdgovorProdavnice()
	{
		Host.Reset();
		Statike();
		PlayerPrefs.SetInt("brojKoina", 500);
		GameObject kom = Kom();
		KontrolaProtokaKrozEkrane k = Soba(24);

		// Each product goes to its own Android method, and the coins stay at 500 until KupioInApp
		// arrives.
		foreach (string s in new[] { "PileOfCoins", "BagOfCoins", "ChestOfCoins", "InAppFullGame", "InAppSpecialOffer", "DoubleCoins" })
		{
			kom.SendMessage("InAppKupovina", s);
		}
		Assert.Equal(new[] { "KupiConsumableInApp(PileOfCoins)", "KupiConsumableInApp(BagOfCoins)", "KupiConsumableInApp(ChestOfCoins)",
			"BuyFullGame(InAppFullGame)", "SpecialOffer(InAppSpecialOffer)", "BuyDoubleCoins(DoubleCoins)" }, Pozivi(6));
		Novcici(500);

		// BagOfCoins adds 5000, so 500 becomes 5500 in PlayerPrefs, in CoinsKontroler and in the
		// CoinsController text, with dialog 6 showing +5000.
		kom.SendMessage("KupioInApp", "BagOfCoins");
		Novcici(5500);
		Assert.True(k.dijalozi.dijaloziSvi[6].activeSelf);
		Assert.Equal("+5000", k.rewardText.text);
		Assert.Equal("5500", GameObject.Find("CoinsController").GetComponent<TextMesh>().text);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void OdgovoriProdavnice()
	{
		Host.Reset();
		Statike();
		PlayerPrefs.SetInt("brojKoina", 500);
		GameObject kom = Kom();
		KontrolaProtokaKrozEkrane k = Soba(24);

		// PileOfCoins and ChestOfCoins together add 16000 (500 → 16500); DoubleCoins only stores
		// its key. The special offer and the full game together add 30000, set KupioIgru,
		// BlokirajReklame and fullGame, open dialog 21 and hide the special offer.
		kom.SendMessage("KupioInApp", "PileOfCoins");
		kom.SendMessage("KupioInApp", "ChestOfCoins");
		Novcici(16500);
		kom.SendMessage("KupioInApp", "DoubleCoins");
		Assert.True(PlayerPrefs.HasKey("DoubleCoins"));
		Assert.False(PlayerPrefs.HasKey("KupioIgru"));

		kom.SendMessage("KupioInApp", "InAppSpecialOffer");
		kom.SendMessage("KupioInApp", "InAppFullGame");
		Novcici(46500);
		Assert.True(PlayerPrefs.HasKey("KupioIgru") && PlayerPrefs.HasKey("BlokirajReklame") && LevelKontroler.fullGame);
		Assert.True(k.dijalozi.dijaloziSvi[21].activeSelf);
		Assert.False(k.lvlKontroler.specialOffer.activeSelf);

		// An empty price reply leaves the last non-empty price in both the static field and
		// PlayerPrefs.
		kom.SendMessage("CenaFullGameText", "6,99 €");
		kom.SendMessage("CenaFullGameText", "");
		Assert.Equal(new[] { "6,99 €", "6,99 €" }, new[] { Komunikacija.CenaFullGame, PlayerPrefs.GetString("CenaFullGame") });
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void OdgledanVideoUSobiDajeNagradu()
	{
		Host.Reset();
		Statike();
		PlayerPrefs.SetInt("brojKoina", 500);
		GameObject kom = Kom();
		KontrolaProtokaKrozEkrane k = Soba(24);

		// The kind passed to PustiVideoReklame decides what the later OdgledaoVideoReklame pays:
		// ostalo in the room gives dobitakVideo coins and dialog 6, Spavanje refills energy, and
		// minigames revives the open minigame.
		kom.SendMessage("PustiVideoReklame", "ostalo");
		Assert.Contains("PustiVideoReklame(ostalo)", Pozivi());
		kom.SendMessage("OdgledaoVideoReklame", "true");
		Assert.Equal(1, PlayerPrefs.GetInt("brojOdgledanihVidea"));
		Assert.True(k.dijalozi.dijaloziSvi[6].activeSelf);
		Assert.Equal("+" + Komunikacija.dobitakVideo, k.rewardText.text);
		Novcici(500 + Komunikacija.dobitakVideo);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void VideoZaSpavanjeVracaEnergiju()
	{
		Host.Reset();
		Statike();
		// Energy 5 makes the bedroom start tired; after the Spavanje video, energy is 100 and
		// umoranJe is cleared.
		PlayerPrefs.SetInt("EnergijaSpavaca", 5);
		PlayerPrefs.SetString("OstavljenDaSpava", "ne");
		GameObject kom = Kom();
		Application.LoadLevel(27);
		Host.Frame(0.02f);
		KontrolaEnergija energija = Scena.Objekat("Energija").AddComponent<KontrolaEnergija>();
		GameObject avatar = Scena.Objekat("Avatar", null, false);
		avatar.AddComponent<KontrolaAnimacija>().avatarAnim = avatar.AddComponent<Animator>();
		avatar.SetActive(true);
		GameObject go = Scena.Objekat("0Bedroom", null, false);
		SpavacaSoba soba = go.AddComponent<SpavacaSoba>();
		soba.energije = energija;
		soba.animacije = avatar.GetComponent<KontrolaAnimacija>();
		soba.zvuci = go.AddComponent<KontrolaZvuka>();
		soba.potionDugmeText = go.AddComponent<TextMesh>();
		soba.lampeAnim = new GameObject[0];
		go.SetActive(true);
		Assert.True(KontrolaEnergija.umoranJe);

		kom.SendMessage("PustiVideoReklame", "Spavanje");
		kom.SendMessage("OdgledaoVideoReklame", "true");
		Assert.Equal(100, PlayerPrefs.GetInt("EnergijaSpavaca"));
		Assert.False(KontrolaEnergija.umoranJe);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void VideoOzivljavaZmijuIKokoske()
	{
		Host.Reset();
		Statike();
		GameObject kom = Kom();
		Application.LoadLevel(9);
		Host.Frame(0.02f);
		// Only slot 3 holds a real AudioSource, the sound expected to play after the snake revive.
		KontrolaZvuka zvuci = Scena.Objekat("ZvuciSveZmija").AddComponent<KontrolaZvuka>();
		zvuci.zvuci = new AudioSource[] { null, null, null, zvuci.gameObject.AddComponent<AudioSource>() };
		GameObject go = Scena.Objekat("KontrolaProtokaKrozEkraneZmija", null, false);
		KontrolaProtokaKrozEkraneZmija zmija = go.AddComponent<KontrolaProtokaKrozEkraneZmija>();
		zmija.ekrani = go.AddComponent<KontrolaEkranaZmija>();
		zmija.ekrani.ekrani = Objekti("EkranZmija", 2, null);
		zmija.kontroleSve = Scena.Objekat("KontroleSve");
		zmija.ceoHUD = Scena.Objekat("CeoHUD");
		zmija.kontrolaExpert = go.AddComponent<KontrolaMatriceExpert>();
		zmija.Muzika = Scena.Objekat("Muzika");
		zmija.teme = Objekti("Tema", 1, null);
		go.SetActive(true);
		zmija.UpaliReviveEkran();

		kom.SendMessage("PustiVideoReklame", "minigames");
		kom.SendMessage("OdgledaoVideoReklame", "true");
		Assert.False(zmija.ekrani.ekrani[0].activeSelf);
		Assert.True(zmija.kontroleSve.activeSelf);
		Assert.True(zvuci.zvuci[3].isPlaying);

		Application.LoadLevel(14);
		Host.Frame(0.02f);
		// In scene 14 time is stopped and a drop sits under ActiveObjects; the revive is expected
		// to close the dialog, clear dialogActive, put the drop back under its color pool and set
		// timeScale to 1.
		Time.timeScale = 0f;
		GameObject aktivni = Scena.Objekat("ActiveObjects", null, false);
		ActiveObjectsHolder drzac = aktivni.AddComponent<ActiveObjectsHolder>();
		drzac.fallControll = Scena.Objekat("FallingControll").AddComponent<FallingControll>();
		drzac.sizeOneObjectsColor1 = Scena.Objekat("Color1Pool").transform;
		GameObject kap = Scena.Objekat("Color1Drop", aktivni.transform);
		aktivni.SetActive(true);
		GameObject dijalog = Scena.Objekat("3ReviveDialogChickenLevel", null, false);
		ReviveDialog revive = dijalog.AddComponent<ReviveDialog>();
		revive.mainControll = Scena.Objekat("MainController").AddComponent<MainController>();
		revive.mainControll.activeObjects = drzac;
		dijalog.SetActive(true);

		kom.SendMessage("PustiVideoReklame", "minigames");
		kom.SendMessage("OdgledaoVideoReklame", "true");
		Assert.False(dijalog.activeSelf);
		Assert.False(GameplayDialogsControl.dialogActive);
		Assert.Same(drzac.sizeOneObjectsColor1, kap.transform.parent);
		Assert.Equal(1f, Time.timeScale);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void NativniOglasiPrikazujuTekstoveIZatvarajuSe()
	{
		Host.Reset();
		Statike();
		GameObject kom = Kom();
		Host.Frame(0.02f);
		GameObject ni = kom.GetComponent<Komunikacija>().nativeInterstitial;
		NativeInterstitialController nic = ni.AddComponent<NativeInterstitialController>();
		nic.HudCamera = Scena.Kamera("HudKamera", "Untagged", 100f);
		nic.titleTXT = Scena.Objekat("Title", ni.transform).AddComponent<Text>();
		nic.callToActionTXT = Scena.Objekat("CallToAction", ni.transform).AddComponent<Text>();
		nic.descriptionTXT = Scena.Objekat("Description", ni.transform).AddComponent<Text>();
		nic.slikaNative = Scena.Objekat("Logo", ni.transform).AddComponent<Image>();
		nic.closeDugme = Scena.Dugme("xDugmeNativeInterstitial", new Vector3(100f, 0f, 0f), ni.transform);
		nic.closeDugme.SetActive(false);
		nic.closeDugmed2 = Scena.Objekat("x2", ni.transform, false);
		nic.closeDugmed3 = Scena.Objekat("x3", ni.transform, false);
		nic.dijalozi = Objekti("NativeDijalog", 3, ni.transform);

		// Title and call to action are sent before NativeBubble exists; it picks them up when
		// switched on, along with a 256-pixel-wide icon.
		kom.SendMessage("PodesiAdTitle", "Oglas");
		kom.SendMessage("PodesiCallToAction", "Vidi");
		GameObject go = Scena.Objekat("NativeBubble", null, false);
		NativeBubble bubble = go.AddComponent<NativeBubble>();
		bubble.titleTXT = go.AddComponent<Text>();
		bubble.callToActionTXT = Scena.Objekat("CallToAction", go.transform).AddComponent<Text>();
		bubble.ikonica = go.AddComponent<Image>();
		go.SetActive(true);
		Assert.Equal(new[] { "Oglas", "Vidi" }, new[] { bubble.titleTXT.text, bubble.callToActionTXT.text });
		Assert.Equal(256, bubble.ikonica.sprite.texture.width);

		kom.SendMessage("UcitanNativeAdZaInterstitial", "ima");
		kom.SendMessage("PodesiAdTitleInterstitial", "Igra");
		kom.SendMessage("PodesiCallToActionInterstitial", "Instaliraj");
		kom.SendMessage("PodesiDescriptionInterstitial", "Opis");
		// The interstitial is not shown on every room change, so Reklame is sent up to 100 times
		// until it appears; showing it also sets Chartboost.
		for (int i = 0; i < 100 && !ni.activeSelf; i++)
		{
			kom.SendMessage("Reklame", "MenjanjeSobaDnevna");
		}
		Assert.True(ni.activeSelf);
		Assert.True(Komunikacija.Chartboost);
		Assert.Equal(new[] { "Igra", "Instaliraj", "Opis" }, new[] { nic.titleTXT.text, nic.callToActionTXT.text, nic.descriptionTXT.text });
		Assert.Equal(256, nic.slikaNative.sprite.texture.width);

		// The close button is clicked after 130 frames (2.6 s); closing clears Chartboost and asks
		// Android to destroy the ad, passing the current language. Twenty room changes right after
		// that show nothing.
		Host.Frames(130, 0.02f);
		Scena.Klik(nic.HudCamera, nic.closeDugme);
		Assert.False(ni.activeSelf);
		Assert.False(Komunikacija.Chartboost);
		Assert.Contains("RazneFunkcije(unistiNativeInterstitialAd, Engleski)", Pozivi());
		for (int i = 0; i < 20; i++)
		{
			kom.SendMessage("Reklame", "MenjanjeSobaDnevna");
		}
		Assert.False(ni.activeSelf);

		// After one 30 s frame the ad can come back, and SkloniChartboost hides it and clears the
		// flag.
		Host.Frame(30f);
		for (int i = 0; i < 100 && !ni.activeSelf; i++)
		{
			kom.SendMessage("Reklame", "MenjanjeSobaDnevna");
		}
		Assert.True(ni.activeSelf);
		kom.SendMessage("SkloniChartboost");
		Assert.False(ni.activeSelf);
		Assert.False(Komunikacija.Chartboost);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void KupljenaIgraGasiReklameIVideo()
	{
		Host.Reset();
		Statike();
		GameObject kom = Kom();
		// Without BlokirajReklame, Reklame passes its argument to Android; with it, ads, video
		// plays and video checks record no call and imaVideoReklame stays false.
		kom.SendMessage("Reklame", "KrajMiniIgrice");
		Assert.Contains("Reklame(KrajMiniIgrice)", Pozivi());

		PlayerPrefs.SetString("BlokirajReklame", "sad");
		AndroidJavaObject.Calls.Clear();
		kom.SendMessage("Reklame", "KrajMiniIgrice");
		kom.SendMessage("PustiVideoReklame", "ostalo");
		kom.SendMessage("ProveriVideoReklame", "minigames");
		Assert.Empty(Pozivi());
		Assert.False(Komunikacija.imaVideoReklame);
	}

	[Fact]
	public void RangListeDobijajuSkor()
	{
		Host.Reset();
		GameObject kom = Kom();
		// Each score message lands at the same index of GPlaySkripta.objavljeniSkorovi, as a pair
		// of that index and the score.
		string[] igre = { "ScoreZaSmash", "ScoreZaFlappy", "ScoreZaSpikes", "ScoreZaSnakes", "ScoreZaWatchOut", "ScoreZaJump", "ScoreZaMajmune", "ScoreZaCatch", "ScoreZaConnect3" };
		for (int i = 0; i < igre.Length; i++)
		{
			kom.SendMessage(igre[i], 10 + i);
		}
		for (int i = 0; i < igre.Length; i++)
		{
			Assert.Equal(new[] { i, 10 + i }, GPlaySkripta.objavljeniSkorovi[i]);
		}
	}

	[Fact]
	public void DeljenjeIdeSaJezikomNajviseJednomUSekundi()
	{
		Host.Reset();
		PlayerPrefs.SetString("jezik", "Srpski");
		LevelKontroler.level = 7;
		GameObject kom = Kom();
		Host.Frame(0.02f);

		// Invite and PodesiLevel send the language, PodesiLevel with LevelKontroler.level 7 in its
		// argument; Facebook gets no language. Shares are limited to one per second, so one of the
		// two Twitter sends records no call among the last four.
		kom.SendMessage("RazneFunkcije", "Invite");
		kom.SendMessage("RazneFunkcije", "PodesiLevel");
		kom.SendMessage("FaceShareSlike", "slika.png");
		kom.SendMessage("TwitterShareSlike", "slika.png");
		Host.Frame(1.1f);
		kom.SendMessage("TwitterShareSlike", "slika.png");
		Assert.Equal(new[] { "RazneFunkcije(CallGoogleInvite, Srpski)", "RazneFunkcije(TrenutniLevel_7, Srpski)", "ShareSlikeFB(slika.png)", "ShareSlikeTW(slika.png, Srpski)" },
			Pozivi(4));
	}

	[Fact]
	public void ShareEkranPrikazujeSamoInstaliraneAplikacije()
	{
		Host.Reset();
		GameObject kom = Kom();
		// Installed apps store Ima keys; a later not-installed reply for Twitter removes
		// ImaTwitter again.
		foreach (string s in new[] { "instagram", "Facebook", "Twitter" })
		{
			kom.SendMessage("PodesavamAkoImaInstalirane", s);
		}
		kom.SendMessage("PodesavamAkoNemaInstalirane", "Twitter");
		Assert.True(PlayerPrefs.HasKey("ImaInstagram") && PlayerPrefs.HasKey("ImaFacebook"));
		Assert.False(PlayerPrefs.HasKey("ImaTwitter"));

		GameObject go = Scena.Objekat("ShareEkran", null, false);
		SrediDugmice share = go.AddComponent<SrediDugmice>();
		share.HudCamera = Scena.Kamera("HudKamera", "Untagged");
		GameObject[] dugmici = Objekti("Dugme", 5, go.transform);
		dugmici[0].SetActive(true);
		dugmici[4].SetActive(true);
		share.DugmiciDole = dugmici.Select(d => d.transform).ToArray();
		go.SetActive(true);

		// Only button 2 ends hidden, though 1 and 3 started inactive; the four shown are spread
		// 2.5 apart around x 0, at -3.75, -1.25, 1.25 and 3.75.
		Assert.Equal(new[] { true, true, false, true, true }, dugmici.Select(d => d.activeSelf));
		Assert.Equal(new[] { -3.75f, -1.25f, 1.25f, 3.75f }, new[] { 0, 1, 3, 4 }.Select(i => dugmici[i].transform.position.x));
	}

	[Fact]
	public void PozivnicaDodajeNovcice()
	{
		Host.Reset();
		Statike();
		PlayerPrefs.SetInt("brojKoina", 500);
		GameObject kom = Kom();
		KontrolaProtokaKrozEkrane k = Soba(16);

		// GoogleInvite is stored only on the third Invajtovao, and after three the coins are 800,
		// 300 above the start; UspesanGoogleInvite then adds 100 with dialog 6.
		kom.SendMessage("Invajtovao", "a");
		kom.SendMessage("Invajtovao", "a");
		Assert.False(PlayerPrefs.HasKey("GoogleInvite"));
		kom.SendMessage("Invajtovao", "a");
		Assert.True(PlayerPrefs.HasKey("GoogleInvite"));
		Novcici(800);

		kom.SendMessage("UspesanGoogleInvite", "a");
		Assert.True(k.dijalozi.dijaloziSvi[6].activeSelf);
		Assert.Equal("+100", k.rewardText.text);
		Novcici(900);
	}

	[Fact]
	public void OblakPrebrojavaSnimljeneProgrese()
	{
		Host.Reset();
		GameObject kom = Kom();

		// SnimiFajloveSaClauda hands persistentDataPath to Binder. The two progress files written
		// after it are not counted after 200 frames (4 s) but are by 260 frames (5.2 s), giving
		// brojSacuvanihProgresa 2.
		kom.SendMessage("SnimiFajloveSaClauda");
		Assert.Equal(new[] { Application.persistentDataPath }, Binder.putanje);
		File.WriteAllText(Application.persistentDataPath + "/playerInfo1.dat", "1");
		File.WriteAllText(Application.persistentDataPath + "/playerInfo2.dat", "2");
		Host.Frames(200, 0.02f);
		Assert.False(PlayerPrefs.HasKey("brojSacuvanihProgresa"));
		Host.Frames(60, 0.02f);
		Assert.Equal(2, PlayerPrefs.GetInt("brojSacuvanihProgresa"));
	}

	/// <summary>
	/// Indices 3 and 4 are tekturaZaSminku and tekturaZaSminkuGlitter, the two textures the makeup
	/// removal tests change.
	/// </summary>
	static Texture2D[] Teksture(GameObject kom)
	{
		Komunikacija k = kom.GetComponent<Komunikacija>();
		return new[] { k.tekturaZaNokti, k.tekturaZaNoktiBezStikera, k.tekturaMaskaZaGlitter, k.tekturaZaSminku, k.tekturaZaSminkuGlitter };
	}

	[Fact]
	public void TeksturePrezivljavajuPonovnoPokretanje()
	{
		Host.Reset();
		string folder = Application.persistentDataPath + "/EmmaPhotos/";
		Texture2D[] prve = Teksture(Kom());
		// The first launch writes these five png files; the file name doubles as the failure
		// message.
		foreach (string s in new[] { "tekturaZaNoktiOriginal", "tekturaZaNoktiBezStikeraOriginal", "tekturaMaskaZaGlitterOriginal", "tempPhoto", "tempPhotoGlitter" })
		{
			Assert.True(File.Exists(folder + s + ".png"), s);
		}
		for (int i = 0; i < prve.Length; i++)
		{
			// One different pixel per texture is set before the relaunch; the second Komunikacija
			// must load the same pixels, so these edits are expected on disk by then.
			prve[i].SetPixel(i % 4, 2, new Color32((byte)(40 * i), 200, 30, 255));
		}

		Host.Relaunch();
		Assert.True(File.Exists(folder + "tekturaZaNokti.png"));
		Texture2D[] druge = Teksture(Kom());
		for (int i = 0; i < prve.Length; i++)
		{
			Assert.Equal(prve[i].GetPixels(), druge[i].GetPixels());
		}
	}

	[Fact]
	public void SkidanjeKarminaBeliSamoUsne()
	{
		Host.Reset();
		GameObject kom = Kom(1024);
		Texture2D[] t = Teksture(kom);
		// Only (500, 180) is treated as lips: the points 100 to the left and 40 higher stay red on
		// both textures.
		Vector2[] tacke = { new Vector2(500, 180), new Vector2(400, 180), new Vector2(500, 220) };
		foreach (Vector2 p in tacke)
		{
			t[3].SetPixel((int)p.x, (int)p.y, Color.red);
			t[4].SetPixel((int)p.x, (int)p.y, Color.red);
		}

		kom.SendMessage("SkiniKarmin");
		Assert.Equal(new[] { Color.white, Color.red, Color.red }, tacke.Select(p => t[3].GetPixel((int)p.x, (int)p.y)));
		Assert.Equal(new[] { Color.white, Color.red, Color.red }, tacke.Select(p => t[4].GetPixel((int)p.x, (int)p.y)));
	}

	[Fact]
	public void SkidanjeSminkeBeliObeTeksture()
	{
		Host.Reset();
		GameObject kom = Kom();
		Texture2D[] t = Teksture(kom);
		t[3].SetPixel(1, 1, Color.red);
		t[4].SetPixel(2, 3, Color.red);

		// Every pixel of both makeup textures is expected white, not only the two set red.
		kom.SendMessage("SkiniSminkuSkroz");
		Assert.All(t[3].GetPixels().Concat(t[4].GetPixels()), c => Assert.Equal(Color.white, c));
	}

	[Fact]
	public void DugoOdsustvoNudiPunuIgru()
	{
		Host.Reset();
		Statike();
		GameObject kom = Kom();
		GameObject kupiIgru = Soba(24).fullscreenEkrani.ekraniFullScreen[15];

		// An absence of 100 s does not offer the full game, 181 s opens full-screen 15, and once
		// KupioIgru is set the same absence opens nothing.
		Host.Pause(true);
		Host.Frame(100f);
		Host.Pause(false);
		Assert.False(kupiIgru.activeSelf);
		Host.Pause(true);
		Host.Frame(181f);
		Host.Pause(false);
		Assert.True(kupiIgru.activeSelf);

		kupiIgru.SetActive(false);
		PlayerPrefs.SetString("KupioIgru", "sss");
		Host.Pause(true);
		Host.Frame(181f);
		Host.Pause(false);
		Assert.False(kupiIgru.activeSelf);
		Assert.Empty(Host.Errors);
	}
}
