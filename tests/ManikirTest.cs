/*
 * Tests the scene 21 menu and its shelves of varnishes, rings and stickers. Each test starts with
 * `Salon`, which resets the host, saves coins and builds the scene with `Scena21`. Shelf
 * components are then added through `Polica` before `Otvori` shows the shelf. Input is simulated
 * by clicking named objects through the main or HUD camera. Other tests cover tutorial steps, the
 * first-visit dialogs, coin rewards after purchases, ring, fur and frame setup on start, and
 * posing with a saved screenshot.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ManikirTest
{
	/// <summary>
	/// These fields are set only by `Scena21`, so every helper below needs `Salon` or `Scena21` to
	/// have run first in the same test.
	/// </summary>
	Camera kamera, hud;
	GameObject glavni, itemi, prodavnica;
	MainMenuManikir meni;
	GameObject[] dugmad, cene;
	KontrolaZvuka zvuk;

	/// <summary>A fresh salon: the coins saved, and a later visit unless it is the first.</summary>
	void Salon(int brojMesta, int koini, bool prvaPoseta = false)
	{
		Host.Reset();
		Komunikacija.Chartboost = false;
		Komunikacija.enableNativeInterstitial = false;
		PlayerPrefs.SetInt("brojKoina", koini);
		if (!prvaPoseta)
		{
			PlayerPrefs.SetString("PrikazanDialogNails", "aaaa");
		}
		Scena21(brojMesta);
	}

	/// <summary>Scene 21: cameras, coins, the shelf (inactive) with slots, price tags, buttons; the coin shop; the menu
	/// (showing) with its buttons, screens and loader.</summary>
	void Scena21(int brojMesta)
	{
		Scena.Objekat("CoinsController").AddComponent<CoinsKontroler>().brojKoinaText = Scena.Objekat("Koini").AddComponent<TextMesh>();
		kamera = Scena.Kamera("Main Camera", "MainCamera");
		hud = Scena.Kamera("HUDCamera", "Untagged", 100f);
		zvuk = Scena.Objekat("SoundController").AddComponent<KontrolaZvuka>();
		glavni = Scena.Objekat("GlavniMeni", null, false);
		itemi = Scena.Objekat("Police", null, false);
		dugmad = new GameObject[brojMesta];
		cene = new GameObject[brojMesta];
		for (int i = 0; i < brojMesta; i++)
		{
			// Slot buttons are named from 1 but indexed from 0, so "LakDugme2" is item 1. They sit
			// 2 units apart from x = -2, so three slots lie at -2, 0 and 2.
			dugmad[i] = Scena.Dugme("LakDugme" + (i + 1), new Vector3(2f * i - 2f, 0f, 0f), itemi.transform);
			cene[i] = Scena.Objekat("Cena" + i, itemi.transform);
			Scena.Objekat("Pozadina", cene[i].transform);
			Scena.Objekat("Tekst", cene[i].transform).AddComponent<TextMesh>();
		}
		string[] imena = { "DugmeClose", "CoinsHolderDugme", "DugmeStrelicaLevo", "DugmeStrelicaDesno" };
		for (int i = 0; i < imena.Length; i++)
		{
			// Close, coins and the two arrows sit in a row at y = 3 with x = -3, -1, 1 and 3.
			Scena.Dugme(imena[i], new Vector3(2f * i - 3f, 3f, 0f), itemi.transform);
		}
		prodavnica = Scena.Objekat("6ShopZaCoinsEkran", null, false);
		// The coin shop is the seventh full-screen entry, index 6, and the slots before it are
		// left null.
		Scena.Objekat("KontrolaFullScreenEkrana").AddComponent<KontrolaFullScreenEkrana>().ekraniFullScreen = new GameObject[] { null, null, null, null, null, null, prodavnica };
		meni = glavni.AddComponent<MainMenuManikir>();
		meni.sounds = zvuk;
		meni.HudCamera = hud;
		meni.lakoviMeni = itemi;
		meni.prstenjeMeni = Scena.Objekat("Prstenje", null, false);
		meni.stikeriMeni = Scena.Objekat("Stikeri", null, false);
		meni.poziranjeMeni = Scena.Objekat("Poziranje", null, false);
		meni.dijalozi = new GameObject[0];
		meni.mainLoader = Scena.Objekat("MainLoader", null, false);
		meni.mainLoader.AddComponent<MedjuScenaLoader>().loader_bar = meni.mainLoader.transform;
		string[] dugmadMenija = { "LakoviDugme", "PrstenjeDugme", "StikeriDugme", "PoziranjeDugme" };
		for (int i = 0; i < dugmadMenija.Length; i++)
		{
			// The menu buttons sit near x = 97 to 103, away from the shelf, and are clicked
			// through the HUD camera.
			Scena.Dugme(dugmadMenija[i], new Vector3(97f + 2f * i, 0f, 0f), glavni.transform);
		}
		// The menu is activated last so `MainMenuManikir` starts with all its fields assigned.
		glavni.SetActive(true);
	}

	void Meni(string dugme)
	{
		Scena.Klik(hud, glavni.transform.Find(dugme).gameObject);
	}

	/// <summary>
	/// Works for any shelf type that has these field names. `dynamic` assigns the common fields
	/// without a shared base type, and reflection builds `elementi` from its element type. Each
	/// item gets its price, and is marked bought when its index is listed in `kupljeni`. Call it
	/// before `Otvori` so the shelf's startup reads the items.
	/// </summary>
	T Polica<T>(int[] ceneItema, params int[] kupljeni) where T : MonoBehaviour
	{
		T polica = itemi.AddComponent<T>();
		dynamic d = polica;
		d.sounds = zvuk;
		d.HudCamera = hud;
		d.MainCamera = kamera;
		d.glavniMeni = glavni;
		d.itemiMeni = itemi;
		d.ceneLakova = cene;
		d.menuManikir = meni;
		Type tip = typeof(T).GetField("elementi").FieldType.GetElementType();
		Array elementi = Array.CreateInstance(tip, ceneItema.Length);
		for (int i = 0; i < ceneItema.Length; i++)
		{
			dynamic e = Activator.CreateInstance(tip);
			e.price = ceneItema[i];
			e.bought = kupljeni.Contains(i);
			elementi.SetValue(e, i);
		}
		typeof(T).GetField("elementi").SetValue(polica, elementi);
		return polica;
	}

	PodesiPolice Lakovi(int[] ceneItema, params int[] kupljeni)
	{
		PodesiPolice police = Polica<PodesiPolice>(ceneItema, kupljeni);
		police.bojeLakova = new Color[ceneItema.Length];
		// An empty array means no slot is coloured unless a test assigns its own objects.
		police.bojeObjekti = new GameObject[0];
		return police;
	}

	void Otvori()
	{
		// One frame runs after showing the shelf so its startup fills prices, colours and the coin
		// text.
		glavni.SetActive(false);
		itemi.SetActive(true);
		Host.Frame(0.02f);
	}

	void Klik(string ime)
	{
		// Clicks an object found by name, so it must be active at that moment.
		Scena.Klik(kamera, GameObject.Find(ime));
	}

	/// <summary>A tutorial step on the shelf, opened: a later item does nothing, then the first one is tapped.</summary>
	void KorakTutorijala(int stanje)
	{
		MainMenuManikir.tutorijalManikirAktivan = true;
		MainMenuManikir.stanjeTutorijalaManikir = stanje;
		Otvori();
		// During the tutorial a tap on item 1 is ignored and the shelf stays open. The tap on item
		// 0 then advances the step.
		Klik("LakDugme2");
		Assert.True(itemi.activeSelf);
		Klik("LakDugme1");
	}

	[Fact]
	public void PolicaLakovaBiraKupujeIliOtvaraProdavnicu()
	{
		Salon(3, 300);
		// Prices are 0, 100 and 1000, and item 0 is owned. With 300 coins, buying item 1 leaves
		// 200. Item 2 costs more than the balance, so it opens the coin shop and leaves 200.
		PodesiPolice police = Lakovi(new[] { 0, 100, 1000 }, 0);
		police.bojeLakova = new[] { Color.red, Color.green, Color.blue };
		police.bojeObjekti = dugmad;
		Array.ForEach(dugmad, d => d.AddComponent<Renderer>());
		Otvori();
		TextMesh koini = GameObject.Find("Koini").GetComponent<TextMesh>();
		Assert.Equal("300", koini.text);
		Assert.Equal(Color.green, dugmad[1].GetComponent<Renderer>().material.color);
		// The owned item's price tag is hidden, while item 1 shows "100".
		Assert.False(cene[0].activeSelf);
		Assert.Equal("100", cene[1].GetComponentInChildren<TextMesh>().text);
		Klik("CoinsHolderDugme");
		Assert.True(prodavnica.activeSelf);
		Klik("DugmeClose");
		Assert.True(glavni.activeSelf && !itemi.activeSelf);

		Otvori();
		Klik("LakDugme2");
		Assert.True(CoinsKontroler.brojKoina == 200 && PlayerPrefs.GetInt("brojKoina") == 200);
		Host.Frame(0.02f);
		Assert.Equal("200", koini.text);
		Assert.True(PlayerPrefs.HasKey("KupljenLak1") && !cene[1].activeSelf);
		// Colours are saved as RRGGBBAA hex, so green becomes "00FF00FF" and red "FF0000FF".
		Assert.Equal("00FF00FF", PlayerPrefs.GetString("TrenutnoSelektovanaBojaLaka"));
		Assert.True(glavni.activeSelf && !itemi.activeSelf);

		Otvori();
		prodavnica.SetActive(false);
		Klik("LakDugme3");
		Assert.True(prodavnica.activeSelf);
		Assert.Equal(200, CoinsKontroler.brojKoina);
		Klik("LakDugme1");
		Assert.Equal(0, PlayerPrefs.GetInt("TrenutnoSelektovanIndexLaka"));
		Assert.Equal("FF0000FF", PlayerPrefs.GetString("TrenutnoSelektovanaBojaLaka"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void DodirVaziSamoBrzIIstoDugme()
	{
		Salon(2, 300);
		Lakovi(new[] { 100, 100 });
		Otvori();
		Vector3 prvi = kamera.WorldToScreenPoint(dugmad[0].transform.position);
		// The first press is held for three 0.1 s frames with the time scale at 0. The second is
		// pressed on one slot and released on another. Neither buys anything, so the coins stay at
		// 300 and the shelf stays open.
		Time.timeScale = 0f;
		Host.MouseDown(prvi);
		Host.Frames(3, 0.1f);
		Host.MouseUp(prvi);
		Host.Frame(0.02f);
		Time.timeScale = 1f;
		Host.MouseDown(prvi);
		Host.Frame(0.02f);
		Host.MouseUp(kamera.WorldToScreenPoint(dugmad[1].transform.position));
		Host.Frame(0.02f);
		Assert.Equal(300, CoinsKontroler.brojKoina);
		Assert.True(itemi.activeSelf);
	}

	[Fact]
	public void MeniOtvaraSvojeEkraneAZatvaranjePoliceGaVraca()
	{
		Salon(1, 0);
		Lakovi(new[] { 0 }, 0);
		string[] dugmadMenija = { "PrstenjeDugme", "StikeriDugme", "PoziranjeDugme" };
		GameObject[] ekrani = { meni.prstenjeMeni, meni.stikeriMeni, meni.poziranjeMeni };
		for (int i = 0; i < ekrani.Length; i++)
		{
			Meni(dugmadMenija[i]);
			Assert.True(ekrani[i].activeSelf && !glavni.activeSelf);
			ekrani[i].SetActive(false);
			glavni.SetActive(true);
		}
		Meni("LakoviDugme");
		Assert.True(itemi.activeSelf && !glavni.activeSelf);
		Klik("DugmeClose");
		Assert.True(glavni.activeSelf && !itemi.activeSelf);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TutorijalPocinjeSamoPriPrvojPoseti()
	{
		Salon(0, 0, true);
		// On a first visit the first dialog, linked to a second one, turns the tutorial on at step
		// 1.
		GameObject prvi = Dijalog("NailSaloonDialog1", Dijalog("NailSaloonDialog2", null));
		prvi.SetActive(true);
		Host.Frame(0.02f);
		Assert.True(prvi.activeSelf && MainMenuManikir.tutorijalManikirAktivan);
		Assert.Equal(1, MainMenuManikir.stanjeTutorijalaManikir);

		MainMenuManikir.stanjeTutorijalaManikir = 2;
		// Reloading scene 21 at step 2 and building it again leaves the tutorial off.
		Application.LoadLevel(21);
		Host.Frame(0.02f);
		Scena21(0);
		Assert.False(MainMenuManikir.tutorijalManikirAktivan);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void NazadIzSalonaVodiUSpavacuSaNagradomAUzReklamuJeSamoSklanja()
	{
		Host.Reset();
		Soba.ResetujStatike();
		PlayerPrefs.SetInt("brojKoina", 100);
		PlayerPrefs.SetString("PrikazanDialogNails", "aaaa");
		Soba s = Soba.Ucitaj(17);
		// Wraps the existing scene-load hook so loading 21 also builds this scene with one owned
		// free varnish.
		Action<int> sobe = Host.OnSceneLoad;
		Host.OnSceneLoad = n =>
		{
			sobe(n);
			if (n == 21)
			{
				Scena21(1);
				Lakovi(new[] { 0 }, 0);
			}
		};
		// The room's loader gets a `MedjuScenaLoader` so that the "Animacija3Dugme" button can
		// reach scene 21.
		s.loader.AddComponent<MedjuScenaLoader>().loader_bar = s.loader.transform;
		s.Tapni("Animacija3Dugme");
		Host.Frames(5, 0.02f);
		Assert.Equal(21, Application.loadedLevel);
		Meni("LakoviDugme");
		Klik("LakDugme1");
		Assert.True(glavni.activeSelf);
		// With the ad flag on, the first back press only makes the Android call asserted below and
		// leaves the loader off.
		Komunikacija.Chartboost = true;
		Scena.Nazad();
		Komunikacija.Chartboost = false;
		Assert.Contains(AndroidJavaObject.Calls, c => c.Method == "SkloniChartboost");
		Assert.False(meni.mainLoader.activeSelf);

		// The second back press returns to scene 17 with dialog "Dijalog6" showing "+50", and
		// coins go from 100 to 150.
		Scena.Nazad();
		Host.Frames(5, 0.02f);
		Assert.Equal(17, Application.loadedLevel);
		Assert.NotNull(GameObject.Find("Dijalog6"));
		Assert.Equal("+50", GameObject.Find("RewardText").GetComponent<TextMesh>().text);
		Assert.Equal(150, PlayerPrefs.GetInt("brojKoina"));
		Assert.Empty(Host.Errors);
	}

	GameObject Prefab(string putanja)
	{
		// The prefab is named after the last path segment and registered under the full path. It
		// stays inactive so the test can finish building it first.
		GameObject prefab = Scena.Objekat(putanja.Substring(putanja.LastIndexOf('/') + 1), null, false);
		Host.RegisterPrefab(putanja, prefab);
		return prefab;
	}

	[Fact]
	public void PolicaPrstenjaPraviDrzaceIKupujePrsten()
	{
		Salon(4, 300);
		GameObject prefab = Prefab("ResourcesManikir/Rings/HolderPrstenjePrefab");
		PodesiPrstenPojedinacan modeli = prefab.AddComponent<PodesiPrstenPojedinacan>();
		// Both fields share one array, so each colour part is the model itself.
		modeli.prstenje = modeli.deloviBoje = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			(modeli.prstenje[i] = Scena.Objekat("Model" + i, prefab.transform, false)).AddComponent<Renderer>();
		}
		prefab.SetActive(true);
		// Prices are 0, 100, 100 and 100, and ring 0 is owned. The fourth holder shows only model
		// 0 coloured white, and the second shows model 1.
		PodesiPrstenje prstenje = Polica<PodesiPrstenje>(new[] { 0, 100, 100, 100 }, 0);
		prstenje.bojePrstenja = new[] { Color.red, Color.green, Color.blue, Color.white };
		prstenje.drzaciPrstenja = dugmad.Select(d => d.transform).ToArray();
		Otvori();
		PodesiPrstenPojedinacan cetvrti = dugmad[3].GetComponentInChildren<PodesiPrstenPojedinacan>();
		Assert.True(cetvrti.prstenje[0].activeSelf && !cetvrti.prstenje[1].activeSelf);
		Assert.True(dugmad[1].GetComponentInChildren<PodesiPrstenPojedinacan>().prstenje[1].activeSelf);
		Assert.Equal(Color.white, cetvrti.deloviBoje[0].GetComponent<Renderer>().material.color);

		// "LakDugme3" is ring 2. Buying it takes 300 down to 200, selects index 2 and saves blue
		// as "0000FFFF".
		Klik("LakDugme3");
		Assert.Equal(200, PlayerPrefs.GetInt("brojKoina"));
		Assert.True(PlayerPrefs.HasKey("KupljenPrsten2"));
		Assert.Equal("0000FFFF", PlayerPrefs.GetString("TrenutnoSelektovanaBojaPrstena"));
		Assert.Equal(2, PlayerPrefs.GetInt("TrenutnoSelektovanIndexPrstena"));
		Assert.True(glavni.activeSelf);

		// Tutorial step 2 moves on to 3 and resets the selected ring to index 0.
		KorakTutorijala(2);
		Assert.Equal(3, MainMenuManikir.stanjeTutorijalaManikir);
		Assert.Equal(0, PlayerPrefs.GetInt("TrenutnoSelektovanIndexPrstena"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void PolicaStikeraPraviIkoneKupujeINazadSklanjaReklamu()
	{
		Salon(2, 300);
		Scena.Komunikacija();
		GameObject prefab = Prefab("ResourcesManikir/Stickers/StikerManikir");
		// The prefab keeps its sprite at "Okvir/Ikona", and each holder's sprite is loaded by item
		// index.
		Scena.Objekat("Ikona", Scena.Objekat("Okvir", prefab.transform).transform).AddComponent<SpriteRenderer>();
		prefab.SetActive(true);
		Polica<PodesiStikeri>(new[] { 0, 100 }, 0).drzaciStikera = dugmad.Select(d => d.transform).ToArray();
		Otvori();
		Assert.Equal("ResourcesManikir/Stickers/1", dugmad[1].GetComponentInChildren<SpriteRenderer>().sprite.name);

		Klik("LakDugme2");
		Assert.Equal(200, CoinsKontroler.brojKoina);
		Assert.True(PlayerPrefs.HasKey("KupljenStiker1"));
		Assert.Equal(1, PlayerPrefs.GetInt("TrenutnoSelektovanIndexStikera"));
		// Step 3 ends the tutorial and resets the selected sticker to 0.
		KorakTutorijala(3);
		Assert.False(MainMenuManikir.tutorijalManikirAktivan);
		Assert.Equal(0, PlayerPrefs.GetInt("TrenutnoSelektovanIndexStikera"));

		Otvori();
		Komunikacija.Chartboost = true;
		// The call log is emptied so `Single` sees only the back press's call. That press keeps
		// the shelf open.
		AndroidJavaObject.Calls.Clear();
		Klik("LakDugme1");
		Scena.Nazad();
		Komunikacija.Chartboost = false;
		Assert.Equal("SkloniChartboost", AndroidJavaObject.Calls.Single().Method);
		Assert.True(itemi.activeSelf);
		Assert.Empty(Host.Errors);
	}

	SliderLakovi Slider(PodesiPolice police, out GameObject[] tacke)
	{
		GameObject go = Scena.Objekat("Slider", itemi.transform, false);
		SliderLakovi slider = police.lakoviSlider = go.AddComponent<SliderLakovi>();
		slider.rectScroll = go.AddComponent<ScrollRect>();
		slider.rectScroll.content = (RectTransform)Host.CreateUI("Content").transform;
		// The three dots mark the slider's pages, and exactly one is active at a time.
		slider.tackiceStanja = tacke = new[] { Scena.Objekat("Tacka0"), Scena.Objekat("Tacka1"), Scena.Objekat("Tacka2") };
		go.SetActive(true);
		return slider;
	}

	[Fact]
	public void TutorijalPustaSamoPrviLakIPokazujeRukuKoraka()
	{
		Salon(2, 300);
		MainMenuManikir.tutorijalManikirAktivan = true;
		GameObject[] tacke;
		// Both varnishes are owned and free. With the tutorial on, scrolling is off, and item 1,
		// the right arrow and close do nothing. After 80 frames the shelf is still open, nothing
		// is selected, the content sits at -300 and hand 0 shows.
		SliderLakovi slider = Slider(Lakovi(new[] { 0, 0 }, 0, 1), out tacke);
		GameObject ruke = Scena.Objekat("Ruke", null, false);
		Transform[] sveRuke = ruke.AddComponent<PodesiRukeManikir>().sveRuke = new[] { Scena.Objekat("Ruka0").transform, Scena.Objekat("Ruka1").transform, Scena.Objekat("Ruka2").transform };
		ruke.SetActive(true);
		Otvori();
		Assert.False(slider.rectScroll.horizontal);
		Klik("LakDugme2");
		Klik("DugmeStrelicaDesno");
		Klik("DugmeClose");
		Host.Frames(80, 0.02f);
		Assert.True(itemi.activeSelf && !PlayerPrefs.HasKey("TrenutnoSelektovanIndexLaka"));
		Assert.Equal(-300f, slider.rectScroll.content.localPosition.x);
		Assert.True(sveRuke[0].gameObject.activeSelf);

		// Item 0 moves the tutorial to step 2, saves index 0, closes the shelf and swaps hand 0
		// for hand 1.
		Klik("LakDugme1");
		Assert.Equal(2, MainMenuManikir.stanjeTutorijalaManikir);
		Assert.Equal(0, PlayerPrefs.GetInt("TrenutnoSelektovanIndexLaka", -1));
		Assert.True(glavni.activeSelf);
		Assert.True(sveRuke[1].gameObject.activeSelf && !sveRuke[0].gameObject.activeSelf);

		// At step 3, item 0 ends the tutorial and hides every hand.
		MainMenuManikir.stanjeTutorijalaManikir = 3;
		Otvori();
		Klik("LakDugme1");
		Assert.False(MainMenuManikir.tutorijalManikirAktivan);
		Assert.DoesNotContain(sveRuke, r => r.gameObject.activeSelf);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void SliderStajeNaStraniciPrevlakaIliStreliceIPaliTacku()
	{
		Salon(1, 0);
		GameObject[] tacke;
		SliderLakovi slider = Slider(Lakovi(new[] { 0 }), out tacke);
		Otvori();
		// A press at x = 640, a scroll change and a release at x = 100 make a drag. After 80
		// frames the content settles at -975 with dot 1 on, and the right arrow then moves it to
		// -1650 with dot 2 on.
		Host.MouseDown(new Vector3(640f, 100f, 0f));
		Host.Frame(0.02f);
		slider.SendMessage("ValueOfScroolChanged", new Vector2(1f, 0f));
		Host.MouseUp(new Vector3(100f, 100f, 0f));
		Host.Frames(80, 0.02f);
		Assert.Equal(-975f, slider.rectScroll.content.localPosition.x);
		Assert.Equal(new[] { false, true, false }, tacke.Select(t => t.activeSelf));

		Klik("DugmeStrelicaDesno");
		Host.Frames(80, 0.02f);
		Assert.Equal(-1650f, slider.rectScroll.content.localPosition.x);
		Assert.Equal(new[] { false, false, true }, tacke.Select(t => t.activeSelf));
		Assert.Empty(Host.Errors);
	}

	/// <summary>
	/// OK and x buttons sit at HUD positions. `isDialog2` is true only when no next dialog is
	/// given.
	/// </summary>
	GameObject Dijalog(string ime, GameObject ekran2)
	{
		GameObject go = Scena.Objekat(ime, null, false);
		Scena.Dugme("OKDugme", new Vector3(100f, -2f, 0f), go.transform);
		Scena.Dugme("xDugme", new Vector3(102f, 2f, 0f), go.transform);
		NailSaloonDialog1 dijalog = go.AddComponent<NailSaloonDialog1>();
		dijalog.HudCamera = hud;
		dijalog.kojiZvuk = zvuk;
		dijalog.ekran2 = ekran2;
		dijalog.isDialog2 = ekran2 == null;
		return go;
	}

	[Fact]
	public void DijalogSalonaJednomIPosleKupovineNagrada()
	{
		Salon(0, 300, true);
		GameObject drugi = Dijalog("NailSaloonDialog2", null);
		GameObject prvi = Dijalog("NailSaloonDialog1", drugi);
		meni.dijalozi = new[] { prvi, drugi };
		prvi.SetActive(true);
		Host.Frame(0.02f);
		// Back on dialog 1 opens dialog 2. Back on dialog 2 closes it without starting the loader,
		// and so does tapping its first child.
		Scena.Nazad();
		Assert.True(!prvi.activeSelf && drugi.activeSelf);
		Scena.Nazad();
		Assert.True(!drugi.activeSelf && !meni.mainLoader.activeSelf);
		drugi.SetActive(true);
		Scena.Klik(hud, drugi.transform.GetChild(0).gameObject);
		Assert.False(drugi.activeSelf);
		// With the dialog already recorded as shown, a new first dialog hides itself on start.
		// Once the key is deleted, both x and OK lead to dialog 2.
		prvi = Dijalog("NailSaloonDialog1", drugi);
		prvi.SetActive(true);
		Host.Frame(0.02f);
		Assert.False(prvi.activeSelf);
		foreach (string dugme in new[] { "xDugme", "OKDugme" })
		{
			PlayerPrefs.DeleteKey("PrikazanDialogNails");
			drugi.SetActive(false);
			prvi = Dijalog("NailSaloonDialog1", drugi);
			prvi.SetActive(true);
			Host.Frame(0.02f);
			Scena.Klik(hud, prvi.transform.Find(dugme).gameObject);
			Assert.True(!prvi.activeSelf && drugi.activeSelf);
		}

		GameObject komunikacija = Scena.Komunikacija();
		ManikirProtok protok = Scena.Objekat("KontrolaProtokaKrozEkrane").AddComponent<ManikirProtok>();
		protok.dialogPosleFullGame = Scena.Objekat("PosleFullGame", null, false);
		protok.dialogPosleCoins = Scena.Objekat("PosleKoina", null, false);
		protok.rewardText = Scena.Objekat("Nagrada").AddComponent<TextMesh>();
		// Coins start at 300. "PileOfCoins" adds 1000, giving 1300 with "+1000" and its dialog.
		// The invite adds 100, giving 1400. The full game adds 30000, giving 31400 with its own
		// dialog. Finally the video reward adds `Komunikacija.dobitakVideo`.
		komunikacija.SendMessage("KupioInApp", "PileOfCoins");
		Assert.Equal("1300", GameObject.Find("Koini").GetComponent<TextMesh>().text);
		Assert.True(protok.dialogPosleCoins.activeSelf);
		Assert.Equal("+1000", protok.rewardText.text);
		komunikacija.SendMessage("UspesanGoogleInvite", "sss");
		Assert.Equal("+100", protok.rewardText.text);
		Assert.Equal(1400, PlayerPrefs.GetInt("brojKoina"));
		komunikacija.SendMessage("KupioInApp", "InAppFullGame");
		Assert.True(protok.dialogPosleFullGame.activeSelf);
		Assert.Equal("31400", GameObject.Find("Koini").GetComponent<TextMesh>().text);
		protok.OsveziPosleKupovine("Video");
		Assert.True(PlayerPrefs.GetInt("brojKoina") == 31400 + Komunikacija.dobitakVideo && CoinsKontroler.brojKoina == 31400 + Komunikacija.dobitakVideo);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void SalonNaPocetkuStavljaPrstenjeKrznoIRam()
	{
		Host.Reset();
		// The screen is portrait 1080 by 1920. Fingers 0, 1 and 2 are given ring types 0, 2 and 1,
		// and finger 1's ring is red.
		Host.ScreenSize(1080, 1920);
		PlayerPrefs.SetInt("PostavljenNaPrst0", 0);
		PlayerPrefs.SetInt("PostavljenNaPrst1", 2);
		PlayerPrefs.SetInt("PostavljenNaPrst2", 1);
		PlayerPrefs.SetString("PostavljenaBojaNaPrst1", "FF0000FF");
		PlayerPrefs.SetInt("characterActive1", 2);
		GameObject ruka = Scena.Objekat("Ruka", null, false);
		Func<GameObject> prsten = () => Scena.Objekat("Kamen", Scena.Objekat("Prsten", ruka.transform).transform).AddComponent<Renderer>().transform.parent.gameObject;
		// Nine rings split into three groups of three, so `tipovi[t][f]` is type t on finger f.
		// The saved prefs select `tipovi[0][0]`, `tipovi[2][1]` and `tipovi[1][2]`.
		GameObject[][] tipovi = Enumerable.Range(0, 9).Select(i => prsten()).Chunk(3).ToArray();
		SetTheRings prsti = ruka.AddComponent<SetTheRings>();
		prsti.srcePrstenje = tipovi[0];
		prsti.dijamantPrstenje = tipovi[1];
		prsti.zlatnoPrstenje = tipovi[2];
		PodesiMaterijaleManikir krzno = ruka.AddComponent<PodesiMaterijaleManikir>();
		krzno.rukaMat = new Material();
		PodesiRam ram = ruka.AddComponent<PodesiRam>();
		ram.levaStranaRam = Scena.Objekat("Levo").transform;
		ram.desnaStranaRam = Scena.Objekat("Desno").transform;
		ruka.SetActive(true);
		Host.Frame(0.02f);
		Assert.Equal(new[] { tipovi[0][0], tipovi[1][2], tipovi[2][1] }, tipovi.SelectMany(t => t).Where(g => g.activeSelf));
		Assert.Equal(Color.red, tipovi[2][1].GetComponentInChildren<Renderer>().material.color);
		// The fur texture follows from "characterActive1" being 2, and the frame's ±1.299 x
		// positions follow from the 1080 by 1920 screen.
		Assert.Equal("DressUp/Furs/Adult/adultFur2", krzno.rukaMat.mainTexture.name);
		Assert.Equal(-1.299f, ram.levaStranaRam.localPosition.x, 3);
		Assert.Equal(1.299f, ram.desnaStranaRam.localPosition.x, 3);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void PoziranjeBiraPozuISlikaZaDeljenjeANazadPrvoSklanjaReklamu()
	{
		Salon(0, 0);
		// The ratio is zeroed so the assertion shows the capture set it to 1280/720.
		ScreenShotKontroler.odnosShareSlika = 0f;
		Scena.Komunikacija();
		// "Photo01" already exists before the capture, which then saves "Photo03" and stores 3 in
		// "brojka".
		File.WriteAllBytes(Application.persistentDataPath + "/EmmaTheCat/Photo01.png", new byte[0]);
		GameObject go = Scena.Objekat("PoziranjeEkran", null, false);
		string[] imena = { "StanjeDugme1", "StanjeDugme2", "StanjeDugme3", "NextDugme", "BackDugme" };
		for (int i = 0; i < imena.Length; i++)
		{
			Scena.Dugme(imena[i], new Vector3(2f * i - 4f, -3f, 0f), go.transform);
		}
		PoziranjeEkran poza = go.AddComponent<PoziranjeEkran>();
		poza.sounds = zvuk;
		KontrolaKamereManikir kamere = poza.kontrolaKamere = kamera.gameObject.AddComponent<KontrolaKamereManikir>();
		poza.HudCamera = hud;
		poza.MainCamera = kamera;
		poza.strelica = Scena.Objekat("Strelica", null, false);
		poza.glavniMeni = glavni;
		poza.slika = Scena.Objekat("Slika");
		poza.SlikanaSlika1 = new Material();
		poza.UgasiObjekat = Scena.Objekat("Hud");
		poza.shareSlikeEkran = Scena.Objekat("ShareEkran", null, false);
		meni.poziranjeMeni = go;
		Meni("PoziranjeDugme");
		// Posing turns on the camera's posing mode and the arrow, and hides the menu.
		Assert.True(kamere.poziranje && poza.strelica.activeSelf && !glavni.activeSelf);
		Komunikacija.Chartboost = true;
		// With the ad flag on, the first back press only makes the Android call and posing stays
		// open. The second returns to the menu without starting the loader.
		Scena.Nazad();
		Komunikacija.Chartboost = false;
		Assert.Contains(AndroidJavaObject.Calls, c => c.Method == "SkloniChartboost");
		Assert.True(go.activeSelf);
		Scena.Nazad();
		Assert.True(glavni.activeSelf && !go.activeSelf && !meni.mainLoader.activeSelf);
		Meni("PoziranjeDugme");
		// Next followed by back restores the hidden HUD object and the menu, with no share screen.
		Klik("NextDugme");
		Scena.Nazad();
		Assert.True(poza.UgasiObjekat.activeSelf && glavni.activeSelf && !poza.shareSlikeEkran.activeSelf);
		Meni("PoziranjeDugme");

		// Pose button 2 sets state 1. After Next and 30 frames, the photo is saved, the gallery
		// refresh gets its path, a 1280-wide texture is shown and the share screen opens.
		Klik("StanjeDugme2");
		Assert.Equal(1, kamere.stanjePoziranja);
		Klik("NextDugme");
		Host.Frames(30, 0.02f);
		string putanja = Application.persistentDataPath + "/EmmaTheCat/Photo03.png";
		Assert.True(File.Exists(putanja));
		Assert.Equal(3, PlayerPrefs.GetInt("brojka"));
		Assert.Contains(AndroidJavaObject.Calls, c => c.Method == "OsveziGaleriju" && (string)c.Args[0] == putanja);
		Assert.Equal(1280, poza.SlikanaSlika1.mainTexture.width);
		Assert.Equal(1280f / 720f, ScreenShotKontroler.odnosShareSlika);
		Assert.True(poza.shareSlikeEkran.activeSelf && poza.UgasiObjekat.activeSelf && !go.activeSelf);
		Assert.False(kamere.poziranje);
		Assert.Empty(Host.Errors);
	}
}
