/*
 * Builds a room for tests that load a scene. Ucitaj creates the persistent Komunikacija once, then
 * sets the scene-load hook. The hook lets Pokretanje.NapraviScenu build every scene and adds a
 * room for the four room scene numbers. Ucitaj then loads the scene, runs two frames and returns
 * the room just built. Napravi wires sounds, the avatar, 3D parts, HUD rooms and buttons, screens,
 * dialogs, bubbles and the flow controller, then adds either the bedroom or the living-room
 * controller. The room controller is switched on last.
 */
using System.Collections.Generic;
using UnityEngine;

// The living room (2/24) or bedroom (17/27) with the persistent Komunikacija; HUD (HudCamera) right, 3D (MainCamera) left.
public class Soba
{
	/// <summary>
	/// This holds the last room built. Ucitaj returns it even when the scene loaded is not a room,
	/// so it may then be an older room or null.
	/// </summary>
	static Soba s;
	public KontrolaProtokaKrozEkrane protok;
	public Animator avatar;
	public Camera hud, kamera;
	/// <summary>
	/// The sizes are fixed: 60 sound sources and 3 background sources, created in Napravi.
	/// </summary>
	public AudioSource[] zvuci = new AudioSource[60], pozadina = new AudioSource[3];
	/// <summary>
	/// Tests index these arrays directly. Screen 7 is the share screen, dialog 6 is the reward
	/// dialog, and dialog 28 holds the clothes rewards.
	/// </summary>
	public GameObject[] ekrani = new GameObject[21], dijalozi = new GameObject[31], sobe2D = new GameObject[3], sobe3D = new GameObject[2];
	public GameObject[] bubbles = new GameObject[12], novi = new GameObject[12], odeca = new GameObject[4], ikone = new GameObject[2];
	public GameObject sve3D, zajednicko, loader, poklon, kovceg;
	public TextMesh rewardText, vremeText, potioni;
	public Transform model, usta;
	/// <summary>
	/// Maps names to clickable objects for Tapni.
	/// </summary>
	public readonly Dictionary<string, GameObject> delovi = new Dictionary<string, GameObject>();

	public static void ResetujStatike()
	{
		// Resets the static flags that rooms read on start to false, and odakleReward to "Video".
		Komunikacija.prikaziDaily = Komunikacija.upaliVolumeEkran = Komunikacija.updateDostupan = Komunikacija.Chartboost = false;
		Komunikacija.imaVideoReklame = Komunikacija.imaNativeAd = Komunikacija.enableNativeInterstitial = Komunikacija.imaNativeAdInterstitial = false;
		KontrolaProtokaKrozEkrane.izMiniIgrica = KontrolaProtokaKrozEkrane.otvoriDressUpNaPocetku = false;
		KontrolaProtokaKrozEkrane.odakleReward = "Video";
		KontrolaAnimacija.zabranaKlika = KontrolaAnimacija.PromenioOutfit = KontrolaAnimacija.RadujeSeZbogPromeneDekora = KontrolaAnimacija.BioUManikir = false;
		KontrolaEnergija.bolestanJe = LevelUpEkran.posleLevelUp = SkriptaZAStanjeTakeASelfie.aktivnaAnimSelfie = KontrolaDijaloga.aktivanDijalog = SpavacaSoba.spavaAvatar = false;
	}

	public static Soba Ucitaj(int scena)
	{
		if (GameObject.Find("Komunikacija") == null)
		{
			// Made only when none exists, so later calls keep the same Komunikacija.
			Pokretanje.NapraviKomunikaciju(8, 8);
		}
		Host.OnSceneLoad = n =>
		{
			Pokretanje.NapraviScenu(n);
			// Only scenes 2, 24, 17 and 27 get a room. 17 and 27 get the bedroom.
			if (n == 2 || n == 24 || n == 17 || n == 27)
			{
				Napravi(n == 17 || n == 27);
			}
		};
		Application.LoadLevel(scena);
		// Two frames let the new scene's components start before the room is returned.
		Host.Frames(2, 0.02f);
		return s;
	}

	// The scene the loader was switched on for, else -1.
	public int Ucitava
	{
		// Returns -1 while the loader object is inactive.
		get { return loader.activeSelf ? BeetweenScenesManager.sceneToLoad : -1; }
	}

