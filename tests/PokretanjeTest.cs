/*
 * Checks the first three launches from a reset host: the first returns scene 31 and seeds coins,
 * size, level, session and language, the second returns 22, and the third returns 24 and switches
 * on the daily reward. The assembly attribute runs every test class one after another, because
 * they share the static host, PlayerPrefs and game statics.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PokretanjeTest
{
	[Fact]
	public void TriPrvaPokretanjaBirajuGodinePaIntroPaDnevnuSobu()
	{
		Host.Reset();
		Komunikacija.prikaziDaily = false;

		Assert.Equal(31, Pokretanje.Pokreni("Engleski"));
		Assert.Equal(500, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(1, PlayerPrefs.GetInt("VelicinaPande"));
		Assert.Equal(1, PlayerPrefs.GetInt("TrenutniLevel"));
		Assert.Equal(1, PlayerPrefs.GetInt("Sesija"));
		Assert.Equal("Engleski", PlayerPrefs.GetString("jezik"));
		Assert.False(Komunikacija.prikaziDaily);

		Host.Relaunch();
		Assert.Equal(22, Pokretanje.Pokreni("Engleski"));

		Host.Relaunch();
		Assert.Equal(24, Pokretanje.Pokreni("Engleski"));
		Assert.Equal(0, PlayerPrefs.GetInt("zadnjiDodeljenDan", -1));
		Assert.True(Komunikacija.prikaziDaily);
		Assert.Empty(Host.Errors);
	}
}
