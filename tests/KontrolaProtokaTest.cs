using System.Linq;
using UnityEngine;
using Xunit;

public class KontrolaProtokaTest
{
	[Fact]
	public void DugmeKuhinjeVodiMaluPanduUScenu25()
	{
		Host.Reset();
		DnevnaSobaScena.ResetujStatike();
		PlayerPrefs.SetInt("VelicinaPande", 2);
		DnevnaSobaScena.Ucitaj(24).Tapni("KuhinjaSobaDugme");
		Assert.Equal(25, DnevnaSobaScena.SledecaScena());
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void DugmeKlaviraVodiUKlavirSobu()
	{
		Host.Reset();
		DnevnaSobaScena.ResetujStatike();
		DnevnaSobaScena.Ucitaj(2).Tapni("KlavirSobaDugme");
		Assert.Equal(20, DnevnaSobaScena.SledecaScena());
	}

	[Fact]
	public void SvakiUlazBiraScenuPoVeliciniIPamtiOdakleJe()
	{
		Host.Reset();
		DnevnaSobaScena.ResetujStatike();
		CharacterDressUpInterface.dressOtvorenIz = MainMenuManikir.otverenManikirIzScene = TexturePainter.usaoUSminkanjeIzKojeScene = 0;
		DnevnaSobaScena s = DnevnaSobaScena.Ucitaj(24);
		string[] ulazi = { "UpaliSobuDnevnu", "UpaliSobuKuhinju", "UpaliSobuKupatilo", "UpaliSobuSpavacu", "UpaliDressUpSobu", "KupanjeSoba",
			"UpaliBojanke", "UpaliKlavirSobu", "ManikirSoba", "SminkanjeSoba", "PranjeZubaSoba", "UpaliHowToPlay" };
		int[] male = { 24, 25, 26, 27, 23, 18, 12, 20, 21, 30, 19, 28 }, velike = { 2, 15, 16, 17, 3, 18, 12, 20, 21, 30, 19, 28 };
		foreach (int velicina in new[] { 3, 4 })
		{
			PlayerPrefs.SetInt("VelicinaPande", velicina);
			for (int i = 0; i < ulazi.Length; i++)
			{
				s.loader.SetActive(false);
				s.protok.SendMessage(ulazi[i]);
				Assert.Equal((velicina < 4 ? male : velike)[i], BeetweenScenesManager.sceneToLoad);
				Assert.True(s.loader.activeSelf);
			}
		}
		Assert.Equal(new[] { 24, 24, 24 }, new[] { CharacterDressUpInterface.dressOtvorenIz, MainMenuManikir.otverenManikirIzScene, TexturePainter.usaoUSminkanjeIzKojeScene });
	}

	[Fact]
	public void EkranIDijalogSePrikazujuSamiAZvuciStajuPosle02s()
	{
		Host.Reset();
		DnevnaSobaScena.ResetujStatike();
		DnevnaSobaScena s = DnevnaSobaScena.Ucitaj(24);
		s.protok.SendMessage("UpaliBubble", 0);
		s.Tapni("SettingsDugme");
		Assert.Equal(new[] { s.ekrani[0] }, s.ekrani.Where(e => e.activeSelf));
		Assert.False(s.bubbles[0].activeSelf);
		Assert.False(s.sobe2D[0].activeInHierarchy);
		s.zvuci[5].Play();
		s.protok.SendMessage("UpaliVolumeDijalog");
		Assert.Equal(new[] { s.dijalozi[8] }, s.dijalozi.Where(d => d.activeSelf));
		Host.Frame(0.15f);
		Assert.True(s.zvuci[5].isPlaying);
		Host.Frame(0.1f);
		Assert.False(s.zvuci[5].isPlaying);
	}

	[Fact]
	public void ZatvaranjeDijalogaVracaVremeIPustaRadostPaIdle()
	{
		Host.Reset();
		DnevnaSobaScena.ResetujStatike();
		DnevnaSobaScena s = DnevnaSobaScena.Ucitaj(24);
		GameObject dijalozi = GameObject.Find("KontrolaDijaloga");
		s.zvuci[5].Play();
		s.protok.SendMessage("UpaliRewardDijalog", "Manikir");
		Host.Frames(20, 0.02f);
		Assert.True(s.zvuci[5].isPlaying);
		Time.timeScale = 0f;
		dijalozi.SendMessage("UgasiDijaloge");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(-1, s.Dijalog);
		Assert.Equal(s.ka.animManikir, s.Animacija);
		s.protok.SendMessage("UpaliFrizider");
		dijalozi.SendMessage("UgasiDijaloge");
		Assert.Equal(s.ka.animManikir, s.Animacija);
		s.protok.SendMessage("UpaliNotEnoughCoinsDijalog");
		dijalozi.SendMessage("UgasiDijaloge");
		Assert.Equal(0, s.Animacija);
	}

	[Fact]
	public void HudI3DSobaPrateIzabranuSobu()
	{
		Host.Reset();
		DnevnaSobaScena.ResetujStatike();
		DnevnaSobaScena s = DnevnaSobaScena.Ucitaj(24);
		s.Tapni("DecorDugme");
		Assert.Equal(new[] { false, true, false }, s.sobe2D.Select(h => h.activeSelf));
		Assert.False(s.sve3D.activeSelf || s.zajednicko.activeSelf);
		s.protok.SendMessage("UpaliSlikanjeKameromSobu");
		Assert.Equal(new[] { false, false, true }, s.sobe2D.Select(h => h.activeSelf));
		Assert.Equal(new[] { false, true }, s.sobe3D.Select(h => h.activeSelf));
		Assert.True(s.sve3D.activeSelf);
		s.protok.SendMessage("UpaliPrethodnuSobu");
		Assert.Equal(new[] { true, false, false }, s.sobe2D.Select(h => h.activeSelf));
		Assert.True(s.sobe3D[0].activeSelf && s.zajednicko.activeSelf);
	}

	[Fact]
	public void NagradaZaVideoPrikazujeIDodajeKoine()
	{
		Host.Reset();
		DnevnaSobaScena.ResetujStatike();
		PlayerPrefs.SetInt("brojKoina", 500);
		DnevnaSobaScena s = DnevnaSobaScena.Ucitaj(24);
		s.protok.SendMessage("UpaliRewardDijalog", "Video");
		Assert.Equal(6, s.Dijalog);
		Assert.Equal("+" + Komunikacija.dobitakVideo, s.rewardText.text);
		Assert.True(s.ikone[0].activeSelf && !s.ikone[1].activeSelf);
		Assert.Equal(500 + Komunikacija.dobitakVideo, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(500 + Komunikacija.dobitakVideo, CoinsKontroler.brojKoina);
	}

	[Fact]
	public void SvakiIzvorNagradeDajeSvojIznosAOdecaSvojuOdecu()
	{
		Host.Reset();
		DnevnaSobaScena.ResetujStatike();
		DnevnaSobaScena s = DnevnaSobaScena.Ucitaj(24);
		string[] izvori = { "Invite", "notif", "Manikir", "poklon0", "poklon2", "poklon3", "poklon4", "poklon6", "poklon7", "poklon8", "poklon9", "poklon11", "poklon12", "poklon13", "poklon14", "poklon15", "poklon16" };
		int[] iznosi = { 100, 500, 50, 400, 200, 250, 300, 300, 350, 400, 450, 400, 450, 500, 550, 600, 600 };
		int ukupno = 0;
		for (int i = 0; i < izvori.Length; i++)
		{
			s.protok.SendMessage("UpaliRewardDijalog", izvori[i]);
			ukupno += iznosi[i];
			Assert.Equal("+" + iznosi[i], s.rewardText.text);
			Assert.Equal(ukupno, PlayerPrefs.GetInt("brojKoina"));
			Assert.Equal(ukupno, CoinsKontroler.brojKoina);
		}
		s.protok.SendMessage("UpaliRewardOdecaDijalog", 2);
		Assert.Equal(28, s.Dijalog);
		Assert.Equal(new[] { false, false, true, false }, s.odeca.Select(o => o.activeSelf));
	}

	[Fact]
	public void NapitakIzVideaSpavacaSobaPokazujeOdmah()
	{
		Host.Reset();
		DnevnaSobaScena.ResetujStatike();
		DnevnaSobaScena s = DnevnaSobaScena.Ucitaj(17);
		Assert.Equal("0", s.potioni.text);
		s.protok.SendMessage("UpaliRewardDijalog", "PotionVideo");
		Assert.Equal("+1", s.rewardText.text);
		Assert.True(s.ikone[1].activeSelf && !s.ikone[0].activeSelf);
		Assert.Equal("1", s.potioni.text);
		Assert.Equal(new[] { 0, 0, 1, 0 }, PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4));
		Assert.Empty(Host.Errors);
	}
}
