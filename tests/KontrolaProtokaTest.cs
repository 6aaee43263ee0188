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
}
