/*
 * Tests for the screen that takes a photo with the pet. Soba builds a bedroom with the flow
 * controller, the closed 3D camera screen, its HUD buttons and a screenshot controller. It also
 * replaces the static webcam device list, which Dispose restores. OtvoriKameru opens the screen
 * through the flow, and Klik taps HUD objects by name. Dodir feeds finger touches. The tests cover
 * the tutorial, switching cameras, pause, help, saving a shot, moving, scaling and turning the
 * pet, reset, and back.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class SlikanjeTest : IDisposable
{
	/// <summary>
	/// Kept from construction, so Dispose can restore the list that Soba replaces.
	/// </summary>
	readonly WebCamDevice[] uredjaji = WebCamTexture.devices;
	Camera kamera, hud;
	KontrolaProtokaKrozEkrane protok;
	SlikanjeSaKameru slikanje;
	KontrolaModelaSlikanje model;
	GameObject hudKamere, hudSobe, senka;

	public void Dispose()
	{
		WebCamTexture.devices = uredjaji;
	}

	/// <summary>A room, the photo-with-the-pet screen closed: the pet, the screen's 3D part and HUD, the screenshot, the flow.</summary>
	void Soba(params WebCamDevice[] kamere)
	{
		Host.Reset();
		WebCamTexture.devices = kamere;
		// These statics change where the flow goes and what the screen does on opening, so each
		// room starts with them false.
		Komunikacija.Chartboost = SlikanjeSaKameru.klinkuoNaDugme = KontrolaProtokaKrozEkrane.izMiniIgrica = KontrolaProtokaKrozEkrane.otvoriDressUpNaPocetku = false;
		KontrolaProtokaKrozEkrane.kojaSoba = 0;
		// Cleared so the test can see the ratio written by taking a screenshot.
		ScreenShotKontroler.odnosShareSlika = 0f;
		Scena.Komunikacija();
		kamera = Scena.Kamera("Main Camera", "MainCamera");
		hud = Scena.Kamera("HUDCamera", "Untagged", 100f);
		senka = Scena.Objekat("SenkaIspodModela");
		GameObject avatar = Scena.Objekat("Avatar");
		KontrolaAnimacija animacije = avatar.AddComponent<KontrolaAnimacija>();
		animacije.avatarAnim = avatar.AddComponent<Animator>();
		GameObject dete = Scena.Objekat("AvatarDete", avatar.transform);
		GameObject kolajder = Scena.Dugme("3DModelKol", Vector3.zero, dete.transform);
		kolajder.SetActive(false);

		// The 3D part starts inactive. It is listed as the second 3D room below, so the flow
		// switches it on when the camera opens and off on back.
		GameObject kamera3D = Scena.Objekat("Kamera3D", null, false);
		Transform sadrzaj = Scena.Objekat("Sadrzaj", kamera3D.transform).transform;
		slikanje = kamera3D.AddComponent<SlikanjeSaKameru>();
		slikanje.SlikaPrava = Scena.Objekat("SlikaPrava", sadrzaj);
		model = Scena.Objekat("Model", sadrzaj).AddComponent<KontrolaModelaSlikanje>();
		model.Avatar = avatar.transform;
		model.AvatarDete = dete.transform;
		model.avatarAnimator = animacije.avatarAnim;
		model.modelCollider = kolajder;
		model.kontrolaAnimacija = animacije;
		model.MainKamera = kamera;
		hudKamere = Scena.Objekat("KameraHud", null, false);
		// The buttons sit in a row at x 93 + 2i on y -4. Fields are wired by child index (0, 1, 2,
		// 7), so this order must stay.
		string[] imena = { "SwitchCameraDugme", "PauseDugme", "UnpauseDugme", "DonePhotoDugme", "BackDugme", "HelpDugme", "ResetDugme", "Tutorijal" };
		for (int i = 0; i < imena.Length; i++)
		{
			Scena.Dugme(imena[i], new Vector3(93f + 2f * i, -4f, 0f), hudKamere.transform);
		}
		Transform h = hudKamere.transform;
		slikanje.switchCameraDugme = h.GetChild(0).gameObject;
		slikanje.PauseDugme = h.GetChild(1).gameObject;
		slikanje.UnpauseDugme = h.GetChild(2).gameObject;
		slikanje.Tutorijal = h.GetChild(7).gameObject;
		slikanje.TutorijalDeo1 = Scena.Objekat("TutorijalDeo1", h);
		slikanje.Slika = new Material();
		slikanje.HudCamera = hud;
		slikanje.kojiZvuk = Scena.Objekat("SoundController").AddComponent<KontrolaZvuka>();
		slikanje.kontrolaModela = model;
		ScreenShotKontroler slikaj = slikanje.slikajSkripta = Scena.Objekat("ScreenShotKontroler").AddComponent<ScreenShotKontroler>();
		slikaj.UgasiObjekat = hudKamere;
		slikaj.SlikanaSlika1 = new Material();
		slikaj.slika = Scena.Objekat("SlikaShare");
		slikaj.shareSlikeEkran = Scena.Objekat("ShareEkran", null, false);

		protok = slikanje.kontrolaProtoka = Scena.Objekat("KontrolaProtokaKrozEkrane").AddComponent<KontrolaProtokaKrozEkrane>();
		protok.aktivnaSoba = TipSobe.Spavaca;
		protok.animacije = animacije;
		protok.fullscreenEkrani = protok.gameObject.AddComponent<KontrolaFullScreenEkrana>();
		protok.fullscreenEkrani.ekraniFullScreen = new GameObject[0];
		protok.ekrani3d = protok.gameObject.AddComponent<KontrolaEkrana3D>();
		protok.ekrani3d.sobe3D = new[] { Scena.Objekat("Soba3D"), kamera3D };
		protok.ekrani3d.sve3D = Scena.Objekat("Sve3D");
		protok.hudEkrani = protok.gameObject.AddComponent<KontrolaEkranaHUD>();
		// The camera HUD is the third HUD room. Opening the camera shows it and hides SobaHud, and
		// back reverses this.
		protok.hudEkrani.sobe2D = new[] { hudSobe = Scena.Objekat("SobaHud"), Scena.Objekat("DecorHud"), hudKamere };
		protok.ZajednickoZaSobe = Scena.Objekat("ZajednickoZaSobe");
		protok.mainRoom = Scena.Objekat("Soba");
		// One frame lets the new components run their start-up code before a test acts.
		Host.Frame(0.02f);
	}

	// The room's camera button; the camera starts after 0.2 s.
	void OtvoriKameru()
	{
		// Fifteen frames of 0.02 s (0.3 s) pass the 0.2 s delay before the camera starts.
		protok.UpaliSlikanjeKameromSobu();
		Host.Frames(15, 0.02f);
	}

	void Klik(string ime)
	{
		Scena.Klik(hud, GameObject.Find(ime));
	}

	[Fact]
	public void KameraSePaliSaTutorijalomJednomISlikaZaDeljenje()
	{
		Soba(new WebCamDevice("Zadnja", false));
		OtvoriKameru();
		WebCamTexture slika = (WebCamTexture)slikanje.Slika.mainTexture;
		Assert.True(slika.isPlaying);
		// The x scale -6.7 × 720 / 1280 (about -3.77) keeps the picture's proportions. The back
		// camera uses y -6.7.
		Assert.Equal(new Vector3(-6.7f * 720f / 1280f, -6.7f, 1f), slikanje.SlikaPrava.transform.localScale);
		// With only one device, the switch button stays hidden.
		Assert.False(slikanje.switchCameraDugme.activeSelf);
		Assert.True(slikanje.Tutorijal.activeSelf && slikanje.TutorijalDeo1.activeSelf);
		Klik("Tutorijal");
		Assert.False(slikanje.Tutorijal.activeSelf);

		Klik("DonePhotoDugme");
		Host.Frames(30, 0.02f);
		// Taking a photo writes Photo01.png under the game's folder and stores the 1280 / 720
		// ratio for sharing.
		Assert.True(File.Exists(Application.persistentDataPath + "/EmmaTheCat/Photo01.png"));
		Assert.Equal(1280f / 720f, ScreenShotKontroler.odnosShareSlika);
		Assert.True(GameObject.Find("ShareEkran") != null && hudKamere.activeSelf);

		Klik("BackDugme");
		Assert.False(slika.isPlaying);
		Assert.True(hudSobe.activeSelf && !hudKamere.activeSelf && !slikanje.gameObject.activeSelf);
		// The tutorial does not appear on the second opening.
		OtvoriKameru();
		Assert.False(slikanje.Tutorijal.activeSelf);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void DugmadKamereMenjajuKameruPauzirajuIPomazu()
	{
		Soba(new WebCamDevice("Zadnja", false), new WebCamDevice("Prednja", true));
		OtvoriKameru();
		// With two devices, the one flagged as front-facing is chosen first. Its picture uses y
		// +6.7 instead of -6.7.
		Assert.Equal("Prednja", slikanje.deviceName);
		Assert.Equal(new Vector3(-6.7f * 720f / 1280f, 6.7f, 1f), slikanje.SlikaPrava.transform.localScale);
		// Back while the tutorial is up closes only the tutorial and leaves the camera screen
		// open.
		Scena.Nazad();
		Assert.True(!slikanje.Tutorijal.activeSelf && slikanje.gameObject.activeSelf);

		WebCamTexture prednja = (WebCamTexture)slikanje.Slika.mainTexture;
		Klik("SwitchCameraDugme");
		Host.Frames(15, 0.02f);
		Assert.Equal("Zadnja", ((WebCamTexture)slikanje.Slika.mainTexture).deviceName);
		// Switching cameras stops the texture that was playing before.
		Assert.False(prednja.isPlaying);

		Klik("PauseDugme");
		// Pause hides its own button, shows Unpause, and disables the pet's animator. Unpause
		// reverses all three.
		Assert.True(!slikanje.PauseDugme.activeSelf && slikanje.UnpauseDugme.activeSelf && !model.avatarAnimator.enabled);
		Klik("UnpauseDugme");
		Assert.True(slikanje.PauseDugme.activeSelf && !slikanje.UnpauseDugme.activeSelf && model.avatarAnimator.enabled);

		Klik("HelpDugme");
		Assert.True(slikanje.Tutorijal.activeSelf);
		// The first back closes the help tutorial. The second leaves the screen and stops the
		// camera.
		Scena.Nazad();
		Scena.Nazad();
		Assert.False(((WebCamTexture)slikanje.Slika.mainTexture).isPlaying);
		Assert.True(hudSobe.activeSelf && !slikanje.gameObject.activeSelf);
		Assert.Empty(Host.Errors);
	}

	static Touch Prst(int id, Vector3 p, TouchPhase faza)
	{
		return new Touch { fingerId = id, position = p, phase = faza };
	}

	// The engine fills the mouse position from the first finger.
	static void Dodir(params Touch[] prsti)
	{
		if (prsti.Length > 0)
		{
			Host.MouseMove(prsti[0].position);
		}
		Host.Touches(prsti);
		Host.Frame(0.02f);
	}

	[Fact]
	public void LjubimacSeVuceJednimPrstomADvaGaSkalirajuIOkrecu()
	{
		Soba(new WebCamDevice("Zadnja", false));
		OtvoriKameru();
		Klik("Tutorijal");
		Assert.False(senka.activeSelf);
		// Opening the camera hides the shadow and sets animation number 53.
		Assert.Equal(53, model.avatarAnimator.GetInteger("BrojAnimacije"));

		Vector3 p = kamera.WorldToScreenPoint(Vector3.zero);
		Dodir(Prst(0, p, TouchPhase.Began));
		// With this camera, a move of 72 pixels shifts the pet by one world unit along x.
		p.x += 72f;
		Dodir(Prst(0, p, TouchPhase.Moved));
		Dodir();
		Assert.Equal(1f, model.Avatar.position.x, 4);

		Dodir(Prst(0, p, TouchPhase.Began));
		// The second finger starts 72 pixels to the right, then moves to 720 pixels away at 0.5236
		// rad (30 degrees). The asserted results are a scale of 2.5 and a 30-degree turn, while
		// the pet's position stays unchanged.
		Dodir(Prst(0, p, TouchPhase.Stationary), Prst(1, p + new Vector3(72f, 0f, 0f), TouchPhase.Began));
		Dodir(Prst(0, p, TouchPhase.Stationary), Prst(1, p + new Vector3(Mathf.Cos(0.5236f), Mathf.Sin(0.5236f), 0f) * 720f, TouchPhase.Moved));
		Dodir();
		Assert.Equal(2.5f, model.AvatarDete.localScale.x);
		Assert.Equal(30f, model.Avatar.rotation.eulerAngles.x, 1);
		Assert.Equal(1f, model.Avatar.position.x, 4);

		// Reset puts the pet back at its local origin with scale 1.
		Klik("ResetDugme");
		Assert.True(model.Avatar.localPosition == Vector3.zero && model.AvatarDete.localScale.x == 1f);
		// Leaving the screen shows the shadow again.
		Klik("BackDugme");
		Assert.True(senka.activeSelf);
		Assert.Empty(Host.Errors);
	}
}
