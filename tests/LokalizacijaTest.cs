/*
 * Tests the localisation components against placeholder XML, where entry i of each folder is that
 * folder's word plus the index. The right-to-left table puts the index first. `Ekran` and
 * `Kontroler` build inactive objects so that every field is assigned before activation runs their
 * startup. Covered: switching language by index, fallback text for languages without their own
 * entries, choosing the language from a message only once, remapped indices, and scale values
 * parsed under a comma-decimal culture.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class LokalizacijaTest
{
	// Entry i of a localisation folder as its placeholder data holds it (each folder has its own word), shaped as shown.
	static readonly string[] Folderi = { "Interfejs", "ImenaItema", "MiniIgrice", "Subscription" };
	static readonly string[] Engleski = { "Tekst", "Ime", "Igra", "Pretplata" };
	static readonly string[] Tajlandski = { "ข้อความ", "ชื่อ", "เกม", "สมาชิก" };
	/// <summary>
	/// The escaped code points are compared exactly as stored, not rendered.
	/// </summary>
	static readonly string[] Arapski = { "\uFEBA\uFEE7", "\uFEE2\uFEB3\uFE8D", "\uFE94\uFE92\uFECC\uFEDF", "\uFED9\uFE8D\uFEAE\uFE98\uFEB7\uFE8D" };

	/// <summary>
	/// Builds the expected text for entry `i` of `folder`. For example, ("Tajlandski", 180) gives
	/// the Thai word, a space, then "180". Arabic gives the index before the word. Any other
	/// language name, including ones with no table here, gets the English word, so ("Engleski", 3)
	/// gives "Tekst 3".
	/// </summary>
	static string Ocekivan(string jezik, int i, string folder = "Interfejs")
	{
		int f = System.Array.IndexOf(Folderi, folder);
		if (jezik == "Arapski")
		{
			return i + " " + Arapski[f];
		}
		return (jezik == "Tajlandski" ? Tajlandski[f] : Engleski[f]) + " " + i;
	}

	static TextMesh Tekst(string ime, Transform roditelj = null)
	{
		GameObject go = Scena.Objekat(ime, roditelj);
		// A `Renderer` is added because the tests read the text's material from it after a font
		// change.
		go.AddComponent<Renderer>();
		return go.AddComponent<TextMesh>();
	}

	static TextMesh[] Tekstovi(int broj, Transform roditelj)
	{
		TextMesh[] niz = new TextMesh[broj];
		for (int i = 0; i < broj; i++)
		{
			niz[i] = Tekst("Tekst" + i, roditelj);
		}
		return niz;
	}

	// An inactive screen with a subscription parser (entry 7 on one text) and a screen parser on 213 texts.
	static xmlParser Ekran()
	{
		GameObject ekran = Scena.Objekat("Tekstovi", null, false);
		xmlParserSubscribe pretplata = ekran.AddComponent<xmlParserSubscribe>();
		pretplata.Tekstovi = Tekstovi(1, null);
		pretplata.brojkeZaTekstove = new int[] { 7 };
		xmlParser parser = ekran.AddComponent<xmlParser>();
		// 213 texts make index 212 exist, which the screen test reads.
		parser.Tekstovi = Tekstovi(213, ekran.transform);
		return parser;
	}

	// The scene's "LocalizationController": the listed texts (mesh, XML index) and its two fonts and materials.
	static Localization Kontroler(params object[] tekstovi)
	{
		// The controller stays inactive until the test activates it, so its texts, fonts and
		// materials are in place before it starts.
		GameObject go = Scena.Objekat("LocalizationController", null, false);
		Localization lok = go.AddComponent<Localization>();
		lok.StandardFont = new Font();
		lok.thaiFont = new Font();
		lok.StandardFontMat = new Material();
		lok.ThaiMat = new Material();
		lok.texts = new Localization.TextElementList();
		for (int i = 0; i < tekstovi.Length; i += 2)
		{
			// Arguments come in pairs: mesh, then XML index. An odd count or a wrong type throws
			// here.
			lok.texts.Add(new Localization.Texts { textTransform = ((TextMesh)tekstovi[i]).transform, xmlIndex = (int)tekstovi[i + 1] });
		}
		return lok;
	}

	static void Pocni()
	{
		Host.Reset();
		// The `LevelKontroler` statics are cleared because a language change writes them, and one
		// test asserts their new values.
		LevelKontroler.sizeBaby = LevelKontroler.levelText = null;
	}

	[Fact]
	public void PromenaJezikaMenjaTekstFontIVelicinu()
	{
		Pocni();
		TextMesh naslov = Tekst("Naslov");
		naslov.transform.localScale = new Vector3(2f, 2f, 2f);
		Localization lok = Kontroler(naslov, 180);
		lok.gameObject.SetActive(true);
		Host.Frame(0.02f);
		Assert.Equal("Tekst 180", naslov.text);
		// The title started at scale 2. English entry 180 brings it to 1, and Thai brings it back
		// to 2, so the scale comes from each language's entry.
		Assert.Equal(1f, naslov.transform.localScale.x, 4);

		// Index 14 switches to Thai with the Thai font and material. Index 6 switches to Arabic
		// with the standard ones, and saves the name under "language" and "jezik" and the index
		// under "setovan_indeks_jezik_a".
		lok.ChangeLanguageByIndex(14);
		Assert.Equal(Ocekivan("Tajlandski", 180), naslov.text);
		Assert.Same(lok.thaiFont, naslov.font);
		Assert.Same(lok.ThaiMat, naslov.GetComponent<Renderer>().material);
		Assert.Equal(2f, naslov.transform.localScale.y, 4);

		lok.ChangeLanguageByIndex(6);
		Assert.Equal(Ocekivan("Arapski", 180), naslov.text);
		Assert.Same(lok.StandardFont, naslov.font);
		Assert.Same(lok.StandardFontMat, naslov.GetComponent<Renderer>().material);
		Assert.Equal("Arapski", PlayerPrefs.GetString("language"));
		Assert.Equal("Arapski", PlayerPrefs.GetString("jezik"));
		Assert.Equal(6, PlayerPrefs.GetInt("setovan_indeks_jezik_a"));
		Assert.Equal(Ocekivan("Arapski", 161), LevelKontroler.sizeBaby);
		Assert.Equal(Ocekivan("Arapski", 166), LevelKontroler.sizeAdult);
		Assert.Equal(Ocekivan("Arapski", 67), LevelKontroler.levelText);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void SvakiNavedeniJezikBezSvojihTekstovaDobijaZamenske()
	{
		Pocni();
		TextMesh naslov = Tekst("Naslov");
		Localization lok = Kontroler(naslov, 180);
		lok.gameObject.SetActive(true);
		Host.Frame(0.02f);
		// Indices 25 down to 1 are each applied. Every one without its own table still shows the
		// English placeholder and the standard font. The last, index 1, leaves "Francuski" and 1
		// saved.
		for (int i = 25; i > 0; i--)
		{
			lok.ChangeLanguageByIndex(i);
		}
		Assert.Equal("Francuski", PlayerPrefs.GetString("language"));
		Assert.Equal("Francuski", PlayerPrefs.GetString("jezik"));
		Assert.Equal(1, PlayerPrefs.GetInt("setovan_indeks_jezik_a"));
		Assert.Equal("Tekst 180", naslov.text);
		Assert.Same(lok.StandardFont, naslov.font);

		xmlParser parser = Ekran();
		xmlParserSubscribe pretplata = parser.GetComponent<xmlParserSubscribe>();
		parser.gameObject.SetActive(true);
		Host.Frame(0.02f);
		// Screen text 10 reads entry 2, the subscription text reads entry 7, and `VratiMiTekst`
		// reads from the item-name folder.
		Assert.Equal("Tekst 2", parser.Tekstovi[10].text);
		Assert.Equal("Pretplata 7", pretplata.Tekstovi[0].text);
		Assert.Equal("Ime 328", parser.VratiMiTekst(328));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void JezikIzAplikacijeSeBiraSamoJednomANepoznatDajeEngleski()
	{
		Pocni();
		// The saved language is picked up on start. After that, "ChangeLanguageECL" with an
		// unknown name falls back to English with index 0, and a second call, even for Arabic,
		// changes nothing.
		PlayerPrefs.SetString("language", "Tajlandski");
		TextMesh naslov = Tekst("Naslov");
		Localization lok = Kontroler(naslov, 3);
		lok.gameObject.SetActive(true);
		Host.Frame(0.02f);
		Assert.Equal(Ocekivan("Tajlandski", 3), naslov.text);

		lok.SendMessage("ChangeLanguageECL", "Klingonski");
		Assert.Equal("Tekst 3", naslov.text);
		Assert.Equal("Engleski", PlayerPrefs.GetString("jezik"));
		Assert.Equal(0, PlayerPrefs.GetInt("setovan_indeks_jezik_a", -1));

		lok.SendMessage("ChangeLanguageECL", "Arapski");
		Assert.Equal("Tekst 3", naslov.text);
		Assert.Equal("Engleski", PlayerPrefs.GetString("language"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ZamenjeniIndeksiSkalaUZarezKulturiIPretplataPosleCuvanja()
	{
		Pocni();
		CultureInfo kultura = CultureInfo.CurrentCulture;
		// The German culture uses a comma decimal separator, so these checks show that scale
		// values written with a dot still parse correctly. `finally` restores the culture even if
		// an assertion fails.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		try
		{
			TextMesh naslov = Tekst("Naslov");
			TextMesh dugme = Tekst("Dugme");
			Localization lok = Kontroler(naslov, 180, dugme, 90);
			xmlParserSubscribe pretplata = Scena.Objekat("Pretplata", lok.transform).AddComponent<xmlParserSubscribe>();
			pretplata.Tekstovi = new TextMesh[] { Tekst("Cena") };
			pretplata.brojkeZaTekstove = new int[] { 12 };
			lok.gameObject.SetActive(true);
			Host.Frame(0.02f);
			Assert.Equal(0.5f, naslov.transform.localScale.x, 4);
			// The button is bound to index 90 but reads entry 186, so the controller remaps that
			// index. The title's entry 180 gives scale 0.5.
			Assert.Equal("Tekst 186", dugme.text);
			Assert.Equal(1f, dugme.transform.localScale.x, 4);

			lok.ChangeLanguageByIndex(6);
			// A frame runs after the change so the subscription child has refreshed before it is
			// checked.
			Host.Frame(0.02f);
			Assert.Equal(Ocekivan("Arapski", 186), dugme.text);
			Assert.Equal(0.6f, dugme.transform.localScale.x, 4);
			Assert.Equal(Ocekivan("Arapski", 12, "Subscription"), pretplata.Tekstovi[0].text);
		}
		finally
		{
			CultureInfo.CurrentCulture = kultura;
		}
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void OstaliEkraniPunjeTekstoveIzSacuvanogJezika()
	{
		CultureInfo kultura = CultureInfo.CurrentCulture;
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		try
		{
			foreach (string jezik in new[] { "Arapski", "Tajlandski", "Engleski" })
			{
				Pocni();
				PlayerPrefs.SetString("jezik", jezik);
				xmlParser parser = Ekran();
				GameObject ekran = parser.gameObject;
				xmlParserSubscribe pretplata = parser.GetComponent<xmlParserSubscribe>();
				GameObject prva = Scena.Objekat("PrvaScena", null, false);
				xmlParserPrvaScena prvaScena = prva.AddComponent<xmlParserPrvaScena>();
				prvaScena.Tekstovi = Tekstovi(6, prva.transform);
				GameObject pazi = Scena.Objekat("WatchOut", null, false);
				XMLWatchOut watchOut = pazi.AddComponent<XMLWatchOut>();
				watchOut.Tekstovi = Tekstovi(9, pazi.transform);
				// One shared Thai font and material serve all four parsers, so comparing against
				// `parser`'s pair covers each of them.
				parser.taiFont = prvaScena.taiFont = watchOut.taiFont = pretplata.taiFont = new Font();
				parser.taiMaterijal = prvaScena.taiMaterijal = watchOut.taiMaterijal = pretplata.taiMaterijal = new Material();
				// This object is active from creation, so it starts with the first frame.
				DressUpLocalization imena = Scena.Objekat("DressUp").AddComponent<DressUpLocalization>();
				ekran.SetActive(true);
				prva.SetActive(true);
				pazi.SetActive(true);
				Host.Frame(0.02f);

				Assert.Equal(Ocekivan(jezik, 2), parser.Tekstovi[10].text);
				Assert.Equal(Ocekivan(jezik, 98), parser.Tekstovi[212].text);
				Assert.Equal(Ocekivan(jezik, 7, "Subscription"), pretplata.Tekstovi[0].text);
				Assert.Equal(Ocekivan(jezik, 121), prvaScena.Tekstovi[0].text);
				Assert.Equal(Ocekivan(jezik, 68, "MiniIgrice"), watchOut.Tekstovi[8].text);
				Assert.Equal(Ocekivan(jezik, 324, "ImenaItema"), imena.VratiMiTekstBezEntera(324));
				Assert.Equal(Ocekivan(jezik, 328, "ImenaItema"), parser.VratiMiTekst(328));
				Assert.Equal(Ocekivan(jezik, 150), parser.VratiMiTekst2(150));
				bool tai = jezik == "Tajlandski";
				foreach (TextMesh t in new[] { parser.Tekstovi[0], pretplata.Tekstovi[0], prvaScena.Tekstovi[5], watchOut.Tekstovi[0] })
				{
					// Font and material must match the Thai pair in Thai, and must not match in
					// any other language.
					Assert.Equal(tai, t.font != null && t.font == parser.taiFont);
					Assert.Equal(tai, t.GetComponent<Renderer>().material == parser.taiMaterijal);
				}
				// Engleski's entries 2, 121 and MiniIgrice's 68 are "0.8", read with a dot in a comma culture.
				float velicina = jezik == "Engleski" ? 0.8f : 1f;
				Assert.Equal((velicina, velicina, velicina, velicina), (parser.Tekstovi[10].transform.localScale.x, parser.VratiVelicinu(10), prvaScena.Tekstovi[0].transform.localScale.x, watchOut.Tekstovi[8].transform.localScale.x));
				// Thai lowers the first scene's texts half a unit once, however often it is applied, and leaving it undoes that.
				prva.SetActive(false);
				prva.SetActive(true);
				// The position is read after a second activation, and is -0.5 in Thai, not -1.
				// Switching the pref to English and calling `PromeniJezik` returns it to 0.
				float y = prvaScena.Tekstovi[0].transform.position.y;
				PlayerPrefs.SetString("jezik", "Engleski");
				prvaScena.PromeniJezik();
				Assert.Equal((tai ? -0.5f : 0f, 0f), (y, prvaScena.Tekstovi[0].transform.position.y));
				Assert.Empty(Host.Errors);
			}
		}
		finally
		{
			CultureInfo.CurrentCulture = kultura;
		}
	}
}
