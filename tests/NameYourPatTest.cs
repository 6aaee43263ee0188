/*
 * Tests for the pet-name screen, run against a simulated host. Napravi resets the host and the
 * shared statics, then builds the screen with its parts. Kucaj writes text into the on-screen
 * keyboard the screen opened and runs one frame. Izadji leaves the screen by one of three exits
 * and runs ten frames. Each test sets PlayerPrefs before it switches the screen on. The screen
 * reads the stored name and the reward flag when it opens, and a test that sets them later would
 * not be seen.
 */
using UnityEngine;
using Xunit;

public class NameYourPatTest
{
	Camera kamera;
	NameYourPat ekran;

	// The pet-name screen: its label, buttons, reward dialog and the loader to scene 1.
	void Napravi()
	{
		Host.Reset();
		Komunikacija.test = false;
		Komunikacija.Chartboost = false;
		BeetweenScenesManager.sceneToLoad = 0;
		MedjuScenaLoader.sceneForLoadMedjuscena = 1;
		// With this hook, Application.LoadLevel builds the requested scene, so the tests can read
		// Application.loadedLevel afterwards.
		Host.OnSceneLoad = Pokretanje.NapraviScenu;
		kamera = Scena.Kamera("HudCamera", "Untagged");
		// The screen object starts inactive, which lets every field below be set before the
		// component first runs when a test activates it.
		GameObject go = Scena.Objekat("NameYourPet", null, false);
		ekran = go.AddComponent<NameYourPat>();
		ekran.HudCamera = kamera;
		ekran.kontrolaAnimacije = Scena.Objekat("KontrolaAnimacija");
		ekran.imeSlonaTXT = Scena.Objekat("Ime").AddComponent<TextMesh>();
		ekran.zvuk = Scena.Objekat("SoundController").AddComponent<KontrolaZvuka>();
		ekran.RewardDijalog = Scena.Objekat("RewardDijalog", null, false);
		ekran.loader = Scena.Objekat("Loader", null, false);
		ekran.loader.AddComponent<MedjuScenaLoader>().loader_bar = Scena.Objekat("loader_bar", ekran.loader.transform).transform;
		Scena.Dugme("OkDugme", new Vector3(2f, -3f, 0f));
		Scena.Dugme("xDugme", new Vector3(5f, 3f, 0f));
	}

	void Kucaj(string tekst)
	{
		// Opened is the keyboard the screen opened on activation, so Kucaj only works after the
		// screen is active. The frame lets the screen read the new text.
		TouchScreenKeyboard.Opened.text = tekst;
		Host.Frame(0.02f);
	}

	// Leaves the screen through exit izlaz: 0 the OK button, 1 the X button, 2 the back key.
	void Izadji(int izlaz)
	{
		if (izlaz == 2)
		{
			Scena.Nazad();
		}
		else
		{
			Scena.Klik(kamera, GameObject.Find(izlaz == 0 ? "OkDugme" : "xDugme"));
		}
		// Ten frames of 0.02 s give the exit enough time to finish its switching and any scene
		// load.
		Host.Frames(10, 0.02f);
	}

	[Fact]
	public void ImeSeCuvaDokSeKucaASvakiIzlazPrviPutVodiNaNagradu()
	{
		for (int izlaz = 0; izlaz < 3; izlaz++)
		{
			Napravi();
			// Stored before activation so that the keyboard and the label both open with "Rex".
			PlayerPrefs.SetString("ImeKaraktera", "Rex");
			ekran.gameObject.SetActive(true);
			Assert.Equal("Rex", TouchScreenKeyboard.Opened.text);
			Assert.True(TouchScreenKeyboard.Opened.active);
			Assert.Equal("Rex", ekran.imeSlonaTXT.text);
			Assert.False(ekran.kontrolaAnimacije.activeSelf);

			Kucaj("Miki");
			Assert.Equal("Miki", PlayerPrefs.GetString("ImeKaraktera"));
			Assert.Equal("Miki", ekran.imeSlonaTXT.text);

			Izadji(izlaz);
			Assert.False(TouchScreenKeyboard.Opened.active);
			// The first exit writes this key. The third test presets the key to take the route
			// used after the reward has been shown.
			Assert.True(PlayerPrefs.HasKey("PrikazaoReward"));
			Assert.True(ekran.RewardDijalog.activeSelf);
			Assert.False(ekran.gameObject.activeSelf);
			Assert.False(ekran.loader.activeSelf);
			Assert.Empty(Host.Errors);
		}
	}

	[Fact]
	public void PraznoImeDajePodrazumevanoPredugoSeSeceAArapskoOblikuje()
	{
		Napravi();
		ekran.gameObject.SetActive(true);
		// With no stored name, the keyboard opens with "Emma".
		Assert.Equal("Emma", TouchScreenKeyboard.Opened.text);
		Kucaj("Miki");
		// An emptied field falls back to "Emma", both in PlayerPrefs and on the label.
		Kucaj("");
		Assert.Equal("Emma", PlayerPrefs.GetString("ImeKaraktera"));
		Assert.Equal("Emma", ekran.imeSlonaTXT.text);

		// The 16-character name is stored as its first 13 characters, "Princeza Emil". The label
		// is asserted to keep showing "Emma".
		Kucaj("Princeza Emilija");
		Assert.Equal("Princeza Emil", PlayerPrefs.GetString("ImeKaraktera"));
		Assert.Equal("Emma", ekran.imeSlonaTXT.text);

		// With this language value, the stored name stays exactly as typed. The label gets a
		// different character sequence, and switching the screen off and on again must restore
		// both.
		PlayerPrefs.SetString("language", "Arapski");
		Kucaj("قطة");
		Assert.Equal("قطة", PlayerPrefs.GetString("ImeKaraktera"));
		Assert.Equal("\uFE94\uFEC4\uFED7", ekran.imeSlonaTXT.text);
		ekran.gameObject.SetActive(false);
		ekran.gameObject.SetActive(true);
		Host.Frame(0.02f);
		Assert.Equal(("قطة", "\uFE94\uFEC4\uFED7"), (TouchScreenKeyboard.Opened.text, ekran.imeSlonaTXT.text));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void KasnijeSvakiIzlazZatvaraTastaturuIVodiUDnevnuSobuPoVelicini()
	{
		for (int izlaz = 0; izlaz < 3; izlaz++)
		{
			foreach (int velicina in new[] { 2, 5 })
			{
				Napravi();
				// Any value under this key counts as the reward already shown, so every exit goes
				// straight to loading a room.
				PlayerPrefs.SetString("PrikazaoReward", "sadsa");
				PlayerPrefs.SetInt("VelicinaPande", velicina);
				ekran.gameObject.SetActive(true);
				Izadji(izlaz);
				Assert.False(TouchScreenKeyboard.Opened.active);
				Assert.False(ekran.RewardDijalog.activeSelf);
				// The expectation sends size 2 to scene 24 and size 5 to scene 2, splitting the
				// sizes at 4.
				Assert.Equal(velicina < 4 ? 24 : 2, Application.loadedLevel);
				Assert.Empty(Host.Errors);
			}
		}
	}
}
