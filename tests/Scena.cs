using UnityEngine;

/// <summary>What the tests use to build a scene's objects and play the player's taps.</summary>
public static class Scena
{
	/// <summary>A new object under roditelj; inactive when asked, so that inspector fields are set before Awake.</summary>
	public static GameObject Objekat(string ime, Transform roditelj = null, bool aktivan = true)
	{
		GameObject go = new GameObject(ime);
		go.SetActive(aktivan);
		if (roditelj != null)
		{
			go.transform.parent = roditelj;
		}
		return go;
	}

	/// <summary>A camera at (x, y, -10) under the given name and tag.</summary>
	public static Camera Kamera(string ime, string tag, float x = 0f, float y = 0f)
	{
		GameObject go = Objekat(ime);
		go.tag = tag;
		go.transform.position = new Vector3(x, y, -10f);
		return go.AddComponent<Camera>();
	}

	/// <summary>A tappable object: a unit box collider at the position.</summary>
	public static GameObject Dugme(string ime, Vector3 pozicija, Transform roditelj = null)
	{
		GameObject go = Objekat(ime, roditelj);
		go.transform.position = pozicija;
		go.AddComponent<BoxCollider>();
		return go;
	}

	/// <summary>Press on the object as the camera sees it, a frame, release, a frame.</summary>
	public static void Klik(Camera kamera, GameObject cilj, float dt = 0.02f)
	{
		Vector3 ekran = kamera.WorldToScreenPoint(cilj.transform.position);
		Host.MouseDown(ekran);
		Host.Frame(dt);
		Host.MouseUp(ekran);
		Host.Frame(dt);
	}

	/// <summary>The back key in the next frame.</summary>
	public static void Nazad(float dt = 0.02f)
	{
		Host.Key(KeyCode.Escape);
		Host.Frame(dt);
	}

	/// <summary>n inactive objects named ime0, ime1, ... under roditelj.</summary>
	public static GameObject[] Niz(string ime, int n, Transform roditelj = null)
	{
		GameObject[] niz = new GameObject[n];
		for (int i = 0; i < n; i++)
		{
			niz[i] = Objekat(ime + i, roditelj, false);
		}
		return niz;
	}

	/// <summary>A KontrolaZvuka with n sound sources, sound i being zvuci[i].</summary>
	public static KontrolaZvuka Zvuci(int n)
	{
		GameObject go = Objekat("SoundController");
		KontrolaZvuka kz = go.AddComponent<KontrolaZvuka>();
		kz.zvuci = new AudioSource[n];
		for (int i = 0; i < n; i++)
		{
			kz.zvuci[i] = go.AddComponent<AudioSource>();
		}
		return kz;
	}

	/// <summary>A room's KontrolaProtokaKrozEkrane: 3D rooms (room objects under sobe3D[0]), HUD rooms (buttons under
	/// sobe2D[0]), full screens, dialogs, bubbles, the reward dialog and the loader, all as its code indexes them.</summary>
	public static KontrolaProtokaKrozEkrane Tok(TipSobe soba, KontrolaAnimacija animacije, KontrolaZvuka zvuci)
	{
		GameObject go = Objekat("KontrolaProtokaKrozEkrane", null, false);
		KontrolaProtokaKrozEkrane tok = go.AddComponent<KontrolaProtokaKrozEkrane>();
		tok.aktivnaSoba = soba;
		tok.animacije = animacije;
		tok.kontrolaBubbles = Objekat("KontrolaBubbles").AddComponent<KontrolaBubbles>();
		tok.kontrolaBubbles.animacije = animacije;
		tok.kontrolaBubbles.bubbles = Niz("Bubble", 12);
		tok.kontrolaBubbles.bubblesNovi = Niz("BubbleNovi", 12);
		tok.fullscreenEkrani = Objekat("KontrolaFullScreenEkrana").AddComponent<KontrolaFullScreenEkrana>();
		tok.fullscreenEkrani.ekraniFullScreen = Niz("Ekran", 21);
		tok.dijalozi = Objekat("KontrolaDijaloga").AddComponent<KontrolaDijaloga>();
		tok.dijalozi.dijaloziSvi = Niz("Dijalog", 31);
		tok.dijalozi.pustiZvuk = zvuci;
		tok.ekrani3d = Objekat("Ekrani3D").AddComponent<KontrolaEkrana3D>();
		tok.ekrani3d.sobe3D = Niz("Soba3D", 2);
		tok.ekrani3d.sve3D = Objekat("Sve3D");
		tok.hudEkrani = Objekat("EkraniHUD").AddComponent<KontrolaEkranaHUD>();
		tok.hudEkrani.sobe2D = Niz("SobaHUD", 3);
		tok.ZajednickoZaSobe = Objekat("ZajednickoZaSobe");
		tok.mainRoom = Objekat("MainRoom");
		tok.mainLoader = Objekat("Loader", null, false);
		tok.rewardText = Objekat("RewardText").AddComponent<TextMesh>();
		tok.rewardObjekti = Niz("RewardIkona", 2);
		go.SetActive(true);
		return tok;
	}

	/// <summary>The egg screen on go (inactive), with its reward objects and texts.</summary>
	public static EggsCollectedEkran EkranJaja(GameObject go, KontrolaProtokaKrozEkrane tok, KontrolaZvuka zvuci, Camera hud)
	{
		EggsCollectedEkran ekran = go.AddComponent<EggsCollectedEkran>();
		ekran.kontrolaProtoka = tok;
		ekran.kojiZvuk = zvuci;
		ekran.HudCamera = hud;
		ekran.jajeGlavnoMat = new Material();
		ekran.coinsReward = Objekat("CoinsReward", go.transform, false);
		ekran.outfitReward = Objekat("OutfitReward", go.transform, false);
		ekran.coinsText = Objekat("CoinsText", go.transform).AddComponent<TextMesh>();
		ekran.coinsText2 = Objekat("CoinsText2", go.transform).AddComponent<TextMesh>();
		ekran.outfitText = Objekat("OutfitText", go.transform).AddComponent<TextMesh>();
		ekran.outfitText2 = Objekat("OutfitText2", go.transform).AddComponent<TextMesh>();
		ekran.dressLocalization = go.AddComponent<DressUpLocalization>();
		ekran.efekat1 = Objekat("Efekat1", go.transform, false);
		ekran.efekat2 = Objekat("Efekat2", go.transform, false);
		return ekran;
	}

	/// <summary>The persistent Komunikacija as the start builds it, started; its textures small, so fast to encode.</summary>
	public static GameObject Komunikacija()
	{
		GameObject go = Pokretanje.NapraviKomunikaciju(4, 4);
		Host.Frame(0.02f);
		return go;
	}
}
