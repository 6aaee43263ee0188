/*
 * Each test loads a scene through `Soba.Ucitaj`, then taps buttons or sends messages to its
 * `protok` object. It checks which scene index the loader targets (`Ucitava`), which screens,
 * dialogs, bubbles and sounds are active, and the resulting coin and prefs values. `Host.Frame`
 * and `Host.Frames` advance simulated time, so timed effects such as a sound stopping or a bubble
 * expiring can be asserted.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class KontrolaProtokaTest
{
	/// <summary>
	/// xUnit creates a new instance for every test, so this constructor runs before each one. It
	/// clears host state and `Soba`'s statics so that bubble flags, coins and prefs never leak from
	/// one test into the next.
	/// </summary>
	public KontrolaProtokaTest()
	{
		Host.Reset();
		Soba.ResetujStatike();
	}

	[Fact]
	public void DugmadKuhinjeIKlaviraPaleLoader()
	{
		PlayerPrefs.SetInt("VelicinaPande", 2);
		Soba s = Soba.Ucitaj(24);
		s.Tapni("KuhinjaSobaDugme");
		Assert.Equal(25, s.Ucitava);
		// Each tap is followed by an assertion about the loader, so the loader is switched off
		// before the next tap. That way `Ucitava` reflects only the tap just made.
		s.loader.SetActive(false);
		s.Tapni("KlavirSobaDugme");
		Assert.Equal(20, s.Ucitava);
	}

	[Fact]
	public void UlaziPoVeliciniIOdakle()
	{
		CharacterDressUpInterface.dressOtvorenIz = MainMenuManikir.otverenManikirIzScene = TexturePainter.usaoUSminkanjeIzKojeScene = 0;
		Soba s = Soba.Ucitaj(24);
		string[] ulazi = { "UpaliSobuDnevnu", "UpaliSobuKuhinju", "UpaliSobuKupatilo", "UpaliSobuSpavacu", "UpaliDressUpSobu", "KupanjeSoba", "PranjeZubaSoba",
			"UpaliHowToPlay", "ManikirSoba", "SminkanjeSoba" };
		// The 16 expected scenes cycle through the 10 entries. For i < 10 the size pref is 3. For
		// i >= 10 it is 4 and entry i % 10 is used, so i = 10 sends "UpaliSobuDnevnu" and expects
		// 2, and i = 15 sends "KupanjeSoba" and expects 18.
		int[] scene = { 24, 25, 26, 27, 23, 18, 19, 28, 21, 30, 2, 15, 16, 17, 3, 18 };
		for (int i = 0; i < scene.Length; i++)
		{
			PlayerPrefs.SetInt("VelicinaPande", i < 10 ? 3 : 4);
			s.loader.SetActive(false);
			s.protok.SendMessage(ulazi[i % 10]);
			Assert.Equal(scene[i], s.Ucitava);
		}
		// All three fields were zeroed before the loop. The entries that opened dress-up, manicure
		// and make-up therefore left the starting scene, 24, in each.
		Assert.Equal(new[] { 24, 24, 24 }, new[] { CharacterDressUpInterface.dressOtvorenIz, MainMenuManikir.otverenManikirIzScene, TexturePainter.usaoUSminkanjeIzKojeScene });
	}

	[Fact]
	public void EkranIDijalogSami()
	{
		Soba s = Soba.Ucitaj(24);
		s.protok.SendMessage("UpaliBubble", 1);
		s.ekrani[3].SetActive(true);
		// Bubble 1 and screen 3 are active beforehand. Settings must leave only screen 0 active
		// and hide both the bubble and the first 2D room.
		s.Tapni("SettingsDugme");
		Assert.Equal(new[] { s.ekrani[0] }, s.ekrani.Where(e => e.activeSelf));
		Assert.False(s.bubbles[1].activeSelf || s.sobe2D[0].activeInHierarchy);
		s.zvuci[5].Play();
		s.protok.SendMessage("UpaliVolumeDijalog");
		Assert.Equal(new[] { s.dijalozi[8] }, s.dijalozi.Where(d => d.activeSelf));
		// Sound 5 is still playing 0.15 s after the volume dialog opens and has stopped after
		// another 0.1 s. It therefore ends between 0.15 s and 0.25 s.
		Host.Frame(0.15f);
		Assert.True(s.zvuci[5].isPlaying);
		Host.Frame(0.1f);
		Assert.False(s.zvuci[5].isPlaying);
	}

	[Fact]
	public void ZatvaranjeDijalogaIPromenaSobe()
	{
		Soba s = Soba.Ucitaj(24);
		GameObject dijalozi = GameObject.Find("KontrolaDijaloga");
		s.zvuci[5].Play();
		s.protok.SendMessage("UpaliRewardDijalog", "Manikir");
		Host.Frames(20, 0.02f);
		Assert.True(s.zvuci[5].isPlaying);
		// The time scale is forced to 0 here so the assertion can show that closing dialogs
		// restores it to 1.
		Time.timeScale = 0f;
		dijalozi.SendMessage("UgasiDijaloge");
		// Closing a reward dialog opened from "Manikir" clears `Dijalog` to -1 and sets
		// `Animacija` to `ka.animManikir`. Closing after the fridge keeps that value, and closing
		// after the not-enough-coins dialog resets it to 0.
		Assert.True(Time.timeScale == 1f && s.Dijalog == -1 && s.Animacija == s.ka.animManikir);
		s.protok.SendMessage("UpaliFrizider");
		dijalozi.SendMessage("UgasiDijaloge");
		Assert.Equal(s.ka.animManikir, s.Animacija);
		s.protok.SendMessage("UpaliNotEnoughCoinsDijalog");
		dijalozi.SendMessage("UgasiDijaloge");
		Assert.Equal(0, s.Animacija);
		s.Tapni("DecorDugme");
		Assert.False(s.sve3D.activeSelf || s.zajednicko.activeSelf);
		s.protok.SendMessage("UpaliSlikanjeKameromSobu");
		// The expected pattern covers `sobe2D`, then `sobe3D`, then `sve3D`. The camera room
		// brings `sve3D` back after the decor button turned it off.
		Assert.Equal(new[] { false, false, true, false, true, true }, s.sobe2D.Concat(s.sobe3D).Append(s.sve3D).Select(h => h.activeSelf));
	}

	[Fact]
	public void NagradeIOdeca()
	{
		Soba s = Soba.Ucitaj(24);
		string[] izvori = { "Video", "Invite", "notif", "Manikir", "poklon0", "poklon2", "poklon3", "poklon4", "poklon6", "poklon7", "poklon8", "poklon9", "poklon11", "poklon12", "poklon13", "poklon14", "poklon15", "poklon16" };
		// Amounts line up index by index with `izvori`. The running total `ukupno` must equal both
		// the saved and the static coin count, which needs coins to start at zero after the
		// constructor reset.
		int[] iznosi = { Komunikacija.dobitakVideo, 100, 500, 50, 400, 200, 250, 300, 300, 350, 400, 450, 400, 450, 500, 550, 600, 600 };
		for (int i = 0, ukupno = 0; i < izvori.Length; i++)
		{
			s.protok.SendMessage("UpaliRewardDijalog", izvori[i]);
			ukupno += iznosi[i];
			Assert.Equal("+" + iznosi[i], s.rewardText.text);
			Assert.Equal(new[] { ukupno, ukupno }, new[] { PlayerPrefs.GetInt("brojKoina"), CoinsKontroler.brojKoina });
		}
		Assert.True(s.Dijalog == 6 && s.ikone[0].activeSelf && !s.ikone[1].activeSelf);
		s.zvuci[5].Play();
		s.protok.SendMessage("UpaliRewardOdecaDijalog", 2);
		// `odeca` has four entries, followed by dialog 28. Clothing reward 2 shows only `odeca[2]`
		// plus that dialog, and sound 5 keeps playing through it.
		Assert.Equal(new[] { false, false, true, false, true }, s.odeca.Append(s.dijalozi[28]).Select(o => o.activeSelf));
		Host.Frames(20, 0.02f);
		Assert.True(s.zvuci[5].isPlaying);
	}

	[Fact]
	public void NapitakUSpavacoj()
	{
		// Scene 17 has a potion counter. The "PotionVideo" reward raises it from 0 to 1 and adds 1
		// to element 2 of the saved four-element array.
		Soba s = Soba.Ucitaj(17);
		Assert.Equal("0", s.potioni.text);
		s.protok.SendMessage("UpaliRewardDijalog", "PotionVideo");
		Assert.Equal("1", s.potioni.text);
		Assert.Equal(new[] { 0, 0, 1, 0 }, PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4));
		Assert.Empty(Host.Errors);
	}

	/// <summary>
	/// The bubble's first child is its tappable icon, clicked through the HUD camera.
	/// </summary>
	static void TapniIkonu(Soba s, GameObject bubble)
	{
		Scena.Klik(s.hud, bubble.transform.GetChild(0).gameObject);
	}

	[Fact]
	public void BubbleKuhinjeVodiUKuhinju()
	{
		Soba s = Soba.Ucitaj(2);
		s.protok.SendMessage("UpaliBubble", (object)0);
		Assert.True(s.bubbles[0].activeSelf);
		Host.Frames(20, 0.02f);
		Assert.True(s.zvuci[37].isPlaying);
		TapniIkonu(s, s.bubbles[0]);
		Assert.Equal(15, s.Ucitava);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void BubbleNaVremeIIkone()
	{
		Soba s = Soba.Ucitaj(24);
		s.protok.SendMessage("UpaliBubble", 1);
		Assert.True(s.bubbles[1].activeSelf && KontrolaProtokaKrozEkrane.aktivanBubble);
		// 160 frames of 0.02 s is 3.2 s of simulated time. By then bubble 1 has hidden itself and
		// the static `aktivanBubble` flag is cleared.
		Host.Frames(160, 0.02f);
		Assert.False(s.bubbles[1].activeSelf || KontrolaProtokaKrozEkrane.aktivanBubble);
		s.protok.SendMessage("UpaliBubble", 2);
		TapniIkonu(s, s.bubbles[2]);
		// Bubble 2's icon opens dialog 25, while bubble 4's icon opens screen 4.
		Assert.Equal(25, s.Dijalog);
		s.protok.SendMessage("UpaliBubble", 4);
		TapniIkonu(s, s.bubbles[4]);
		Assert.True(s.ekrani[4].activeSelf);
	}

	[Fact]
	public void ReklamaIliPromo()
	{
		// `imaNativeAd` is set before the scene loads so the bubble controller sees it from the
		// start.
		Komunikacija.imaNativeAd = true;
		Soba s = Soba.Ucitaj(24);
		GameObject bubbles = GameObject.Find("KontrolaBubbles");
		// The first `PrikaziNove` call shows `novi[0]`. The second shows `novi[3]` and hides
		// `novi[0]`. With the volume dialog open, or the settings screen up, no entry is shown.
		bubbles.SendMessage("PrikaziNove", 9);
		Assert.True(s.novi[0].activeSelf);
		bubbles.SendMessage("PrikaziNove", 9);
		Assert.True(s.novi[3].activeSelf && !s.novi[0].activeSelf);
		s.protok.SendMessage("UpaliVolumeDijalog");
		bubbles.SendMessage("PrikaziNove", 9);
		Assert.DoesNotContain(s.novi, b => b.activeSelf);
		GameObject.Find("KontrolaDijaloga").SendMessage("UgasiDijaloge");
		s.protok.SendMessage("UpaliSettings");
		bubbles.SendMessage("PrikaziNove", 9);
		Assert.DoesNotContain(s.novi, b => b.activeSelf);
	}
}
