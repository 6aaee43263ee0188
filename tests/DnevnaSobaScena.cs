using System.Collections.Generic;
using UnityEngine;

/// <summary>The living room (2/24) or bedroom (17/27) as its scene holds it, with the persistent Komunikacija and scene 1's
/// loader. HUD buttons (HudCamera at x = 100) sit right of the screen's middle, the pet's parts (MainCamera) left of it.</summary>
public class DnevnaSobaScena
{
	public static DnevnaSobaScena s;
	public KontrolaProtokaKrozEkrane protok;
	public Animator avatar;
	public Camera hud, kamera;
	public AudioSource[] zvuci = new AudioSource[60], pozadina = new AudioSource[3];
	public GameObject[] ekrani = new GameObject[21], dijalozi = new GameObject[31], sobe2D = new GameObject[3], sobe3D = new GameObject[2];
	public GameObject[] bubbles = new GameObject[12], novi = new GameObject[12], odeca = new GameObject[4], ikone = new GameObject[2];
	public GameObject sve3D, zajednicko, loader, poklon, poklonVreme, kovceg, grebanje;
	public TextMesh rewardText, vremeText, potioni;
	public Transform model, usta;
	public readonly Dictionary<string, GameObject> dugmad = new Dictionary<string, GameObject>(), delovi = new Dictionary<string, GameObject>();

	public static void ResetujStatike()
	{
		Komunikacija.prikaziDaily = Komunikacija.upaliVolumeEkran = Komunikacija.updateDostupan = Komunikacija.Chartboost = false;
		Komunikacija.imaVideoReklame = Komunikacija.imaNativeAd = Komunikacija.enableNativeInterstitial = Komunikacija.imaNativeAdInterstitial = false;
		KontrolaProtokaKrozEkrane.izMiniIgrica = KontrolaProtokaKrozEkrane.otvoriDressUpNaPocetku = false;
		KontrolaProtokaKrozEkrane.odakleReward = "Video";
		KontrolaAnimacija.zabranaKlika = KontrolaAnimacija.PromenioOutfit = KontrolaAnimacija.RadujeSeZbogPromeneDekora = KontrolaAnimacija.BioUManikir = false;
		KontrolaEnergija.bolestanJe = KontrolaEnergija.gladanJe = KontrolaEnergija.smorenJe = KontrolaEnergija.umoranJe = false;
		LevelUpEkran.posleLevelUp = SkriptaZAStanjeTakeASelfie.aktivnaAnimSelfie = KontrolaDijaloga.aktivanDijalog = SpavacaSoba.spavaAvatar = false;
		MedjuScenaLoader.sceneForLoadMedjuscena = 1;
	}

	/// <summary>Loads scene n as the game gets there, and runs the frame its objects start in.</summary>
	public static DnevnaSobaScena Ucitaj(int scena)
	{
		if (GameObject.Find("Komunikacija") == null)
		{
			GameObject go = Scena.Objekat("Komunikacija", null, false);
			Komunikacija kom = go.AddComponent<Komunikacija>();
			kom.tekturaZaNokti = kom.tekturaZaNoktiBezStikera = kom.tekturaMaskaZaGlitter = kom.tekturaZaSminku = kom.tekturaZaSminkuGlitter = new Texture2D(8, 8);
			kom.nativeInterstitial = Scena.Objekat("NativeInterstitial", go.transform, false);
			go.SetActive(true);
		}
		Host.OnSceneLoad = n =>
		{
			if (n == 1)
			{
				new GameObject("MedjuScena").AddComponent<BeetweenScenesManager>();
			}
			else if (n == 2 || n == 24 || n == 17 || n == 27)
			{
				Napravi(n == 17 || n == 27);
			}
		};
		Application.LoadLevel(scena);
		Host.Frames(2, 0.02f);
		return s;
	}

	/// <summary>Frames until the loader has gone through scene 1 to the scene it was given.</summary>
	public static int SledecaScena()
	{
		Host.Frames(5, 0.02f);
		return Application.loadedLevel;
	}

