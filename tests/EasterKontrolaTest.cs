/*
 * Loads scene 17 with an OnSceneLoad hook that builds nine egg buttons and a ManjiOrman object,
 * then checks that EasterKontrola exists, every egg is inactive, no egg is opened, and the second
 * egg's position follows whether ManjiOrman was active.
 */
using UnityEngine;
using Xunit;

/// <summary>The Easter eggs' buttons when a scene loads.</summary>
public class EasterKontrolaTest
{
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void DugmadJajaNoveSceneSeProveravajuAJajeSpavaceStojiPremaOrmanu(bool manjiOrman)
	{
		Host.Reset();
		Pokretanje.NapraviKomunikaciju();
		Host.Frame(0.02f);
		GameObject[] jaja = new GameObject[9];
		Host.OnSceneLoad = n =>
		{
			GameObject orman = Scena.Objekat("ManjiOrman", null, manjiOrman);
			for (int i = 0; i < 9; i++)
			{
				// Only the second button starts inactive, so manjiOrman is assigned before it is
				// switched on.
				jaja[i] = Scena.Objekat("EasterEggDugme" + (i + 1), null, i != 1);
			}
			jaja[1].AddComponent<EasterEggSpavaca>().manjiOrman = orman;
			jaja[1].SetActive(true);
		};

		Application.LoadLevel(17);
		Host.Frame(0.02f);
		Assert.Equal(manjiOrman ? new Vector3(0.443f, 2.185f, 11.28f) : new Vector3(0.33f, -1.19f, 11.28f), jaja[1].transform.localPosition);
		Assert.All(jaja, j => Assert.False(j.activeSelf));
		Assert.False(PlayerPrefs.HasKey("OtvorioJaje1"));
		Assert.NotNull(GameObject.Find("EasterKontrola"));
		Assert.Empty(Host.Errors);
	}
}