	public void Tapni(string ime)
	{
		// Objects with x above 50 are HUD buttons (101 to 106.2) and are tapped through the HUD
		// camera. The 3D parts (x -7 to -1.5) use the main camera.
		Scena.Klik(delovi[ime].transform.position.x > 50f ? hud : kamera, delovi[ime]);
	}

	public KontrolaAnimacija ka
	{
		get { return avatar.GetComponent<KontrolaAnimacija>(); }
	}

	public int Animacija
	{
		get { return avatar.GetInteger("BrojAnimacije"); }
	}

	public int Dijalog
	{
		get { return System.Array.FindIndex(dijalozi, d => d.activeSelf); }
	}

	static T Dodaj<T>(string ime, Transform roditelj = null) where T : Component
	{
		return Scena.Objekat(ime, roditelj).AddComponent<T>();
	}

	/// <summary>
	/// The given array is filled in place with inactive children named ime plus index, and the same
	/// array is returned. That way the room's field and the controller's field share one array.
	/// </summary>
	static GameObject[] Deca(GameObject[] niz, string ime, Transform roditelj)
	{
		for (int i = 0; i < niz.Length; i++)
		{
			niz[i] = Scena.Objekat(ime + i, roditelj, false);
		}
		return niz;
	}

	static void Napravi(bool spavaca)
	{
		s = new Soba();
		s.hud = Scena.Kamera("HudCamera", "Untagged", 100f);
		s.kamera = Scena.Kamera("Main Camera", "MainCamera");
		s.kamera.gameObject.AddComponent<MoveHipnotised>();
		KontrolaZvuka kz = Dodaj<KontrolaZvuka>("SoundController");
		BackgroundSounds bs = Dodaj<BackgroundSounds>("BackgroundSounds");
		for (int i = 0; i < 60; i++)
		{
			s.zvuci[i] = kz.gameObject.AddComponent<AudioSource>();
			// Only the first three passes add a background source, filling all 3 of its slots.
			if (i < 3)
			{
				s.pozadina[i] = bs.gameObject.AddComponent<AudioSource>();
			}
		}
		kz.zvuci = s.zvuci;
		bs.zvuciPozadine = s.pozadina;
		KontrolaAnimacija ka = Dodaj<KontrolaAnimacija>("Avatar");
		ka.avatarAnim = s.avatar = ka.gameObject.AddComponent<Animator>();
		ka.zvuci = kz;

		s.sve3D = Scena.Objekat("Sve3D");
		s.sobe3D[0] = Scena.Objekat("Soba3D", s.sve3D.transform);
		s.sobe3D[1] = Scena.Objekat("Slikanje3D", s.sve3D.transform);
		string[] delovi = { "GlavaKol", "StomakKol", "UvoLevoKol", "UvoDesnoKol", "NogaLevaKol", "NogaDesnaKol", "RepKol", "Kapa_5_Propeler", "EyeLocator", "GameKonzola", "Platno" };
		// The x and y values line up by index with the names above. For example, "RepKol" sits at
		// (-1.5, -0.5).
		float[] x = { -4f, -4f, -5.5f, -2.5f, -5f, -3f, -1.5f, -4f, -7f, -7f, -7f }, y = { 2.5f, 0.5f, 3.6f, 3.6f, -1.5f, -1.5f, -0.5f, 4.3f, 2.5f, 1f, -1f };
		for (int i = 0; i < delovi.Length; i++)
		{
			s.delovi[delovi[i]] = Scena.Dugme(delovi[i], new Vector3(x[i], y[i], 0f), s.sobe3D[0].transform);
		}
		// Prazno is a plain object made with Objekat, not a button.
		s.delovi["Prazno"] = Scena.Objekat("Prazno");
		s.delovi["Prazno"].transform.position = new Vector3(-7.5f, -4.2f, 0f);
		s.model = Scena.Objekat("Panda", s.sobe3D[0].transform).transform;
		s.usta = Scena.Objekat("Usta", s.model).transform;

		KontrolaEkranaHUD kh = Dodaj<KontrolaEkranaHUD>("HUD");
		kh.sobe2D = Deca(s.sobe2D, "HudSoba", kh.transform);
		s.poklon = Scena.Objekat("PoklonCeloDugme", s.sobe2D[0].transform);
		s.vremeText = Dodaj<TextMesh>("PoklonVreme", s.poklon.transform);
		s.kovceg = Scena.Objekat("Kovceg", s.sobe2D[0].transform, false);
		s.kovceg.AddComponent<Animator>();
		KutijaKontrola kutija = s.kovceg.AddComponent<KutijaKontrola>();
		Dodaj<AnimacijaSanta>("Santa").kutija = kutija;
		string[] dugmad = { "KuhinjaSobaDugme", "SettingsDugme", "DecorDugme", "ScreenshotDugme", "RecordVideosDugme", "Animacija3Dugme", "Animacija4Dugme", "KlavirSobaDugme", "Animacija2Dugme", "KovcegCeoDugme" };
		for (int i = 0; i < dugmad.Length; i++)
		{
			// Index 8, Animacija2Dugme, goes under the gift and index 9, KovcegCeoDugme, under the
			// inactive chest. The others go in the first HUD room.
			Transform r = i == 8 ? s.poklon.transform : i == 9 ? s.kovceg.transform : s.sobe2D[0].transform;
			// The buttons form a grid of five per row, 1.3 apart, starting at (101, 4). For
			// example, i = 7 lands at (103.6, 2.7).
			s.delovi[dugmad[i]] = Scena.Dugme(dugmad[i], new Vector3(101f + (i % 5) * 1.3f, 4f - (i / 5) * 1.3f, 0f), r);
		}
		// Deca leaves every HUD room inactive, so only the first is switched on.
		s.sobe2D[0].SetActive(true);

		KontrolaFullScreenEkrana kf = Dodaj<KontrolaFullScreenEkrana>("KontrolaFullScreenEkrana");
		kf.ekraniFullScreen = Deca(s.ekrani, "Ekran", kf.transform);
		KontrolaDijaloga kd = Dodaj<KontrolaDijaloga>("KontrolaDijaloga");
		kd.dijaloziSvi = Deca(s.dijalozi, "Dijalog", kd.transform);
		// Dialog 6 carries the reward text and the coin and potion icons.
		s.rewardText = Dodaj<TextMesh>("RewardText", s.dijalozi[6].transform);
		s.ikone[0] = Scena.Objekat("Coins", s.dijalozi[6].transform);
		s.ikone[1] = Scena.Objekat("Potion", s.dijalozi[6].transform);
		Deca(s.odeca, "Odeca", s.dijalozi[28].transform);
		KontrolaBubbles kb = Dodaj<KontrolaBubbles>("KontrolaBubbles");
		KontrolaProtokaKrozEkrane p = s.protok = Dodaj<KontrolaProtokaKrozEkrane>("KontrolaProtokaKrozEkrane");
		Transform mesto = Scena.Objekat("PozicijaBubble").transform;
		mesto.position = new Vector3(104f, -3.6f, 0f);
		kb.bubbles = Deca(s.bubbles, "Bubble", null);
		kb.bubblesNovi = Deca(s.novi, "BubbleNovi", null);
		string[] ikonice = { "IcoKuhinjaBubble", "IcoBolestanBuuble", "IcoSmorenBubble" };
		for (int i = 0; i < ikonice.Length; i++)
		{
			// The three icon buttons go on bubbles 0, 2 and 4, each positioned at the
			// PozicijaBubble spot. Bubble 1 gets a 3-second auto-hide instead.
			GameObject b = s.bubbles[i * 2];
			Scena.Dugme(ikonice[i], mesto.position, b.transform);
			PozicijaBubbles pb = b.AddComponent<PozicijaBubbles>();
			pb.pozicijaDefault = mesto;
			pb.HudCamera = s.hud;
			pb.kojiZvuk = kz;
			pb.kontrolaProtoka = p;
		}
		s.bubbles[1].AddComponent<UgasiGameObjekatNaVreme>().vreme = 3f;
		kf.animacije = kd.animacije = kb.animacije = ka;
		kf.bubbleKontrola = kd.bubbleKontrola = kh.bubbleKontrola = kb;
		kf.pustiZvuk = kd.pustiZvuk = kz;
		kd.sve3D = s.sve3D;
		KontrolaEkrana3D k3 = Dodaj<KontrolaEkrana3D>("Ekrani3D");
		k3.sobe3D = s.sobe3D;
		k3.sve3D = s.sve3D;

		// The loader stays inactive until the flow switches it on, and Ucitava reads it then.
		s.loader = Scena.Objekat("MainLoader", null, false);
		Dodaj<CoinsKontroler>("CoinsController");
		KontrolaEnergija energija = Dodaj<KontrolaEnergija>("Energija");
		DressCharacter dress = Dodaj<DressCharacter>("DressUpCharacter");
		p.ekrani3d = k3;
		p.hudEkrani = kh;
		p.fullscreenEkrani = kf;
		p.dijalozi = kd;
		p.animacije = ka;
		p.kojiZvuk = kz;
		p.kontrolaBubbles = kb;
		p.ZajednickoZaSobe = s.zajednicko = Scena.Objekat("ZajednickoZaSobe");
		p.mainLoader = s.loader;
		p.mainRoom = Scena.Objekat("MainRoom", null, false);
		p.odeceReward = s.odeca;
		p.rewardText = s.rewardText;
		p.rewardObjekti = s.ikone;
		p.aktivnaSoba = spavaca ? TipSobe.Spavaca : TipSobe.Dnevna;

		// The bedroom returns early, so it never gets the screenshot controller or the living-room
		// controller.
		if (spavaca)
		{
			SpavacaSoba ss = p.spavacaScript = Scena.Objekat("0Bedroom", null, false).AddComponent<SpavacaSoba>();
			ss.animacije = ka;
			ss.HudCamera = s.hud;
			ss.MainCamera = s.kamera;
			ss.kontrolaProtokaKrozEkrane = p;
			ss.energije = energija;
			ss.zvuci = kz;
			ss.potionDugmeText = s.potioni = Dodaj<TextMesh>("PotionText");
			ss.decorScript = Dodaj<DressBedRoom>("DressBedRoom");
			ss.dressUpScript = dress;
			// Switched on last, after every field is set.
			ss.gameObject.SetActive(true);
			return;
		}
		ScreenShotKontroler slikaj = Dodaj<ScreenShotKontroler>("ScreenShot");
		slikaj.UgasiObjekat = kh.gameObject;
		slikaj.SlikanaSlika1 = new Material();
		// The share picture lives on screen 7, which doubles as the share screen.
		slikaj.slika = Scena.Objekat("ShareSlika", s.ekrani[7].transform);
		slikaj.shareSlikeEkran = s.ekrani[7];
		DnevnaSoba d = Scena.Objekat("0LivingRoom", null, false).AddComponent<DnevnaSoba>();
		d.Velicina3DModela = s.model;
		d.pozicijaUsta = s.usta;
		d.avatarAnim = s.avatar;
		d.HudCamera = s.hud;
		d.MainCamera = s.kamera;
		d.kontrolaProtokaKrozEkrane = p;
		d.energije = energija;
		d.animacije = ka;
		d.zvuci = kz;
		d.slikaj = slikaj;
		d.everyPlay = Dodaj<EveryPlayKontrola>("EveryPlay");
		d.kovceg = s.kovceg;
		d.slikaNaPlatno = new Material();
		// Three model scales: 0.6, 0.8 and 1.
		d.scaleModelaDnevna = new Vector3[] { Vector3.one * 0.6f, Vector3.one * 0.8f, Vector3.one };
		d.decorScript = Dodaj<DressLiving>("DressLiving");
		d.dressUpScript = dress;
		d.vremeText = s.vremeText;
		d.eyeLocRight = s.delovi["EyeLocator"].transform;
		d.kutija = kutija;
		d.poklonCeloDugme = s.poklon;
		d.poklonVremeGame = s.vremeText.gameObject;
		d.grebanjeEfekat = Scena.Objekat("Grebanje");
		// The living room is activated only after all its fields and the flow controller are
		// wired.
		d.gameObject.SetActive(true);
	}
}