	/// <summary>A tap on a HUD button or a part of the pet, each seen through its own camera.</summary>
	public void Tapni(string ime, float dt = 0.02f)
	{
		bool naHudu = dugmad.ContainsKey(ime);
		Scena.Klik(naHudu ? hud : kamera, naHudu ? dugmad[ime] : delovi[ime], dt);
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
		s = new DnevnaSobaScena();
		s.hud = Scena.Kamera("HudCamera", "Untagged", 100f);
		s.kamera = Scena.Kamera("Main Camera", "MainCamera");
		s.kamera.gameObject.AddComponent<MoveHipnotised>();
		GameObject go = Scena.Objekat("SoundController"), bg = Scena.Objekat("BackgroundSounds");
		for (int i = 0; i < s.zvuci.Length; i++)
		{
			s.zvuci[i] = go.AddComponent<AudioSource>();
		}
		for (int i = 0; i < s.pozadina.Length; i++)
		{
			s.pozadina[i] = bg.AddComponent<AudioSource>();
		}
		KontrolaZvuka kz = go.AddComponent<KontrolaZvuka>();
		kz.zvuci = s.zvuci;
		bg.AddComponent<BackgroundSounds>().zvuciPozadine = s.pozadina;
		KontrolaAnimacija ka = Dodaj<KontrolaAnimacija>("Avatar");
		ka.avatarAnim = s.avatar = ka.gameObject.AddComponent<Animator>();
		ka.zvuci = kz;

		s.sve3D = Scena.Objekat("Sve3D");
		s.sobe3D[0] = Scena.Objekat("Soba3D", s.sve3D.transform);
		s.sobe3D[1] = Scena.Objekat("Slikanje3D", s.sve3D.transform);
		string[] delovi = { "GlavaKol", "StomakKol", "UvoLevoKol", "UvoDesnoKol", "NogaLevaKol", "NogaDesnaKol", "RepKol", "Kapa_5_Propeler", "EyeLocator", "EyeLocatorLeft", "GameKonzola", "Platno" };
		float[] x = { -4f, -4f, -5.5f, -2.5f, -5f, -3f, -1.5f, -4f, -7f, -7f, -7f, -7f }, y = { 2.5f, 0.5f, 3.6f, 3.6f, -1.5f, -1.5f, -0.5f, 4.3f, 2.5f, 1f, -1f, -2.5f };
		for (int i = 0; i < delovi.Length; i++)
		{
			s.delovi[delovi[i]] = Scena.Dugme(delovi[i], new Vector3(x[i], y[i], 0f), s.sobe3D[0].transform);
		}
		s.model = Scena.Objekat("Panda", s.sobe3D[0].transform).transform;
		s.usta = Scena.Objekat("Usta", s.model).transform;
		s.grebanje = Scena.Objekat("Grebanje");
		s.delovi["Prazno"] = Scena.Objekat("Prazno");
		s.delovi["Prazno"].transform.position = new Vector3(-7.5f, -4.2f, 0f);

		KontrolaEkranaHUD kh = Dodaj<KontrolaEkranaHUD>("HUD");
		kh.sobe2D = Deca(s.sobe2D, "HudSoba", kh.transform);
		s.poklon = Scena.Objekat("PoklonCeloDugme", s.sobe2D[0].transform);
		s.vremeText = Dodaj<TextMesh>("PoklonVreme", s.poklon.transform);
		s.poklonVreme = s.vremeText.gameObject;
		s.kovceg = Scena.Objekat("Kovceg", s.sobe2D[0].transform, false);
		s.kovceg.AddComponent<Animator>();
		KutijaKontrola kutija = s.kovceg.AddComponent<KutijaKontrola>();
		string[] dugmad = { "KuhinjaSobaDugme", "SettingsDugme", "DecorDugme", "ScreenshotDugme", "RecordVideosDugme", "Animacija3Dugme", "Animacija4Dugme", "KlavirSobaDugme", "PotionsDugme", "Animacija2Dugme", "KovcegCeoDugme" };
		for (int i = 0; i < dugmad.Length; i++)
		{
			Transform r = i == 9 ? s.poklon.transform : i == 10 ? s.kovceg.transform : s.sobe2D[0].transform;
			s.dugmad[dugmad[i]] = Scena.Dugme(dugmad[i], new Vector3(101f + (i % 6) * 1.3f, 4f - (i / 6) * 1.3f, 0f), r);
		}
		Dodaj<AnimacijaSanta>("Santa").kutija = kutija;
		for (int i = 0; i < 3; i++)
		{
			kh.sobe2D[i].SetActive(true);
		}

		KontrolaFullScreenEkrana kf = Dodaj<KontrolaFullScreenEkrana>("KontrolaFullScreenEkrana");
		kf.ekraniFullScreen = Deca(s.ekrani, "Ekran", kf.transform);
		KontrolaDijaloga kd = Dodaj<KontrolaDijaloga>("KontrolaDijaloga");
		kd.dijaloziSvi = Deca(s.dijalozi, "Dijalog", kd.transform);
		s.rewardText = Dodaj<TextMesh>("RewardText", s.dijalozi[6].transform);
		s.ikone[0] = Scena.Objekat("Coins", s.dijalozi[6].transform);
		s.ikone[1] = Scena.Objekat("Potion", s.dijalozi[6].transform);
		Deca(s.odeca, "Odeca", s.dijalozi[28].transform);
		GameObject bubblesGo = Scena.Objekat("KontrolaBubbles", null, false);
		KontrolaBubbles kb = bubblesGo.AddComponent<KontrolaBubbles>();
		GameObject pg = Scena.Objekat("KontrolaProtokaKrozEkrane", null, false);
		KontrolaProtokaKrozEkrane p = s.protok = pg.AddComponent<KontrolaProtokaKrozEkrane>();
		Transform mesto = Scena.Objekat("PozicijaBubble").transform;
		mesto.position = new Vector3(104f, -3.6f, 0f);
		string[] ikonice = { "IcoKuhinjaBubble", "IcoKupatiloBubble", "IcoBolestanBuuble", "IcoSmorenBubble", "MashaDugme", "Dog2Dugme", "LadyDogDugme", "nativeAdDugme" };
		Deca(s.bubbles, "Bubble", null);
		Deca(s.novi, "BubbleNovi", null);
		for (int i = 0; i < 4; i++)
		{
			foreach (GameObject b in new[] { s.bubbles[i], s.novi[i] })
			{
				b.transform.position = mesto.position;
				Scena.Dugme(ikonice[b == s.bubbles[i] ? i : i + 4], mesto.position, b.transform);
				PozicijaBubbles pb = b.AddComponent<PozicijaBubbles>();
				pb.pozicijaDefault = mesto;
				pb.HudCamera = s.hud;
				pb.kojiZvuk = kz;
				pb.kontrolaProtoka = p;
			}
		}
		s.bubbles[1].AddComponent<UgasiGameObjekatNaVreme>().vreme = 3f;
		kb.bubbles = s.bubbles;
		kb.bubblesNovi = s.novi;
		kf.animacije = kd.animacije = kb.animacije = ka;
		kf.bubbleKontrola = kd.bubbleKontrola = kh.bubbleKontrola = kb;
		kf.pustiZvuk = kd.pustiZvuk = kz;
		kd.sve3D = s.sve3D;
		bubblesGo.SetActive(true);
		KontrolaEkrana3D k3 = Dodaj<KontrolaEkrana3D>("Ekrani3D");
		k3.sobe3D = s.sobe3D;
		k3.sve3D = s.sve3D;

		s.loader = Scena.Objekat("MainLoader", null, false);
		s.loader.AddComponent<MedjuScenaLoader>().loader_bar = Scena.Objekat("loader_bar", s.loader.transform).transform;
		LevelKontroler lk = Dodaj<LevelKontroler>("LevelController");
		lk.specialOffer = Scena.Objekat("SpecialOffer");
		Dodaj<CoinsKontroler>("CoinsController");
		KontrolaEnergija energija = Dodaj<KontrolaEnergija>("Energija");
		ScreenShotKontroler slikaj = Dodaj<ScreenShotKontroler>("ScreenShot");
		slikaj.UgasiObjekat = kh.gameObject;
		slikaj.SlikanaSlika1 = new Material();
		slikaj.slika = Scena.Objekat("ShareSlika", s.ekrani[7].transform);
		slikaj.shareSlikeEkran = s.ekrani[7];
		EveryPlayKontrola everyPlay = Dodaj<EveryPlayKontrola>("EveryPlay");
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
		p.lvlKontroler = lk;
		p.aktivnaSoba = spavaca ? TipSobe.Spavaca : TipSobe.Dnevna;
		pg.SetActive(true);

		if (spavaca)
		{
			GameObject sg = Scena.Objekat("0Bedroom", null, false);
			SpavacaSoba ss = p.spavacaScript = sg.AddComponent<SpavacaSoba>();
			ss.animacije = ka;
			ss.HudCamera = s.hud;
			ss.MainCamera = s.kamera;
			ss.energije = energija;
			ss.zvuci = kz;
			ss.kontrolaProtokaKrozEkrane = p;
			ss.potionDugmeText = s.potioni = Dodaj<TextMesh>("PotionText");
			ss.lampeAnim = new GameObject[0];
			ss.decorScript = Dodaj<DressBedRoom>("DressBedRoom");
			ss.dressUpScript = dress;
			ss.videoIcon = Scena.Objekat("VideoIcon");
			ss.coinsIcon = Scena.Objekat("CoinsIcon");
			sg.SetActive(true);
			return;
		}
		GameObject dg = Scena.Objekat("0LivingRoom", null, false);
		DnevnaSoba d = dg.AddComponent<DnevnaSoba>();
		d.Panda3DModel = d.Velicina3DModela = s.model;
		d.pozicijaUsta = s.usta;
		d.avatarAnim = s.avatar;
		d.HudCamera = s.hud;
		d.MainCamera = s.kamera;
		d.kontrolaProtokaKrozEkrane = p;
		d.energije = energija;
		d.animacije = ka;
		d.zvuci = kz;
		d.slikaj = slikaj;
		d.everyPlay = everyPlay;
		d.kovceg = s.kovceg;
		d.slikaNaPlatno = new Material();
		d.scaleModelaDnevna = new Vector3[] { Vector3.one * 0.6f, Vector3.one * 0.8f, Vector3.one };
		d.decorScript = Dodaj<DressLiving>("DressLiving");
		d.dressUpScript = dress;
		d.animacijeKonzola = d.ikoniceMiniGamesDugme = new GameObject[0];
		d.vremeText = s.vremeText;
		d.eyeLocRight = s.delovi["EyeLocator"].transform;
		d.eyeLocLeft = s.delovi["EyeLocatorLeft"].transform;
		d.kutija = kutija;
		d.poklonCeloDugme = s.poklon;
		d.poklonVremeGame = s.poklonVreme;
		d.grebanjeEfekat = s.grebanje;
		dg.SetActive(true);
	}
}
