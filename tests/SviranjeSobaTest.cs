/*
 * Drives scene 20 through the fake host: Napravi builds the piano room with the music room nested
 * under it, 16 note sounds and 16 note buttons in a 4×4 grid. Tests step frames with Melodija to
 * record which notes the room lights, then replay them by touch to check correct and wrong
 * answers, coin payouts, the photo, the piano's timed coin and an egg. Dodir, Zvuk and Jacina turn
 * a note number into a touch, its audio source and the mixer volume. The constructor resets the
 * host and the static coin count to 100 before each test.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Audio;
using Xunit;

/// <summary>The music and piano rooms (scene 20): notes, the melody game, the photo, the piano's coins, an egg.</summary>
public class SviranjeSobaTest
{
	GameObject komunikacija;
	Camera hud;
	KontrolaZvuka zvuci;
	SviranjeKlaviraSoba klavir;
	SviranjeSoba soba;
	/// <summary>
	/// Seventeen slots so note[n] is the button for note n; slot 0 stays empty.
	/// </summary>
	GameObject[] note = new GameObject[17];

	public SviranjeSobaTest()
	{
		Host.Reset();
		Komunikacija.Chartboost = false;
		CoinsKontroler.brojKoina = 100;
		ScreenShotKontroler.odnosShareSlika = 0f;
	}

	/// <summary>Scene 20: the piano room, the music room under it with its 16 notes.</summary>
	void Napravi()
	{
		komunikacija = Pokretanje.NapraviKomunikaciju();
		Application.LoadLevel(20);
		Host.Frame(0.02f);
		hud = Scena.Kamera("HudCamera", "Untagged");
		zvuci = Scena.Zvuci(3);
		// The root stays inactive until every field below is set, and the music room under it
		// activates with it.
		GameObject go = Scena.Objekat("SviranjeKlaviraSoba", null, false);
		klavir = go.AddComponent<SviranjeKlaviraSoba>();
		klavir.kojiZvuk = zvuci;
		klavir.novcic = Scena.Objekat("Novcic", go.transform, false);
		Scena.Objekat("NovcicSlika", klavir.novcic.transform);
		klavir.zvezdiceEfekat = Scena.Objekat("ZvezdiceEfekat", null, false);
		GameObject s = Scena.Objekat("SviranjeSoba", go.transform);
		soba = s.AddComponent<SviranjeSoba>();
		soba.HudCamera = hud;
		soba.kojiZvuk = zvuci;
		soba.AvatarAnimVeliki = Scena.Objekat("AvatarVeliki", s.transform, false).AddComponent<Animator>();
		soba.ziceAnimatori = new Animator[4];
		for (int i = 0; i < 4; i++)
		{
			soba.ziceAnimatori[i] = Scena.Objekat("Zica" + i, s.transform).AddComponent<Animator>();
		}
		soba.gradientPar = new Gradient();
		// One particle system serves as both the left and right effect.
		soba.parLevo = soba.parDesno = s.AddComponent<ParticleSystem>();
		soba.mixer = new AudioMixer();
		soba.Note = new AudioSource[16];
		for (int i = 0; i < 16; i++)
		{
			soba.Note[i] = s.AddComponent<AudioSource>();
			// Column i % 4 sets x from -6 in steps of 1.5, row i / 4 sets y from -3; for example i
			// = 5 gives Nota6 at (-4.5, -1.5).
			note[i + 1] = Scena.Dugme("Nota" + (i + 1), new Vector3(-6f + i % 4 * 1.5f, -3f + i / 4 * 1.5f, 0f), s.transform);
		}
		soba.efektiNote = Scena.Niz("EfekatNote", 16, s.transform);
		soba.greskaGame = Scena.Objekat("GreskaGame", s.transform, false);
		soba.pogodakGame = Scena.Objekat("PogodakGame", s.transform, false);
		soba.slika = Scena.Objekat("Slika", null, false);
		soba.SlikanaSlika1 = new Material();
		soba.UgasiObjekat = Scena.Objekat("HUD");
		soba.shareSlikeEkran = Scena.Objekat("ShareEkran", null, false);
		soba.eggEkran = Scena.Objekat("EggsCollectedEkran", null, false);
		go.SetActive(true);
		Host.Frame(0.02f);
	}

	/// <summary>A finger on the object in this phase for a frame, then a frame without touches.</summary>
	void Dodir(GameObject cilj, TouchPhase faza)
	{
		// The touch is placed at the object's screen point through the HUD camera, and two frames
		// let the room react and then see the touch end.
		Host.Touches(new Touch { fingerId = 0, position = hud.WorldToScreenPoint(cilj.transform.position), phase = faza });
		Host.Frames(2, 0.02f);
	}

	/// <summary>Frames while the room plays n notes; the notes it lit, in order (each light put out once seen).</summary>
	List<int> Melodija(int n, float pocetak = 1.2f)
	{
		List<int> lista = new List<int>();
		// With the defaults and n = 2 this runs about (1.2 + 2.4) / 0.05 + 2 = 74 frames of 0.05
		// s, long enough for the whole melody.
		for (int f = 0; f < (pocetak + 1.2f * n) / 0.05f + 2; f++)
		{
			Host.Frame(0.05f);
			for (int i = 0; i < 16; i++)
			{
				if (soba.efektiNote[i].activeSelf)
				{
					lista.Add(i + 1);
					// The light is turned off once counted, so a note is only recorded again if
					// the room lights it again.
					soba.efektiNote[i].SetActive(false);
				}
			}
		}
		return lista;
	}

	AudioSource Zvuk(int n)
	{
		// Buttons and sounds are laid out differently: the index is column × 4 + 3 − row, so note
		// 1 maps to 3, note 6 to 6 and note 16 to 12.
		return soba.Note[(n - 1) % 4 * 4 + 3 - (n - 1) / 4];
	}

	float Jacina()
	{
		return soba.mixer.values["ViolinaVolume"];
	}

	[Fact]
	public void NotaSviPaKlizanjeSviriDrugu()
	{
		Napravi();
		List<int> melodija = Melodija(2);
		// The second note is the next one up, wrapping 16 to 1.
		int prva = melodija[0], druga = prva % 16 + 1;

		Dodir(note[prva], TouchPhase.Began);
		Assert.True(Zvuk(prva).isPlaying);
		// The string animator for a note is chosen by its column.
		Assert.True(soba.ziceAnimatori[(prva - 1) % 4].GetBool("OkiniZicu"));
		// The mixer volume goes to -29 after one note and -28 after a slide to the second; after
		// 50 frames it settles at -30, with the second note at full volume and the first faded
		// out.
		Assert.Equal(-29f, Jacina());
		Dodir(note[druga], TouchPhase.Moved);
		Assert.True(Zvuk(druga).isPlaying);
		Assert.Equal(-28f, Jacina());
		Host.Frames(50, 0.02f);
		Assert.Equal(1f, Zvuk(druga).volume);
		Assert.True(Zvuk(prva).volume < 0.01f);
		Assert.Equal(-30f, Jacina());
	}

	[Fact]
	public void PonovljenaMelodijaPlacaDvaNovcicaIProduzavaSe()
	{
		Napravi();
		Dodir(note[1], TouchPhase.Began);
		List<int> melodija = Melodija(2);
		Assert.Equal(2, melodija.Count);

		// Replaying the two notes correctly shows the success effect, the next melody has three
		// notes and 2 coins are paid.
		Dodir(note[melodija[0]], TouchPhase.Began);
		Dodir(note[melodija[1]], TouchPhase.Began);
		Assert.True(soba.pogodakGame.activeSelf);
		Assert.Equal(3, Melodija(3).Count);
		Assert.Equal(102, CoinsKontroler.brojKoina);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void PogresnaNotaDajeGreskuAPonoviSvira()
	{
		Napravi();
		List<int> melodija = Melodija(2);
		for (int i = 0; i < 8; i++)
		{
			soba.greskaGame.SetActive(false);
			// The note after the first one is always wrong, and every wrong answer must show the
			// error effect and keep the melody at two notes.
			Dodir(note[melodija[0] % 16 + 1], TouchPhase.Began);
			Assert.True(soba.greskaGame.activeSelf);
			melodija = Melodija(2);
			Assert.Equal(2, melodija.Count);
		}
		Assert.Empty(Host.Errors);

		// The repeat button replays the same melody at once, so Melodija is given no lead-in time
		// and no success is shown.
		Dodir(Scena.Dugme("PonoviDugme", new Vector3(6f, 1.5f, 0f)), TouchPhase.Began);
		Assert.Equal(melodija, Melodija(2, 0f));
		Assert.False(soba.pogodakGame.activeSelf);
	}

	[Fact]
	public void SlikaSeCuvaIDeliSaOdnosomStrana()
	{
		Napravi();
		Melodija(2);
		Dodir(Scena.Dugme("ScreenshotDugme", new Vector3(6f, 3f, 0f)), TouchPhase.Began);
		Host.Frames(25, 0.02f);

		string putanja = Application.persistentDataPath + "/EmmaTheCat/Photo01.png";
		Assert.True(File.Exists(putanja));
		// The counter stored under "brojka" becomes 1, and the native side is asked to refresh the
		// gallery with the saved path.
		Assert.Equal(1, PlayerPrefs.GetInt("brojka"));
		Assert.Contains(AndroidJavaObject.Calls, c => c.Method == "OsveziGaleriju" && (string)c.Args[0] == putanja);
		Assert.True(soba.shareSlikeEkran.activeSelf);
		Assert.Equal(1280f / 720f, ScreenShotKontroler.odnosShareSlika);
	}

	[Fact]
	public void KlavirPlacaDvaNovcicaNaSvakih15Sekundi()
	{
		PlayerPrefs.SetInt("brojKoina", 100);
		Napravi();
		// 301 frames of 0.05 s is just over 15 s, when the coin appears; 15 frames later it is
		// gone, the static count is 102 while PlayerPrefs still holds 100.
		Host.Frames(301, 0.05f);
		Assert.True(klavir.novcic.activeSelf);
		Host.Frames(15, 0.05f);
		Assert.False(klavir.novcic.activeSelf);
		Assert.Equal(102, CoinsKontroler.brojKoina);
		Assert.Equal(100, PlayerPrefs.GetInt("brojKoina"));
		Host.Frames(300, 0.05f);
		Assert.Equal(104, CoinsKontroler.brojKoina);

		// Deactivating the piano room writes the static count, 104, to PlayerPrefs.
		klavir.gameObject.SetActive(false);
		Assert.Equal(104, PlayerPrefs.GetInt("brojKoina"));
		// Time spent inactive does not count: after reactivation a full 316 frames are needed
		// before 2 more coins are paid.
		Host.Frames(300, 0.05f);
		klavir.gameObject.SetActive(true);
		Host.Frames(316, 0.05f);
		Assert.Equal(106, CoinsKontroler.brojKoina);
	}

	[Fact]
	public void JajeUMuzickojSobiPaEkranSeZatvara()
	{
		PlayerPrefs.SetInt("brojKoina", 100);
		Napravi();
		// The egg screen here has no screen flow, only sounds and the HUD camera.
		EggsCollectedEkran ekran = Scena.EkranJaja(soba.eggEkran, null, zvuci, hud);
		GameObject x = Scena.Dugme("xDugmeCollected", new Vector3(6f, -1.5f, 0f), ekran.transform);
		Animator animacijaX = x.AddComponent<Animator>();
		GameObject jaje = Scena.Dugme("EasterEggDugme7", new Vector3(6f, 0f, 0f));
		Melodija(2);

		Dodir(jaje, TouchPhase.Began);
		Assert.False(jaje.activeSelf);
		Assert.True(PlayerPrefs.HasKey("OtvorioJaje7"));
		// Egg 7 adds 1000 coins at once, 100 becoming 1100.
		Assert.Equal(1100, PlayerPrefs.GetInt("brojKoina"));
		Assert.True(ekran.gameObject.activeSelf);
		Host.Frames(220, 0.02f);
		Assert.True(ekran.coinsReward.activeSelf);

		// Pressing the close button sets its pressed animation flag; the screen closes only on
		// release.
		Host.MouseDown(hud.WorldToScreenPoint(x.transform.position));
		Host.Frame(0.02f);
		Assert.True(animacijaX.GetBool("dugmePritisnuto"));
		Host.MouseUp(hud.WorldToScreenPoint(x.transform.position));
		Host.Frame(0.02f);
		Assert.False(ekran.gameObject.activeSelf);
	}
}
