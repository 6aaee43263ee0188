using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ManikirTest
{
	Camera kamera, hud;
	GameObject glavni, itemi, prodavnica;
	GameObject[] dugmad, cene;
	KontrolaZvuka zvuk;
	MainMenuManikir meni;

	/// <summary>Scene 21 with a shelf open: the two cameras apart, the main menu, the shelf's slots "LakDugme1..n" with
	/// their price tags (child 1 holds the price), Close, the coin holder, the coin shop (full screen 6), the coins.</summary>
	void Salon(int brojMesta, int koini)
	{
		Host.Reset();
		MainMenuManikir.tutorijalManikirAktivan = false;
		MainMenuManikir.stanjeTutorijalaManikir = 1;
		Komunikacija.Chartboost = false;
		PlayerPrefs.SetInt("brojKoina", koini);
		Scena.Objekat("CoinsController").AddComponent<CoinsKontroler>().brojKoinaText = Scena.Objekat("Koini").AddComponent<TextMesh>();
		kamera = Scena.Kamera("Main Camera", "MainCamera");
		hud = Scena.Kamera("HUDCamera", "Untagged", 100f);
		zvuk = Scena.Objekat("SoundController").AddComponent<KontrolaZvuka>();
		meni = Scena.Objekat("MainMenuManikir").AddComponent<MainMenuManikir>();
		glavni = Scena.Objekat("GlavniMeni", null, false);
		itemi = Scena.Objekat("Police", null, false);
		dugmad = new GameObject[brojMesta];
		cene = new GameObject[brojMesta];
		for (int i = 0; i < brojMesta; i++)
		{
			dugmad[i] = Scena.Dugme("LakDugme" + (i + 1), new Vector3(2f * i - 2f, 0f, 0f), itemi.transform);
			cene[i] = Scena.Objekat("Cena" + i, itemi.transform);
			Scena.Objekat("Pozadina", cene[i].transform);
			Scena.Objekat("Tekst", cene[i].transform).AddComponent<TextMesh>();
		}
		string[] imena = { "DugmeClose", "CoinsHolderDugme", "DugmeStrelicaLevo", "DugmeStrelicaDesno" };
		for (int i = 0; i < imena.Length; i++)
		{
			Scena.Dugme(imena[i], new Vector3(2f * i - 3f, 3f, 0f), itemi.transform);
		}
		GameObject ekrani = Scena.Objekat("KontrolaFullScreenEkrana", null, false);
		prodavnica = Scena.Objekat("6ShopZaCoinsEkran", null, false);
		ekrani.AddComponent<KontrolaFullScreenEkrana>().ekraniFullScreen = new GameObject[] { null, null, null, null, null, null, prodavnica };
		ekrani.SetActive(true);
	}

	/// <summary>The shelf T on the shelf object, its inspector fields set; prices per slot, the bought ones by index.</summary>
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
		System.Reflection.FieldInfo polje = typeof(T).GetField("elementi");
		Array elementi = Array.CreateInstance(polje.FieldType.GetElementType(), ceneItema.Length);
		for (int i = 0; i < ceneItema.Length; i++)
		{
			dynamic e = Activator.CreateInstance(polje.FieldType.GetElementType());
			e.price = ceneItema[i];
			e.bought = kupljeni.Contains(i);
			elementi.SetValue(e, i);
		}
		polje.SetValue(polica, elementi);
		return polica;
	}

	void Otvori()
	{
		glavni.SetActive(false);
		itemi.SetActive(true);
		Host.Frame(0.02f);
	}

	[Fact]
	public void PolicaLakovaBiraKupujeIliOtvaraProdavnicu()
	{
		Salon(3, 300);
		PodesiPolice police = Polica<PodesiPolice>(new[] { 0, 100, 1000 }, 0);
		police.bojeLakova = new[] { Color.red, Color.green, Color.blue };
		police.bojeObjekti = dugmad;
		foreach (GameObject d in dugmad)
		{
			d.AddComponent<Renderer>();
		}
		Otvori();
		Assert.Equal(Color.green, dugmad[1].GetComponent<Renderer>().material.color);
		Assert.False(cene[0].activeSelf);
		Assert.Equal("100", cene[1].GetComponentInChildren<TextMesh>().text);

		Scena.Klik(kamera, dugmad[1]);
		Assert.Equal(200, CoinsKontroler.brojKoina);
		Assert.Equal(200, PlayerPrefs.GetInt("brojKoina"));
		Assert.True(PlayerPrefs.HasKey("KupljenLak1"));
		Assert.False(cene[1].activeSelf);
		Assert.Equal("00FF00FF", PlayerPrefs.GetString("TrenutnoSelektovanaBojaLaka"));
		Assert.True(glavni.activeSelf && !itemi.activeSelf);

		Otvori();
		Scena.Klik(kamera, dugmad[2]);
		Assert.True(prodavnica.activeSelf);
		Assert.Equal(200, CoinsKontroler.brojKoina);
		Scena.Klik(kamera, dugmad[0]);
		Assert.Equal(0, PlayerPrefs.GetInt("TrenutnoSelektovanIndexLaka"));
		Assert.Equal("FF0000FF", PlayerPrefs.GetString("TrenutnoSelektovanaBojaLaka"));
		Assert.Empty(Host.Errors);
	}
	[Fact]
	public void PolicaReagujeSamoNaBrzDodirIstogDugmeta()
	{
		Salon(2, 300);
		PodesiPolice police = Polica<PodesiPolice>(new[] { 100, 100 });
		police.bojeLakova = new Color[2];
		police.bojeObjekti = new GameObject[0];
		Otvori();
		Host.MouseDown(kamera.WorldToScreenPoint(dugmad[0].transform.position));
		Host.Frames(3, 0.1f);
		Host.MouseUp(kamera.WorldToScreenPoint(dugmad[0].transform.position));
		Host.Frame(0.02f);
		Host.MouseDown(kamera.WorldToScreenPoint(dugmad[0].transform.position));
		Host.Frame(0.02f);
		Host.MouseUp(kamera.WorldToScreenPoint(dugmad[1].transform.position));
		Host.Frame(0.02f);
		Assert.Equal(300, CoinsKontroler.brojKoina);
		Assert.True(itemi.activeSelf);

		Scena.Klik(kamera, GameObject.Find("CoinsHolderDugme"));
		Assert.True(prodavnica.activeSelf);
		Scena.Klik(kamera, GameObject.Find("DugmeClose"));
		Assert.True(glavni.activeSelf && !itemi.activeSelf);
		Assert.Empty(Host.Errors);
	}
	/// <summary>The engine's prefab at the path: a root holding T, built inactive by the caller and registered when done.</summary>
	GameObject Prefab(string putanja)
	{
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
		modeli.prstenje = new GameObject[3];
		modeli.deloviBoje = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			modeli.prstenje[i] = Scena.Objekat("Model" + i, prefab.transform, false);
			modeli.deloviBoje[i] = Scena.Objekat("Boja", modeli.prstenje[i].transform);
			modeli.deloviBoje[i].AddComponent<Renderer>();
		}
		prefab.SetActive(true);
		PodesiPrstenje prstenje = Polica<PodesiPrstenje>(new[] { 0, 100, 100, 100 }, 0);
		prstenje.bojePrstenja = new[] { Color.red, Color.green, Color.blue, Color.white };
		prstenje.drzaciPrstenja = dugmad.Select(d => d.transform).ToArray();
		Otvori();
		PodesiPrstenPojedinacan cetvrti = dugmad[3].GetComponentInChildren<PodesiPrstenPojedinacan>();
		Assert.True(cetvrti.prstenje[0].activeSelf && !cetvrti.prstenje[1].activeSelf);
		Assert.Equal(Color.white, cetvrti.deloviBoje[0].GetComponent<Renderer>().material.color);

		Scena.Klik(kamera, dugmad[2]);
		Assert.Equal(200, PlayerPrefs.GetInt("brojKoina"));
		Assert.True(PlayerPrefs.HasKey("KupljenPrsten2"));
		Assert.Equal("0000FFFF", PlayerPrefs.GetString("TrenutnoSelektovanaBojaPrstena"));
		Assert.Equal(2, PlayerPrefs.GetInt("TrenutnoSelektovanIndexPrstena"));
		Assert.True(glavni.activeSelf);
		Assert.Empty(Host.Errors);
	}
	[Fact]
	public void PolicaStikeraPraviIkoneKupujeINazadSklanjaReklamu()
	{
		Salon(2, 300);
		Komunikacija.enableNativeInterstitial = false;
		Scena.Komunikacija();
		GameObject prefab = Prefab("ResourcesManikir/Stickers/StikerManikir");
		Scena.Objekat("Ikona", Scena.Objekat("Okvir", prefab.transform).transform).AddComponent<SpriteRenderer>();
		prefab.SetActive(true);
		PodesiStikeri stikeri = Polica<PodesiStikeri>(new[] { 0, 100 });
		stikeri.drzaciStikera = dugmad.Select(d => d.transform).ToArray();
		Otvori();
		Assert.Equal("ResourcesManikir/Stickers/1", dugmad[1].GetComponentInChildren<SpriteRenderer>().sprite.name);

		Scena.Klik(kamera, dugmad[1]);
		Assert.Equal(200, CoinsKontroler.brojKoina);
		Assert.True(PlayerPrefs.HasKey("KupljenStiker1"));
		Assert.Equal(1, PlayerPrefs.GetInt("TrenutnoSelektovanIndexStikera"));

		Otvori();
		Komunikacija.Chartboost = true;
		AndroidJavaObject.Calls.Clear();
		Scena.Klik(kamera, dugmad[0]);
		Scena.Nazad();
		Assert.Equal("SkloniChartboost", AndroidJavaObject.Calls.Single().Method);
		Assert.True(itemi.activeSelf);
		Assert.Empty(Host.Errors);
	}
	/// <summary>The shelf's scroll view under the shelf: its content and three page dots.</summary>
	SliderLakovi Slider(out RectTransform sadrzaj, out GameObject[] tacke)
	{
		GameObject go = Scena.Objekat("Slider", itemi.transform, false);
		sadrzaj = (RectTransform)Host.CreateUI("Content").transform;
		go.AddComponent<ScrollRect>().content = sadrzaj;
		SliderLakovi slider = go.AddComponent<SliderLakovi>();
		slider.rectScroll = go.GetComponent<ScrollRect>();
		slider.tackiceStanja = tacke = new[] { Scena.Objekat("Tacka0"), Scena.Objekat("Tacka1"), Scena.Objekat("Tacka2") };
		go.SetActive(true);
		return slider;
	}

	[Fact]
	public void TutorijalPustaSamoPrviLakIPokazujeRukuKoraka()
	{
		Salon(2, 300);
		MainMenuManikir.tutorijalManikirAktivan = true;
		PodesiPolice police = Polica<PodesiPolice>(new[] { 0, 0 }, 0, 1);
		police.bojeLakova = new Color[2];
		police.bojeObjekti = new GameObject[0];
		RectTransform sadrzaj;
		GameObject[] tacke;
		police.lakoviSlider = Slider(out sadrzaj, out tacke);
		GameObject ruke = Scena.Objekat("Ruke", null, false);
		PodesiRukeManikir rukeManikir = ruke.AddComponent<PodesiRukeManikir>();
		rukeManikir.sveRuke = new[] { Scena.Objekat("Ruka0").transform, Scena.Objekat("Ruka1").transform, Scena.Objekat("Ruka2").transform };
		ruke.SetActive(true);
		Otvori();
		Assert.False(police.lakoviSlider.rectScroll.horizontal);
		Scena.Klik(kamera, dugmad[1]);
		Scena.Klik(kamera, GameObject.Find("DugmeStrelicaDesno"));
		Scena.Klik(kamera, GameObject.Find("DugmeClose"));
		Host.Frames(80, 0.02f);
		Assert.True(itemi.activeSelf);
		Assert.False(PlayerPrefs.HasKey("TrenutnoSelektovanIndexLaka"));
		Assert.Equal(-300f, sadrzaj.localPosition.x);
		Assert.True(rukeManikir.sveRuke[0].gameObject.activeSelf);

		Scena.Klik(kamera, dugmad[0]);
		Assert.Equal(2, MainMenuManikir.stanjeTutorijalaManikir);
		Assert.Equal(0, PlayerPrefs.GetInt("TrenutnoSelektovanIndexLaka", -1));
		Assert.True(glavni.activeSelf);
		Assert.True(rukeManikir.sveRuke[1].gameObject.activeSelf && !rukeManikir.sveRuke[0].gameObject.activeSelf);

		MainMenuManikir.stanjeTutorijalaManikir = 3;
		Otvori();
		Scena.Klik(kamera, dugmad[0]);
		Assert.False(MainMenuManikir.tutorijalManikirAktivan);
		Assert.DoesNotContain(rukeManikir.sveRuke, r => r.gameObject.activeSelf);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void SliderStajeNaStraniciPrevlakaIliStreliceIPaliTacku()
	{
		Salon(1, 0);
		PodesiPolice police = Polica<PodesiPolice>(new[] { 0 });
		police.bojeLakova = new Color[1];
		police.bojeObjekti = new GameObject[0];
		RectTransform sadrzaj;
		GameObject[] tacke;
		SliderLakovi slider = police.lakoviSlider = Slider(out sadrzaj, out tacke);
		Otvori();
		Host.MouseDown(new Vector3(640f, 100f, 0f));
		Host.Frame(0.02f);
		slider.SendMessage("ValueOfScroolChanged", new Vector2(1f, 0f));
		Host.MouseUp(new Vector3(100f, 100f, 0f));
		Host.Frames(80, 0.02f);
		Assert.Equal(-975f, sadrzaj.localPosition.x);
		Assert.True(tacke[1].activeSelf && !tacke[0].activeSelf && !tacke[2].activeSelf);

		Scena.Klik(kamera, GameObject.Find("DugmeStrelicaDesno"));
		Host.Frames(80, 0.02f);
		Assert.Equal(-1650f, sadrzaj.localPosition.x);
		Assert.True(tacke[2].activeSelf && !tacke[1].activeSelf);
		Assert.Empty(Host.Errors);
	}
	/// <summary>A salon dialog on the HUD with its OK and X buttons; the first one opens ekran2 when it closes.</summary>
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
		Salon(0, 300);
		GameObject drugi = Dijalog("NailSaloonDialog2", null);
		GameObject prvi = Dijalog("NailSaloonDialog1", drugi);
		prvi.SetActive(true);
		Host.Frame(0.02f);
		Scena.Nazad();
		Assert.True(!prvi.activeSelf && drugi.activeSelf);
		Scena.Klik(hud, GameObject.Find("OKDugme"));
		Assert.False(drugi.activeSelf);
		GameObject opet = Dijalog("NailSaloonDialog1", Scena.Objekat("Drugi", null, false));
		opet.SetActive(true);
		Host.Frame(0.02f);
		Assert.False(opet.activeSelf);

		GameObject komunikacija = Scena.Komunikacija();
		ManikirProtok protok = Scena.Objekat("KontrolaProtokaKrozEkrane").AddComponent<ManikirProtok>();
		protok.dialogPosleFullGame = Scena.Objekat("PosleFullGame", null, false);
		protok.dialogPosleCoins = Scena.Objekat("PosleKoina", null, false);
		protok.rewardText = Scena.Objekat("Nagrada").AddComponent<TextMesh>();
		komunikacija.SendMessage("KupioInApp", "PileOfCoins");
		Assert.Equal("1300", GameObject.Find("Koini").GetComponent<TextMesh>().text);
		Assert.True(protok.dialogPosleCoins.activeSelf);
		Assert.Equal("+1000", protok.rewardText.text);
		komunikacija.SendMessage("UspesanGoogleInvite", "sss");
		Assert.Equal("+100", protok.rewardText.text);
		Assert.Equal(1400, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(1400, CoinsKontroler.brojKoina);
		komunikacija.SendMessage("KupioInApp", "InAppFullGame");
		Assert.True(protok.dialogPosleFullGame.activeSelf);
		Assert.Equal("31400", GameObject.Find("Koini").GetComponent<TextMesh>().text);
		Assert.Empty(Host.Errors);
	}
	[Fact]
	public void SalonNaPocetkuStavljaPrstenjeKrznoIRam()
	{
		Host.Reset();
		Host.ScreenSize(1080, 1920);
		PlayerPrefs.SetInt("PostavljenNaPrst1", 2);
		PlayerPrefs.SetString("PostavljenaBojaNaPrst1", "FF0000FF");
		PlayerPrefs.SetInt("PostavljenNaPrst2", 0);
		PlayerPrefs.SetInt("characterActive1", 2);
		GameObject ruka = Scena.Objekat("Ruka", null, false);
		SetTheRings prsti = ruka.AddComponent<SetTheRings>();
		GameObject[][] tipovi = new GameObject[3][];
		for (int t = 0; t < 3; t++)
		{
			tipovi[t] = new GameObject[3];
			for (int i = 0; i < 3; i++)
			{
				tipovi[t][i] = Scena.Objekat("Prsten" + t + i, ruka.transform);
				Scena.Objekat("Kamen", tipovi[t][i].transform).AddComponent<Renderer>();
			}
		}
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
		Assert.Equal(new[] { false, false, true, false, false, false, false, true, false }, tipovi.SelectMany(t => t).Select(p => p.activeSelf));
		Assert.Equal(Color.red, tipovi[2][1].GetComponentInChildren<Renderer>().material.color);
		Assert.Equal(Color.white, tipovi[0][2].GetComponentInChildren<Renderer>().material.color);
		Assert.Equal("DressUp/Furs/Adult/adultFur2", krzno.rukaMat.mainTexture.name);
		Assert.Equal(1.299f, ram.desnaStranaRam.localPosition.x, 3);
		Assert.Equal(-1.299f, ram.levaStranaRam.localPosition.x, 3);
		Assert.Empty(Host.Errors);
	}
	/// <summary>The pose screen (inactive) with its 3D buttons, the manicure camera on the main camera, Komunikacija.</summary>
	PoziranjeEkran Poziranje()
	{
		Salon(0, 0);
		Komunikacija.enableNativeInterstitial = false;
		ScreenShotKontroler.odnosShareSlika = 0f;
		Scena.Komunikacija();
		GameObject go = Scena.Objekat("PoziranjeEkran", null, false);
		string[] imena = { "StanjeDugme1", "StanjeDugme2", "StanjeDugme3", "NextDugme", "BackDugme" };
		for (int i = 0; i < imena.Length; i++)
		{
			Scena.Dugme(imena[i], new Vector3(2f * i - 4f, -3f, 0f), go.transform);
		}
		PoziranjeEkran poza = go.AddComponent<PoziranjeEkran>();
		poza.sounds = zvuk;
		poza.kontrolaKamere = kamera.gameObject.AddComponent<KontrolaKamereManikir>();
		poza.HudCamera = hud;
		poza.MainCamera = kamera;
		poza.strelica = Scena.Objekat("Strelica", null, false);
		poza.glavniMeni = glavni;
		poza.slika = Scena.Objekat("Slika");
		poza.SlikanaSlika1 = new Material();
		poza.UgasiObjekat = Scena.Objekat("Hud");
		poza.shareSlikeEkran = Scena.Objekat("ShareEkran", null, false);
		go.SetActive(true);
		return poza;
	}

	[Fact]
	public void PoziranjeBiraPozuISlikaZaDeljenje()
	{
		PoziranjeEkran poza = Poziranje();
		File.WriteAllBytes(Application.persistentDataPath + "/EmmaTheCat/Photo01.png", new byte[0]);
		Assert.True(poza.kontrolaKamere.poziranje && poza.strelica.activeSelf);
		Scena.Klik(kamera, GameObject.Find("StanjeDugme2"));
		Assert.Equal(1, poza.kontrolaKamere.stanjePoziranja);

		Scena.Klik(kamera, GameObject.Find("NextDugme"));
		Host.Frames(30, 0.02f);
		string putanja = Application.persistentDataPath + "/EmmaTheCat/Photo02.png";
		Assert.True(File.Exists(putanja));
		Assert.Equal(2, PlayerPrefs.GetInt("brojka"));
		Assert.Contains(AndroidJavaObject.Calls, c => c.Method == "OsveziGaleriju" && (string)c.Args[0] == putanja);
		Assert.Equal(1280, poza.SlikanaSlika1.mainTexture.width);
		Assert.Equal(1280f / 720f, ScreenShotKontroler.odnosShareSlika);
		Assert.Equal(6f * 1280f / 720f, poza.slika.transform.localScale.x, 4);
		Assert.True(poza.shareSlikeEkran.activeSelf && poza.UgasiObjekat.activeSelf && !poza.gameObject.activeSelf);
		Assert.False(poza.kontrolaKamere.poziranje);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void NazadSaPoziranjaPrvoSklanjaReklamuPaVracaMeni()
	{
		PoziranjeEkran poza = Poziranje();
		Komunikacija.Chartboost = true;
		Scena.Nazad();
		Assert.Contains(AndroidJavaObject.Calls, c => c.Method == "SkloniChartboost");
		Assert.True(poza.gameObject.activeSelf);
		Komunikacija.Chartboost = false;
		Scena.Nazad();
		Assert.True(glavni.activeSelf && !poza.gameObject.activeSelf);
		Assert.False(poza.kontrolaKamere.poziranje);
	}
}
