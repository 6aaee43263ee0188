/*
 * Loads the living room with Soba.Ucitaj and drives it with taps, swipes and held presses,
 * checking the animation, dialog, sound or scene load each input causes and what ends up in
 * PlayerPrefs. The constructor resets the host and the room statics before every test, since xUnit
 * makes a new instance per test and many flags used here are static. Time passes only through
 * Host.Frame, so every wait is a count of 0.02 s frames.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class DnevnaSobaTest
{
	public DnevnaSobaTest()
	{
		Host.Reset();
		Soba.ResetujStatike();
	}

	static void Cekaj(int frejmova)
	{
		Host.Frames(frejmova, 0.02f);
	}

	/// <summary>
	/// Drags along world y -4.2: press at odX, one move to doX over a 0.12 s frame, then release
	/// where the pointer ended; going from -2.5 to -7.5 is leftward.
	/// </summary>
	static void Svajp(Soba s, float odX, float doX)
	{
		Host.MouseDown(s.kamera.WorldToScreenPoint(new Vector3(odX, -4.2f, 0f)));
		Host.Frame(0.02f);
		Host.MouseMove(s.kamera.WorldToScreenPoint(new Vector3(doX, -4.2f, 0f)));
		Host.Frame(0.12f);
		Host.MouseUp(Input.mousePosition);
		Host.Frame(0.02f);
	}

	// Press on the part, the pointer moving each frame for the given seconds, then release.
	static void Mazi(Soba s, string deo, float sekunde, Action posle)
	{
		Vector3 tacka = s.kamera.WorldToScreenPoint(s.delovi[deo].transform.position);
		Host.MouseDown(tacka);
		Pomeraj(tacka, sekunde);
		posle();
		Host.MouseUp(tacka);
		Host.Frame(0.02f);
	}

	/// <summary>
	/// Runs about sekunde / 0.02 frames, moving the pointer 0.5 further right each frame and
	/// jumping back every 40 steps, so the position keeps changing throughout.
	/// </summary>
	static void Pomeraj(Vector3 tacka, float sekunde)
	{
		for (int i = 0; i < sekunde / 0.02f; i++)
		{
			Host.Frame(0.02f);
			Host.MouseMove(tacka + Vector3.right * (i % 40) * 0.5f);
		}
	}

	[Fact]
	public void SamoPrviPromptPoRedu()
	{
		// Three prompts are queued at once and must come out one per room load, in the order 24,
		// 8, 23, then -2 (dialog -1 after Math.Max, with the second 2D room shown), then 0 and -1.
		Komunikacija.prikaziDaily = Komunikacija.upaliVolumeEkran = KontrolaProtokaKrozEkrane.otvoriDressUpNaPocetku = true;
		PlayerPrefs.SetInt("Sesija", 4);
		Pokretanje.NapraviKomunikaciju(8, 8).SendMessage("ProverioUpdate");
		foreach (int dijalog in new[] { 24, 8, 23, -2, 0, -1 })
		{
			Soba s = Soba.Ucitaj(24);
			Assert.Equal(Math.Max(dijalog, -1), s.Dijalog);
			Assert.Equal(dijalog == -2, s.sobe2D[1].activeSelf);
		}
		Assert.Equal(5, PlayerPrefs.GetInt("Sesija"));
	}

	[Fact]
	public void UlazakVelicinaIReakcija()
	{
		// VelicinaPande 5 is expected to scale the model to 0.8 and lift the mouth to y 1.5; the
		// value 3 at the end gives full scale.
		PlayerPrefs.SetInt("VelicinaPande", 5);
		KontrolaAnimacija.PromenioOutfit = KontrolaAnimacija.RadujeSeZbogPromeneDekora = KontrolaAnimacija.BioUManikir = LevelUpEkran.posleLevelUp = true;
		Soba s = Soba.Ucitaj(2);
		KontrolaAnimacija ka = s.ka;
		Assert.Equal(Vector3.one * 0.8f, s.model.localScale);
		Assert.Equal(new Vector3(0f, 1.5f, 0f), s.usta.localPosition);
		// Each load plays one queued reaction: level-up, then outfit, then new decor. The fourth
		// plays none and shows dialog 6 with 50 coins, so BioUManikir is set again before the
		// manicure check.
		Assert.Equal(ka.animLevelUp, s.Animacija);
		Assert.Equal(ka.animPromenioOutfit, Soba.Ucitaj(2).Animacija);
		Assert.Equal(ka.animNoviDekor, Soba.Ucitaj(2).Animacija);
		s = Soba.Ucitaj(2);
		Assert.Equal(new[] { 0, 6, 50 }, new[] { s.Animacija, s.Dijalog, PlayerPrefs.GetInt("brojKoina") });
		KontrolaAnimacija.BioUManikir = true;
		Assert.Equal(ka.animManikir, Soba.Ucitaj(2).Animacija);
		Assert.Equal(0, Soba.Ucitaj(2).Animacija);
		PlayerPrefs.SetInt("VelicinaPande", 3);
		Assert.Equal(Vector3.one, Soba.Ucitaj(24).model.localScale);
	}

	[Fact]
	public void TapoviNaDeloveTela()
	{
		Soba s = Soba.Ucitaj(24);
		KontrolaAnimacija ka = s.ka;
		string[] delovi = { "UvoLevoKol", "UvoDesnoKol", "NogaLevaKol", "NogaDesnaKol", "RepKol", "Kapa_5_Propeler", "GlavaKol" };
		int[] reakcije = { ka.animLevoUvo, ka.animDesnoUvo, ka.animLevaNoga, ka.animDesnaNoga, ka.animRepDesno, ka.animPropelerKapa, ka.animKlikNaGlavu };
		for (int i = 0; i < delovi.Length; i++)
		{
			s.Tapni(delovi[i]);
			Cekaj(6);
			Assert.Equal(reakcije[i], s.Animacija);
		}
		s.Tapni("StomakKol");
		Assert.Contains(s.Animacija, new[] { ka.animKlikNaStomak, ka.animGrebanje });
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void MazenjeIDugoMazenje()
	{
		Soba s = Soba.Ucitaj(24);
		KontrolaAnimacija ka = s.ka;
		Mazi(s, "GlavaKol", 0.3f, () =>
		{
			// While stroking, the tickle animation and sound 8 run; 15 frames without moving end
			// both, moving again restarts the animation, and release plays animKrajGolicanja.
			Assert.True(s.Animacija == ka.animGolicanje && s.zvuci[8].isPlaying);
			Cekaj(15);
			Assert.False(s.Animacija == ka.animGolicanje || s.zvuci[8].isPlaying);
			Pomeraj(Input.mousePosition, 0.2f);
			Assert.Equal(ka.animGolicanje, s.Animacija);
		});
		Assert.Equal(ka.animKrajGolicanja, s.Animacija);
		Mazi(s, "StomakKol", 8.5f, () => Assert.Equal(ka.animGolicanjeExtended, s.Animacija));
		Assert.Equal(ka.animKrajDugogGolicanja, s.Animacija);
		Assert.False(s.zvuci[8].isPlaying);
	}

	[Fact]
	public void SvajpoviRepIOkoKojeBlokira7s()
	{
		Soba s = Soba.Ucitaj(24);
		Svajp(s, -2.5f, -7.5f);
		Assert.Equal(53, s.Animacija);
		Svajp(s, -7.5f, -2.5f);
		s.Tapni("RepKol");
		Assert.Equal(s.ka.animRepDesno, s.Animacija);
		s.Tapni("RepKol");
		Assert.Equal(s.ka.animSpecijalkaRep, s.Animacija);
		// The eye tap starts hypnosis and gives that eye to the camera's MoveHipnotised; for 7 s
		// other taps are ignored, so after 300 frames (6 s) hypnosis still shows and after 60 more
		// (7.2 s) the ear reacts.
		s.Tapni("EyeLocator");
		Assert.Equal(s.ka.animHipnoza, s.Animacija);
		Assert.Same(s.delovi["EyeLocator"], s.kamera.GetComponent<MoveHipnotised>().eyesLocator);
		Cekaj(300);
		s.Tapni("UvoLevoKol");
		Assert.Equal(s.ka.animHipnoza, s.Animacija);
		Cekaj(60);
		s.Tapni("UvoLevoKol");
		Assert.Equal(s.ka.animLevoUvo, s.Animacija);
	}

	[Fact]
	public void PrazanTapPozadinaABolesnaNista()
	{
		PlayerPrefs.SetInt("livingActive0", 2);
		Soba s = Soba.Ucitaj(24);
		KontrolaEnergija.bolestanJe = true;
		s.Tapni("UvoLevoKol");
		Assert.Equal(0, s.Animacija);
		// While sick, the first empty tap plays nothing. Once healthy, the next one plays
		// pozadina[2]; a tap 1.1 s later does not, and one 4.2 s after the last played one does
		// again.
		foreach (bool svira in new[] { false, true, false, true })
		{
			s.Tapni("Prazno");
			Cekaj(6);
			Assert.Equal(svira, s.pozadina[2].isPlaying);
			s.pozadina[2].Stop();
			Cekaj(svira ? 50 : 150);
			KontrolaEnergija.bolestanJe = false;
		}
		Assert.Equal(0, s.Animacija);
		KontrolaAnimacija.zabranaKlika = true;
		s.Tapni("UvoLevoKol");
		Assert.Equal(0, s.Animacija);
	}

	[Fact]
	public void HudDugmad()
	{
		TexturePainter.usaoUSminkanjeIzDnevne = false;
		PlayerPrefs.SetInt("EnergijaSpavaca", 5);
		Soba s = Soba.Ucitaj(24);
		// At energy 5, Animacija4Dugme opens dialog 2 and, while sick, Animacija3Dugme opens
		// dialog 18; at 100 energy and healthy, Animacija3Dugme loads scene 21 and Animacija4Dugme
		// scene 30, which also sets usaoUSminkanjeIzDnevne.
		s.Tapni("Animacija4Dugme");
		Assert.Equal(2, s.Dijalog);
		KontrolaEnergija.bolestanJe = true;
		s.Tapni("Animacija3Dugme");
		Assert.Equal(18, s.Dijalog);
		KontrolaEnergija.bolestanJe = false;
		PlayerPrefs.SetInt("EnergijaSpavaca", 100);
		s = Soba.Ucitaj(24);
		s.Tapni("Animacija3Dugme");
		Assert.Equal(21, s.Ucitava);
		s.Tapni("Animacija4Dugme");
		Assert.Equal(30, s.Ucitava);
		Assert.True(TexturePainter.usaoUSminkanjeIzDnevne);
		s.Tapni("Platno");
		Assert.Equal(12, s.Ucitava);
		s.Tapni("RecordVideosDugme");
		Assert.True(EveryPlayKontrola.snima);
		s.Tapni("GameKonzola");
		Assert.True(s.ekrani[4].activeSelf);
	}

	[Fact]
	public void SlikaSeCuvaIDeli()
	{
		Soba s = Soba.Ucitaj(24);
		// With brojka 2 and Photo03 already on disk, the screenshot is expected as Photo04 and
		// brojka becomes 4, so the taken number is skipped.
		PlayerPrefs.SetInt("brojka", 2);
		string slika = Application.persistentDataPath + "/EmmaTheCat/Photo04.png";
		File.WriteAllBytes(slika.Replace("04", "03"), new byte[0]);
		s.Tapni("ScreenshotDugme");
		Cekaj(25);
		Assert.True(File.Exists(slika) && s.ekrani[7].activeSelf);
		Assert.Equal(4, PlayerPrefs.GetInt("brojka"));
		Assert.Contains(AndroidJavaObject.Calls, c => c.Method == "OsveziGaleriju" && (string)c.Args[0] == slika);
	}

	[Fact]
	public void NazadReklamaSelfieIzlaz()
	{
		Soba s = Soba.Ucitaj(24);
		GameObject oglas = GameObject.Find("Komunikacija").GetComponent<Komunikacija>().nativeInterstitial;
		// Back works in layers: with the native ad up and Chartboost set it only hides the ad,
		// with a selfie pose active it only clears it and sets animation 0, and only after that
		// does it quit, storing StaroVremeIzlaz.
		oglas.SetActive(Komunikacija.enableNativeInterstitial = Komunikacija.Chartboost = true);
		Scena.Nazad();
		Assert.False(oglas.activeSelf || Host.QuitCalled);
		Komunikacija.Chartboost = false;
		SkriptaZAStanjeTakeASelfie.aktivnaAnimSelfie = true;
		s.Tapni("UvoLevoKol");
		Scena.Nazad();
		Assert.False(SkriptaZAStanjeTakeASelfie.aktivnaAnimSelfie || Host.QuitCalled);
		Assert.Equal(0, s.Animacija);
		PlayerPrefs.DeleteKey("StaroVremeIzlaz");
		Scena.Nazad();
		Assert.True(Host.QuitCalled && PlayerPrefs.HasKey("StaroVremeIzlaz"));
	}

	[Fact]
	public void PoklonSvakih12Sati()
	{
		Soba s = Soba.Ucitaj(24);
		s.Tapni("Animacija2Dugme");
		Assert.Equal(s.ka.animPoklon, s.Animacija);
		// After 115 frames (2.3 s) the gift has paid 400 and the timer reads 11:59; a tap 100
		// frames later pays nothing more, leaving brojKoina at 400 and brojDatihPoklona at 1.
		Cekaj(115);
		Assert.Equal("+400", s.rewardText.text);
		Assert.True(s.vremeText.gameObject.activeSelf && s.vremeText.text == "11:59");
		Cekaj(100);
		s.Tapni("Animacija2Dugme");
		Cekaj(120);
		Assert.Equal(new[] { 400, 1 }, new[] { PlayerPrefs.GetInt("brojKoina"), PlayerPrefs.GetInt("brojDatihPoklona") });
		// Without NovoVremeKlikaNaPoklon the gift is open again, this time giving dialog 28 and
		// special outfit 0; at 18 given gifts it is hidden on load.
		PlayerPrefs.DeleteKey("NovoVremeKlikaNaPoklon");
		s = Soba.Ucitaj(24);
		s.Tapni("Animacija2Dugme");
		Cekaj(115);
		Assert.True(s.Dijalog == 28 && s.odeca[0].activeSelf && PlayerPrefs.HasKey("UnlockedSpecialOutfit0"));
		PlayerPrefs.SetInt("brojDatihPoklona", 18);
		Assert.False(Soba.Ucitaj(24).poklon.activeSelf);
	}

	[Fact]
	public void PovratakUIgruPonovoProveravaKovceg()
	{
		Soba s = Soba.Ucitaj(24);
		Cekaj(500);
		Assert.False(s.kovceg.activeSelf);
		Host.Pause(true);
		Host.Pause(false);
		GameObject.Find("Komunikacija").SendMessage("ProverioVideoReklame", "ima");
		Cekaj(105);
		Assert.True(s.kovceg.activeSelf);
	}

	[Fact]
	public void KovcegIKutija()
	{
		Soba s = Soba.Ucitaj(24);
		GameObject kom = GameObject.Find("Komunikacija");
		Func<int> kutija = () => s.kovceg.GetComponent<Animator>().GetInteger("BrojAnimacijeKutija");
		kom.SendMessage("ProverioVideoReklame", "ima");
		Cekaj(105);
		// The chest shows with value 1, falls to 0 after 70 frames, then to a value from 2 to 4
		// after 100 more; Santa's PaoPoklon sets 1 again.
		Assert.True(s.kovceg.activeSelf && kutija() == 1);
		Cekaj(70);
		Assert.Equal(0, kutija());
		Cekaj(100);
		Assert.InRange(kutija(), 2, 4);
		GameObject.Find("Santa").SendMessage("PaoPoklon");
		Assert.Equal(1, kutija());
		// Each tap sets 5 and sends one PustiVideoReklame call, and each reply adds a watched
		// video; the chest stays after the first reply, goes after the second, and is still hidden
		// 200 frames later.
		for (int i = 1; i <= 2; i++)
		{
			s.Tapni("KovcegCeoDugme");
			Assert.Equal(new[] { 5, i }, new[] { kutija(), AndroidJavaObject.Calls.Count(c => c.Method == "PustiVideoReklame") });
			kom.SendMessage("OdgledaoVideoReklame", "");
			Assert.Equal(i, PlayerPrefs.GetInt("brojOdgledanihVidea"));
			Assert.Equal(i < 2, s.kovceg.activeSelf);
		}
		Cekaj(200);
		Assert.False(s.kovceg.activeSelf);
	}
}
