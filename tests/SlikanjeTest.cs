using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class SlikanjeTest
{
	Camera kamera, hud;
	KontrolaProtokaKrozEkrane protok;
	SlikanjeSaKameru slikanje;
	KontrolaModelaSlikanje model;
	GameObject hudKamere, hudSobe, senka;

	/// <summary>A room with the photo-with-the-pet screen closed: the pet, the screen's 3D part (the camera picture and
	/// the model control) and its HUD, the room screenshot, the room flow; the device's cameras as given.</summary>
	void Soba(params WebCamDevice[] kamere)
	{
		Host.Reset();
		WebCamTexture.devices = kamere;
		Komunikacija.Chartboost = false;
		SlikanjeSaKameru.klinkuoNaDugme = false;
		ScreenShotKontroler.odnosShareSlika = 0f;
		KontrolaProtokaKrozEkrane.izMiniIgrica = false;
		KontrolaProtokaKrozEkrane.otvoriDressUpNaPocetku = false;
		KontrolaProtokaKrozEkrane.kojaSoba = 0;
		Scena.Komunikacija();
		kamera = Scena.Kamera("Main Camera", "MainCamera");
		hud = Scena.Kamera("HUDCamera", "Untagged", 100f);
		KontrolaZvuka zvuk = Scena.Objekat("SoundController").AddComponent<KontrolaZvuka>();
		senka = Scena.Objekat("SenkaIspodModela");
		GameObject avatar = Scena.Objekat("Avatar", null, false);
		KontrolaAnimacija animacije = avatar.AddComponent<KontrolaAnimacija>();
		animacije.avatarAnim = avatar.AddComponent<Animator>();
		avatar.SetActive(true);
		GameObject dete = Scena.Objekat("AvatarDete", avatar.transform);
		Scena.Dugme("3DModelKol", Vector3.zero, dete.transform).SetActive(false);

		GameObject kamera3D = Scena.Objekat("Kamera3D", null, false);
		GameObject sadrzaj = Scena.Objekat("Sadrzaj", kamera3D.transform);
		GameObject slikaPrava = Scena.Objekat("SlikaPrava", sadrzaj.transform);
		model = Scena.Objekat("Model", sadrzaj.transform).AddComponent<KontrolaModelaSlikanje>();
		model.Avatar = avatar.transform;
		model.AvatarDete = dete.transform;
		model.avatarAnimator = animacije.avatarAnim;
		model.modelCollider = GameObject.Find("AvatarDete").transform.GetChild(0).gameObject;
		model.kontrolaAnimacija = animacije;
		model.MainKamera = kamera;
		hudKamere = Scena.Objekat("KameraHud", null, false);
		string[] imena = { "SwitchCameraDugme", "PauseDugme", "UnpauseDugme", "DonePhotoDugme", "BackDugme", "HelpDugme", "ResetDugme", "Tutorijal" };
		for (int i = 0; i < imena.Length; i++)
		{
			Scena.Dugme(imena[i], new Vector3(93f + 2f * i, -4f, 0f), hudKamere.transform);
		}
		ScreenShotKontroler slikaj = Scena.Objekat("ScreenShotKontroler").AddComponent<ScreenShotKontroler>();
		slikaj.UgasiObjekat = hudKamere;
		slikaj.SlikanaSlika1 = new Material();
		slikaj.slika = Scena.Objekat("SlikaShare");
		slikaj.shareSlikeEkran = Scena.Objekat("ShareEkran", null, false);
		slikanje = kamera3D.AddComponent<SlikanjeSaKameru>();
		Transform h = hudKamere.transform;
		slikanje.switchCameraDugme = h.Find("SwitchCameraDugme").gameObject;
		slikanje.PauseDugme = h.Find("PauseDugme").gameObject;
		slikanje.UnpauseDugme = h.Find("UnpauseDugme").gameObject;
		slikanje.Tutorijal = h.Find("Tutorijal").gameObject;
		slikanje.TutorijalDeo1 = Scena.Objekat("TutorijalDeo1", h);
		slikanje.Slika = new Material();
		slikanje.HudCamera = hud;
		slikanje.SlikaPrava = slikaPrava;
		slikanje.kojiZvuk = zvuk;
		slikanje.kontrolaModela = model;
		slikanje.slikajSkripta = slikaj;

		KontrolaFullScreenEkrana ekrani = Scena.Objekat("KontrolaFullScreenEkrana").AddComponent<KontrolaFullScreenEkrana>();
		ekrani.ekraniFullScreen = new GameObject[0];
		KontrolaEkrana3D ekrani3D = Scena.Objekat("Ekrani3D").AddComponent<KontrolaEkrana3D>();
		ekrani3D.sobe3D = new[] { Scena.Objekat("Soba3D"), kamera3D };
		ekrani3D.sve3D = Scena.Objekat("Sve3D");
		KontrolaEkranaHUD ekraniHud = Scena.Objekat("EkraniHUD").AddComponent<KontrolaEkranaHUD>();
		ekraniHud.sobe2D = new[] { hudSobe = Scena.Objekat("SobaHud"), Scena.Objekat("DecorHud"), hudKamere };
		protok = Scena.Objekat("KontrolaProtokaKrozEkrane").AddComponent<KontrolaProtokaKrozEkrane>();
		protok.aktivnaSoba = TipSobe.Spavaca;
		protok.fullscreenEkrani = ekrani;
		protok.ekrani3d = ekrani3D;
		protok.hudEkrani = ekraniHud;
		protok.animacije = animacije;
		protok.ZajednickoZaSobe = Scena.Objekat("ZajednickoZaSobe");
		protok.mainRoom = Scena.Objekat("Soba");
		slikanje.kontrolaProtoka = protok;
		Host.Frame(0.02f);
	}

	/// <summary>The room's camera button: the flow opens the screen; the camera starts after its 0.2 s.</summary>
	void OtvoriKameru()
	{
		protok.UpaliSlikanjeKameromSobu();
		Host.Frames(15, 0.02f);
	}

	[Fact]
	public void KameraSePaliSaTutorijalomJednomISlikaZaDeljenje()
	{
		Soba(new WebCamDevice("Zadnja", false));
		OtvoriKameru();
		WebCamTexture slika = (WebCamTexture)slikanje.Slika.mainTexture;
		Assert.True(slika.isPlaying);
		Assert.Equal(new Vector3(-6.7f * 720f / 1280f, -6.7f, 1f), slikanje.SlikaPrava.transform.localScale);
		Assert.False(slikanje.switchCameraDugme.activeSelf);
		Assert.True(slikanje.Tutorijal.activeSelf && slikanje.TutorijalDeo1.activeSelf);
		Scena.Klik(hud, slikanje.Tutorijal);
		Assert.False(slikanje.Tutorijal.activeSelf);

		Scena.Klik(hud, GameObject.Find("DonePhotoDugme"));
		Host.Frames(30, 0.02f);
		Assert.True(File.Exists(Application.persistentDataPath + "/EmmaTheCat/Photo01.png"));
		Assert.Equal(1280f / 720f, ScreenShotKontroler.odnosShareSlika);
		Assert.True(GameObject.Find("ShareEkran") != null && hudKamere.activeSelf);
		Assert.Contains(AndroidJavaObject.Calls, c => c.Method == "OsveziGaleriju");

		Scena.Klik(hud, GameObject.Find("BackDugme"));
		Assert.False(slika.isPlaying);
		Assert.True(hudSobe.activeSelf && !hudKamere.activeSelf && !slikanje.gameObject.activeSelf);
		OtvoriKameru();
		Assert.False(slikanje.Tutorijal.activeSelf);
		Assert.Empty(Host.Errors);
	}
}
