/*
 * Builds the age screen under a persistent Komunikacija and clicks its buttons through the HUD
 * camera, checking the birth year stored in GodishteIgraca, the year and gender sent in
 * PodesiGodineIPol, where the year list snaps, and which scene loads next. Scene loads go through
 * Pokretanje.NapraviScenu, so Application.loadedLevel after a few frames shows where the screen
 * leads.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GodineEkranTest
{
	Camera kamera;
	GodineEkran ekran;
	Transform godine;

	// The age scene (31) under the persistent Komunikacija: buttons, gender marks, the year list and its loader.
	void Napravi()
	{
		Host.Reset();
		Komunikacija.Chartboost = false;
		Komunikacija.test = Komunikacija.enableNativeInterstitial = false;
		BeetweenScenesManager.firstLoader = false;
		BeetweenScenesManager.sceneToLoad = 0;
		Pokretanje.NapraviKomunikaciju(2, 2);
		Host.OnSceneLoad = Pokretanje.NapraviScenu;
		kamera = Scena.Kamera("HudCamera", "Untagged");
		GameObject go = Scena.Objekat("GodineEkran", null, false);
		ekran = go.AddComponent<GodineEkran>();
		ekran.HudCamera = kamera;
		ekran.zvuk = go.AddComponent<AudioSource>();
		// Buttons are placed 2 units apart along y -3, so each click lands on one button only.
		string[] dugmad = { "OkDugme", "xDugme", "StrelicaDoleDugme", "StrelicaGoreDugme", "DugmeMuskiPol", "DugmeZenskiPol" };
		for (int i = 0; i < dugmad.Length; i++)
		{
			Scena.Dugme(dugmad[i], new Vector3(-5f + 2f * i, -3f, 0f));
		}
		ekran.aktivanMuskiPol = Scena.Objekat("AktivanMuski", null, false);
		ekran.neaktivanMuskiPol = Scena.Objekat("NeaktivanMuski");
		ekran.aktivanZenskiPol = Scena.Objekat("AktivanZenski", null, false);
		ekran.neaktivanZenskiPol = Scena.Objekat("NeaktivanZenski");
		GameObject lista = Scena.Objekat("ListaGodina", null, false);
		ScrollRect scroll = lista.AddComponent<ScrollRect>();
		godine = Host.CreateUI("Godine").transform;
		scroll.content = (RectTransform)godine;
		for (int i = 0; i < 6; i++)
		{
			GameObject red = Scena.Objekat("Red" + i, godine);
			// Rows are 40.12 apart, the same step the list position is compared against; only row
			// 1 gets the Animator and PozicijaGodine whose Blend is checked.
			red.transform.localPosition = new Vector3(0f, -40.12f * i, 0f);
			Scena.Objekat("Broj", red.transform).AddComponent<Text>();
		}
		godine.GetChild(1).gameObject.AddComponent<Animator>();
		godine.GetChild(1).gameObject.AddComponent<PozicijaGodine>();
		godine.gameObject.AddComponent<PodesiGodine>();
		ekran.slider = lista.AddComponent<SnapujSlider>();
		ekran.slider.scrollRect = scroll;
		ekran.loaderGame = Scena.Objekat("Loader", null, false);
		ekran.loaderGame.AddComponent<LoaderIzAge>();
		Scena.Objekat("splash 1", ekran.loaderGame.transform).AddComponent<SpriteRenderer>();
		lista.SetActive(true);
		go.SetActive(true);
		Host.Frame(0.02f);
	}

	void Klik(string dugme, int puta = 1)
	{
		for (int i = 0; i < puta; i++)
		{
			Scena.Klik(kamera, GameObject.Find(dugme));
		}
	}

	static AndroidCall Poslato()
	{
		return AndroidJavaObject.Calls.FindLast(c => c.Method == "PodesiGodineIPol");
	}

	[Fact]
	public void StrelicaPolIOkCuvajuGodisteJavljajuIPalePrviPutIntro()
	{
		Napravi();
		Assert.Equal("0", godine.GetChild(1).GetChild(0).GetComponent<Text>().text);
		Assert.Equal("2", godine.GetChild(3).GetChild(0).GetComponent<Text>().text);
		Klik("StrelicaDoleDugme");
		Klik("DugmeZenskiPol");
		Host.Frames(60, 0.02f);
		// The list starts at step 17 (year 2000, which an untouched list saves in the last test),
		// and each down step is one year earlier, so one click gives 18 × 40.12 and 1999. Up
		// clicks stop at step 0, and 80 down clicks from there stop at 1940, step 77.
		Assert.Equal(18 * 40.12f, godine.localPosition.y, 1);
		Assert.Equal(godine.GetChild(1).position.y, godine.GetChild(1).GetComponent<Animator>().GetFloat("Blend"), 3);
		Assert.True(ekran.aktivanZenskiPol.activeSelf);
		Assert.False(ekran.neaktivanZenskiPol.activeSelf);

		// Gender 2 is sent for the female choice; clicking a gender a second time clears it, and 3
		// is sent.
		Klik("OkDugme");
		Assert.Equal(1999, PlayerPrefs.GetInt("GodishteIgraca"));
		Assert.Equal(new object[] { 1999, 2 }, Poslato().Args);
		Host.Frames(5, 0.02f);
		// Without tutorijal111 the OK leads to scene 22 and stores that key; with the key already
		// set, the Back in the last test goes to scene 24.
		Assert.Equal(22, Application.loadedLevel);
		Assert.True(PlayerPrefs.HasKey("tutorijal111"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void StreliceOstajuUOpseguDrugiKlikPonistavaPolAXCuva()
	{
		Napravi();
		Klik("StrelicaGoreDugme", 18);
		Host.Frames(60, 0.02f);
		Assert.Equal(0f, godine.localPosition.y, 1);
		Klik("DugmeMuskiPol");
		Assert.True(ekran.aktivanMuskiPol.activeSelf);

		Klik("StrelicaDoleDugme", 80);
		Klik("DugmeMuskiPol");
		Assert.False(ekran.aktivanMuskiPol.activeSelf);
		Klik("xDugme");
		Assert.Equal(1940, PlayerPrefs.GetInt("GodishteIgraca"));
		Assert.Equal(new object[] { 1940, 3 }, Poslato().Args);
		Assert.True(ekran.loaderGame.activeSelf);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void NazadPrekoReklameJeSklanjaAInaceCuvaIVodiUSobu()
	{
		Napravi();
		PlayerPrefs.SetString("tutorijal111", "sss");
		// While Chartboost is set, OK does nothing (no PodesiGodineIPol call, loader off) and Back
		// only sends SkloniChartboost; the second Back, with the flag cleared, saves the default
		// year and leaves.
		Komunikacija.Chartboost = true;
		Klik("OkDugme");
		Scena.Nazad();
		Komunikacija.Chartboost = false;
		Assert.Contains(AndroidJavaObject.Calls, c => c.Method == "SkloniChartboost");
		Assert.Null(Poslato());
		Assert.False(ekran.loaderGame.activeSelf);

		Scena.Nazad();
		Assert.Equal(2000, PlayerPrefs.GetInt("GodishteIgraca"));
		Assert.Equal(new object[] { 2000, 3 }, Poslato().Args);
		Host.Frames(5, 0.02f);
		Assert.Equal(24, Application.loadedLevel);
		Assert.Empty(Host.Errors);
	}
}
