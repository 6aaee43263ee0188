/*
 * Drives the bedroom scene through a fake host: each test seeds PlayerPrefs, calls Napravi to load
 * scene 17 and wire a SpavacaSoba to its collaborators, then clicks 3D objects or HUD buttons and
 * checks ambient light, the avatar's animation number, sounds, stored keys and recorded native
 * calls. The constructor resets the host and every static flag the room reads, because statics
 * outlive a single test and would carry state from one test into the next. HudDugme and Predmet
 * place clickable objects under the HUD room panel and the first 3D room. Prefs must be set before
 * Napravi, since the room reads them when it is activated.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The bedroom (scene 17, "0Bedroom"): lamp and sleep, potions, energy restore, the manicure reward, HUD buttons, eggs.</summary>
public class SpavacaSobaTest
{
	GameObject komunikacija;
	Camera hud, kamera;
	KontrolaZvuka zvuci;
	KontrolaAnimacija ljubimac;
	KontrolaEnergija energije;
	KontrolaProtokaKrozEkrane tok;
	SpavacaSoba soba;
	/// <summary>
	/// Counts HUD buttons made in this test, so each new one gets its own x position and no two
	/// overlap.
	/// </summary>
	int brojDugmadi;

	public SpavacaSobaTest()
	{
		// Static fields live for the whole test run, so each one the room reads is cleared here
		// before every test.
		Host.Reset();
		Komunikacija.imaNativeAdInterstitial = false;
		KontrolaEnergija.bolestanJe = KontrolaEnergija.pishkiMuSe = KontrolaEnergija.umoranJe = false;
		KontrolaAnimacija.BioUManikir = KontrolaAnimacija.zabranaKlika = LevelUpEkran.posleLevelUp = false;
		Komunikacija.imaVideoReklame = Komunikacija.Chartboost = KontrolaDijaloga.aktivanDijalog = false;
		SpavacaSoba.FriziderIzSpavaceSobe = false;
		KontrolaProtokaKrozEkrane.kojaSoba = 0;
		BeetweenScenesManager.sceneToLoad = 0;
		ScreenShotKontroler.odnosShareSlika = 0f;
		Komunikacija.enableNativeInterstitial = false;
		MainMenuManikir.otverenManikirIzScene = 0;
	}

	/// <summary>Scene 17; the room last, so that the energies are awake when it enters.</summary>
	void Napravi()
	{
		komunikacija = Pokretanje.NapraviKomunikaciju();
		// The level is loaded and one frame is stepped before any objects are built, so the scene
		// number is in place before the room starts.
		Application.LoadLevel(17);
		Host.Frame(0.02f);
		hud = Scena.Kamera("HudCamera", "Untagged", 100f);
		kamera = Scena.Kamera("Main Camera", "MainCamera");
		zvuci = Scena.Zvuci(60);
		GameObject pas = Scena.Objekat("Avatar");
		ljubimac = pas.AddComponent<KontrolaAnimacija>();
		ljubimac.avatarAnim = pas.AddComponent<Animator>();
		ljubimac.zvuci = zvuci;
		energije = Scena.Objekat("Energije").AddComponent<KontrolaEnergija>();
		tok = Scena.Tok(TipSobe.Spavaca, ljubimac, zvuci);
		// Created inactive so every reference below is assigned before the component's enable and
		// start code runs on activation.
		GameObject go = Scena.Objekat("0Bedroom", null, false);
		soba = go.AddComponent<SpavacaSoba>();
		soba.animacije = ljubimac;
		soba.HudCamera = hud;
		soba.MainCamera = kamera;
		soba.energije = energije;
		soba.zvuci = zvuci;
		soba.kontrolaProtokaKrozEkrane = tok;
		soba.everyPlay = go.AddComponent<EveryPlayKontrola>();
		soba.zvezdiceSpavanje = Scena.Objekat("Zvezdice", null, false);
		soba.potionDugmeText = go.AddComponent<TextMesh>();
		// An empty lamp array means the room has no lamp animators to drive.
		soba.lampeAnim = new GameObject[0];
		soba.decorScript = go.AddComponent<DressBedRoom>();
		soba.dressUpScript = Scena.Objekat("DressUpCharacter").AddComponent<DressCharacter>();
		soba.videoIcon = Scena.Objekat("VideoIcon");
		soba.coinsIcon = Scena.Objekat("CoinsIcon");
		soba.kontrolerNovcica = Scena.Objekat("CoinsController").AddComponent<CoinsKontroler>();
		soba.slikaj = go.AddComponent<ScreenShotKontroler>();
		soba.slikaj.UgasiObjekat = Scena.Objekat("HUD");
		soba.slikaj.SlikanaSlika1 = new Material();
		soba.slikaj.slika = Scena.Objekat("Slika");
		// The share screen is fullscreen screen 7, which SnimakEkranaSnimanjeINazad later expects
		// to be shown.
		soba.slikaj.shareSlikeEkran = tok.fullscreenEkrani.ekraniFullScreen[7];
		// Activation comes last, and the frame after it lets the room run its startup with all its
		// fields set.
		go.SetActive(true);
		Host.Frame(0.02f);
	}

	GameObject HudDugme(string ime)
	{
		// Each button sits at x = 93 + 1.5 × count: the first at 93, the second at 94.5, and so
		// on.
		return Scena.Dugme(ime, new Vector3(93f + 1.5f * brojDugmadi++, 2f, 0f), tok.hudEkrani.sobe2D[0].transform);
	}

	GameObject Predmet(string ime, float x)
	{
		// Room objects lie at y = -2 under the first 3D room; the caller chooses x so objects in
		// one test stay apart.
		return Scena.Dugme(ime, new Vector3(x, -2f, 0f), tok.ekrani3d.sobe3D[0].transform);
	}

	int Animacija()
	{
		return ljubimac.avatarAnim.GetInteger("BrojAnimacije");
	}

	[Fact]
	public void LampaUspavljujeLjubimcaAPaljenjeGaBudi()
	{
		PlayerPrefs.SetInt("EnergijaSpavaca", 50);
		Napravi();
		GameObject lampa = Predmet("LampaCol", -3f);

		// While pishkiMuSe is true, a lamp click must not leave the pet sleeping.
		KontrolaEnergija.pishkiMuSe = true;
		Scena.Klik(kamera, lampa);
		Assert.NotEqual("da", PlayerPrefs.GetString("OstavljenDaSpava"));
		// A second click and ten frames with the flag still set, so later checks start from a lamp
		// that was toggled twice.
		Scena.Klik(kamera, lampa);
		Host.Frames(10, 0.02f);
		KontrolaEnergija.pishkiMuSe = false;
		// With the flag cleared, the click darkens the room, stores "da", starts the pre-sleep
		// animation and requests an ad tagged "Spavanje".
		Scena.Klik(kamera, lampa);
		Assert.Equal(Color.gray, RenderSettings.ambientLight);
		Assert.Equal("da", PlayerPrefs.GetString("OstavljenDaSpava"));
		Assert.Equal(ljubimac.animPripremaSpavanja, Animacija());
		Assert.Contains(AndroidJavaObject.Calls, c => c.Method == "Reklame" && (string)c.Args[0] == "Spavanje");
		// A click during the pre-sleep animation leaves the room dark rather than waking the pet.
		Scena.Klik(kamera, lampa);
		Assert.Equal(Color.gray, RenderSettings.ambientLight);
		// 85 frames of 0.02 s is 1.7 s, after which sound 56 loops and the sleep loop animation
		// plays.
		Host.Frames(85, 0.02f);
		Assert.True(zvuci.zvuci[56].isPlaying && zvuci.zvuci[56].loop);
		Assert.Equal(ljubimac.animSpavaLoop, Animacija());

		// Clicking while asleep wakes the pet: white light, sound 54 plays, the loop stops and
		// "ne" is stored.
		Scena.Klik(kamera, lampa);
		Assert.Equal(Color.white, RenderSettings.ambientLight);
		Assert.True(zvuci.zvuci[54].isPlaying && !zvuci.zvuci[56].isPlaying);
		Assert.Equal(ljubimac.animNaspavaoSe, Animacija());
		Assert.Equal("ne", PlayerPrefs.GetString("OstavljenDaSpava"));
	}

	[Fact]
	public void DodirIliSvajpPoGlaviRemetiSan()
	{
		// The pet starts out already left asleep.
		PlayerPrefs.SetString("OstavljenDaSpava", "da");
		PlayerPrefs.SetInt("EnergijaSpavaca", 50);
		Napravi();
		GameObject glava = Predmet("GlavaKol", 0f);

		// A tap on the head plays the interrupted-sleep animation; 120 frames (2.4 s) later the
		// sleep loop is back.
		Scena.Klik(kamera, glava);
		Host.Frames(10, 0.02f);
		Assert.Equal(ljubimac.animPrekidSpavanja, Animacija());
		Host.Frames(120, 0.02f);
		Assert.Equal(ljubimac.animSpavaLoop, Animacija());

		// A swipe: press on the head, move 400 pixels right over 11 frames, and the same
		// interruption must follow.
		Host.MouseDown(kamera.WorldToScreenPoint(glava.transform.position));
		Host.Frame(0.02f);
		Host.MouseMove(Input.mousePosition + new Vector3(400f, 0f, 0f));
		Host.Frames(11, 0.02f);
		Assert.Equal(ljubimac.animPrekidSpavanja, Animacija());
		Host.MouseUp(Input.mousePosition);
		Host.Frames(120, 0.02f);
		Assert.Equal(ljubimac.animSpavaLoop, Animacija());
	}

	[Theory]
	[InlineData(5, 0)]
	[InlineData(50, 4)]
	public void OstavljenDaSpavaSpavaUMrakuIliSeBudi(int energija, int sati)
	{
		PlayerPrefs.SetString("OstavljenDaSpava", "da");
		PlayerPrefs.SetInt("EnergijaSpavaca", energija);
		// VremeEnergije is stored as the string of DateTime.ToBinary, set the given number of
		// hours in the past.
		PlayerPrefs.SetString("VremeEnergije", System.DateTime.Now.AddHours(-sati).ToBinary().ToString());
		Napravi();
		Assert.Equal(Color.gray, RenderSettings.ambientLight);
		Assert.True(soba.zvezdiceSpavanje.activeSelf);
		// Both cases start dark with stars shown; only the case with hours passed shows the rested
		// animation.
		Assert.Equal(sati == 0 ? ljubimac.animSpavaLoop : ljubimac.animNaspavaoSe, Animacija());

		Scena.Klik(kamera, Predmet("LampaCol", -3f));
		// The lamp wakes the pet either way: the not-rested animation when no time passed, and the
		// stars go out.
		Assert.Equal(sati == 0 ? ljubimac.animNijeSeNaspavao : ljubimac.animNaspavaoSe, Animacija());
		Assert.False(soba.zvezdiceSpavanje.activeSelf);
	}

	[Fact]
	public void NapitakPuniEnergijuBezNjegaFrizider()
	{
		// PlayerPrefsX stores the array as "3,0,1,0"; the potion used here is the one at index 2.
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", new int[] { 3, 0, 1, 0 });
		PlayerPrefs.SetInt("EnergijaSpavaca", 5);
		Napravi();
		// Energy 5 is low enough that the room marks the pet as tired on startup.
		Assert.True(KontrolaEnergija.umoranJe);
		GameObject dugme = HudDugme("PotionsDugme");

		// Drinking drops index 2 from 1 to 0, updates the button label and fills energy to 100.
		Scena.Klik(hud, dugme);
		Assert.Equal("3,0,0,0", PlayerPrefs.GetString("kolicinaNamirnicaPotions"));
		Assert.Equal("0", soba.potionDugmeText.text);
		Assert.Equal(100, energije.VratiEnergijuSpavaca());
		Assert.False(KontrolaEnergija.umoranJe);

		// With no potion left, the same button opens dialog 25 and sets the flag for going to the
		// fridge from the bedroom.
		Scena.Klik(hud, dugme);
		Assert.True(tok.dijalozi.dijaloziSvi[25].activeSelf);
		Assert.True(SpavacaSoba.FriziderIzSpavaceSobe);

		// The lamp still darkens the room, yet the OstavljenDaSpava key is not written at all.
		Scena.Klik(kamera, Predmet("LampaCol", -3f));
		Assert.Equal(Color.gray, RenderSettings.ambientLight);
		Assert.False(PlayerPrefs.HasKey("OstavljenDaSpava"));
	}

	[Fact]
	public void ObnovaEnergijeVideomIliNovcimaIliDijalog()
	{
		PlayerPrefs.SetInt("EnergijaSpavaca", 5);
		PlayerPrefs.SetInt("brojKoina", 150);
		Napravi();
		GameObject dugme = HudDugme("EnergyRestoreDugme");
		// Set after Napravi, so only the first click sees a video available.
		Komunikacija.imaVideoReklame = true;

		// The video path only asks the native side to play; energy stays at 5 until the callback
		// arrives.
		Scena.Klik(hud, dugme);
		Assert.Contains(AndroidJavaObject.Calls, c => c.Method == "PustiVideoReklame" && (string)c.Args[0] == "Spavanje");
		Assert.Equal(5, energije.VratiEnergijuSpavaca());
		// Sending the finished-video message to the communication object is what fills energy to
		// 100.
		komunikacija.SendMessage("OdgledaoVideoReklame", "ok");
		Assert.Equal(100, energije.VratiEnergijuSpavaca());

		// Without a video, restoring costs 100 coins: 150 becomes 50, both in the static count and
		// in PlayerPrefs.
		Komunikacija.imaVideoReklame = false;
		Scena.Klik(hud, dugme);
		Assert.Equal(50, CoinsKontroler.brojKoina);
		Assert.Equal(50, PlayerPrefs.GetInt("brojKoina"));
		// With only 50 coins the next click opens dialog 3 and spends nothing.
		Scena.Klik(hud, dugme);
		Assert.True(tok.dijalozi.dijaloziSvi[3].activeSelf);
		Assert.Equal(50, PlayerPrefs.GetInt("brojKoina"));
	}

	[Fact]
	public void PovratakIzManikiraPosleDanasnjeNagradeDajeRadost()
	{
		// The salon's back key and the day's reward: ManikirTest.
		PlayerPrefs.SetInt("brojKoina", 100);
		// Today's day, month and year are stored as the last manicure reward date.
		PlayerPrefs.SetInt("danZadnjeDodeleManikir", System.DateTime.Today.Day);
		PlayerPrefs.SetInt("mesecZadnjeDodeleManikir", System.DateTime.Today.Month);
		PlayerPrefs.SetInt("godinaZadnjeDodeleManikir", System.DateTime.Today.Year);
		// Set before Napravi, so the room starts as if returning from the manicure.
		KontrolaAnimacija.BioUManikir = true;
		Napravi();
		// Dialog 6 stays closed, the manicure animation plays and no coins are added.
		Assert.False(tok.dijalozi.dijaloziSvi[6].activeSelf);
		Assert.Equal(ljubimac.animManikir, Animacija());
		Assert.Equal(100, PlayerPrefs.GetInt("brojKoina"));
	}

	[Fact]
	public void DugmeSobeBudiLjubimcaIVodiUKuhinju()
	{
		PlayerPrefs.SetString("OstavljenDaSpava", "da");
		Napravi();

		// The kitchen button first wakes the pet ("ne"), then queues scene 15 and shows the
		// loader.
		Scena.Klik(hud, HudDugme("KuhinjaSobaDugme"));
		Assert.Equal("ne", PlayerPrefs.GetString("OstavljenDaSpava"));
		Assert.Equal(15, BeetweenScenesManager.sceneToLoad);
		Assert.True(tok.mainLoader.activeSelf);
	}

	[Fact]
	public void ManikirISminkanjeTrazeZdravogIOrnog()
	{
		// Energy 5 makes the pet tired; one potion at index 2 is available to fix that later.
		PlayerPrefs.SetInt("EnergijaSpavaca", 5);
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", new int[] { 0, 0, 1, 0 });
		Napravi();
		GameObject manikir = HudDugme("Animacija3Dugme"), sminka = HudDugme("Animacija4Dugme");

		// While sick, the manicure button opens dialog 18.
		KontrolaEnergija.bolestanJe = true;
		Scena.Klik(hud, manikir);
		Assert.True(tok.dijalozi.dijaloziSvi[18].activeSelf);
		// Healthy but still tired, the makeup button opens dialog 2.
		KontrolaEnergija.bolestanJe = false;
		Scena.Klik(hud, sminka);
		Assert.True(tok.dijalozi.dijaloziSvi[2].activeSelf);

		// After the potion restores energy, the manicure button queues scene 21 and records 17 as
		// the scene it was opened from.
		Scena.Klik(hud, HudDugme("PotionsDugme"));
		Scena.Klik(hud, manikir);
		Assert.Equal(21, BeetweenScenesManager.sceneToLoad);
		Assert.Equal(17, MainMenuManikir.otverenManikirIzScene);
	}

	[Fact]
	public void SnimakEkranaSnimanjeINazad()
	{
		Napravi();
		Scena.Klik(hud, HudDugme("ScreenshotDugme"));
		// 25 frames give the capture time to write Photo01.png and open the share screen with an
		// aspect of 1280/720.
		Host.Frames(25, 0.02f);
		Assert.True(File.Exists(Application.persistentDataPath + "/EmmaTheCat/Photo01.png"));
		Assert.True(tok.fullscreenEkrani.ekraniFullScreen[7].activeSelf);
		Assert.Equal(1280f / 720f, ScreenShotKontroler.odnosShareSlika);

		Scena.Klik(hud, HudDugme("RecordVideosDugme"));
		Assert.True(EveryPlayKontrola.snima);

		// With the flag set, back sends the native close call; with it cleared, a second back
		// quits the application.
		Komunikacija.Chartboost = true;
		Scena.Nazad();
		Assert.Contains(AndroidJavaObject.Calls, c => c.Method == "SkloniChartboost");
		Komunikacija.Chartboost = false;
		Scena.Nazad();
		Assert.True(Host.QuitCalled);
	}

	EggsCollectedEkran EkranJaja()
	{
		// The egg screen is built on fullscreen screen 20.
		return Scena.EkranJaja(tok.fullscreenEkrani.ekraniFullScreen[20], tok, zvuci, hud);
	}

	[Fact]
	public void JajeUSpavacojDajeNovcicePaEkranJajeta()
	{
		PlayerPrefs.SetInt("brojKoina", 100);
		Napravi();
		EggsCollectedEkran ekran = EkranJaja();
		GameObject jaje = Predmet("EasterEggDugme3", 3f);
		GameObject x = Scena.Dugme("xDugmeCollected", new Vector3(100f, -3f, 0f), ekran.transform);

		// The click hides the egg, records OtvorioJaje3 and adds 600 coins at once (100 becomes
		// 700) before the screen opens with texture 3.
		Scena.Klik(kamera, jaje);
		Assert.False(jaje.activeSelf);
		Assert.True(PlayerPrefs.HasKey("OtvorioJaje3"));
		Assert.Equal(700, PlayerPrefs.GetInt("brojKoina"));
		Assert.True(ekran.gameObject.activeSelf);
		Assert.Equal("EsterEggslicice/3", ekran.jajeGlavnoMat.mainTexture.name);
		// The close button does nothing before the reward is revealed.
		Scena.Klik(hud, x);
		Assert.True(ekran.gameObject.activeSelf);

		// After 220 frames (4.4 s) the coin reward shows "+600"; close then hides the screen and
		// brings back the HUD panel.
		Host.Frames(220, 0.02f);
		Assert.True(ekran.coinsReward.activeSelf);
		Assert.Equal("+600", ekran.coinsText.text);
		Scena.Klik(hud, x);
		Assert.False(ekran.gameObject.activeSelf);
		Assert.True(tok.hudEkrani.sobe2D[0].activeSelf);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void JajeSaOdecomVodiUOblacenje()
	{
		Napravi();
		EggsCollectedEkran ekran = EkranJaja();
		GameObject dugme = Scena.Dugme("GoToDressUp", new Vector3(100f, -3f, 0f), ekran.transform);

		// Egg 1 grants an outfit, stored as KupljenItem4_28, and after 4.4 s the screen shows the
		// outfit reward and its name.
		Scena.Klik(kamera, Predmet("EasterEggDugme1", 3f));
		Assert.True(PlayerPrefs.HasKey("KupljenItem4_28"));
		Host.Frames(220, 0.02f);
		Assert.True(ekran.outfitReward.activeSelf);
		Assert.Equal("Ime 324", ekran.outfitText.text);

		// The dress-up button queues scene 3 and shows the loader.
		Scena.Klik(hud, dugme);
		Assert.Equal(3, BeetweenScenesManager.sceneToLoad);
		Assert.True(tok.mainLoader.activeSelf);
	}
}
