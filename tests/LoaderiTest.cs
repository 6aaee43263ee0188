/*
 * Checks which scene each loader component picks. `Loader` builds an inactive "Loader" object with
 * a "splash 1" sprite child, and hooks scene loads so every index is recorded and its scene is
 * built. `Pusti` activates the loader and runs five frames. It requires that scene 1 loads first
 * and then exactly one target, with a splash sprite numbered 1 to 3.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class LoaderiTest
{
	/// <summary>
	/// The load order is shared between the hook and `Pusti`, and each `Loader` call empties it so
	/// only one run is compared.
	/// </summary>
	static readonly List<int> ucitane = new List<int>();

	/// <summary>The leaving scene's loader with its "splash 1"; scene 1 holds the BeetweenScenesManager.</summary>
	static GameObject Loader(out SpriteRenderer splash)
	{
		ucitane.Clear();
		Host.OnSceneLoad = n =>
		{
			ucitane.Add(n);
			Pokretanje.NapraviScenu(n);
		};
		GameObject go = Scena.Objekat("Loader", null, false);
		splash = Scena.Objekat("splash 1", go.transform).AddComponent<SpriteRenderer>();
		return go;
	}

	/// <summary>Starts the loader, runs frames through scene 1 and returns the scene it loaded.</summary>
	static int Pusti(GameObject loader, SpriteRenderer splash)
	{
		loader.SetActive(true);
		Host.Frames(5, 0.02f);
		Assert.InRange(BeetweenScenesManager.numberForSplash, 1, 3);
		Assert.Equal("Splash/" + BeetweenScenesManager.numberForSplash, splash.sprite.name);
		Assert.Equal(new[] { 1, Application.loadedLevel }, ucitane);
		return Application.loadedLevel;
	}

	static int IzAge()
	{
		SpriteRenderer splash;
		GameObject go = Loader(out splash);
		go.AddComponent<LoaderIzAge>();
		return Pusti(go, splash);
	}

	[Fact]
	public void LoaderIzAgePrvoPustaIntroPaSobuPoVeliciniISnu()
	{
		Host.Reset();
		BeetweenScenesManager.firstLoader = false;

		// The first run plays the intro, scene 22, and sets "tutorijal111". Later runs choose by
		// size and the sleep flag: size 5 while asleep gives 17, size 2 while asleep gives 27,
		// size 2 awake gives 24, and size 5 awake gives 2.
		Assert.Equal(22, IzAge());
		Assert.True(PlayerPrefs.HasKey("tutorijal111"));
		PlayerPrefs.SetInt("VelicinaPande", 5);
		PlayerPrefs.SetString("OstavljenDaSpava", "da");
		Assert.Equal(17, IzAge());
		PlayerPrefs.SetInt("VelicinaPande", 2);
		Assert.Equal(27, IzAge());
		PlayerPrefs.SetString("OstavljenDaSpava", "ne");
		Assert.Equal(24, IzAge());
		PlayerPrefs.SetInt("VelicinaPande", 5);
		Assert.Equal(2, IzAge());
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void LoaderMiniIgreVracaUDnevnuSobuPoVelicini()
	{
		Host.Reset();
		BeetweenScenesManager.firstLoader = false;

		for (int velicina = 0; velicina < 2; velicina++)
		{
			SpriteRenderer splash;
			GameObject go = Loader(out splash);
			LoaderMiniIgre loader = go.AddComponent<LoaderMiniIgre>();
			loader.Ugasi = Scena.Objekat("Igra");
			// With no size pref saved the loader returns to 2, and after size 3 is saved it
			// returns to 24. In both cases its `Ugasi` object ends up inactive.
			Assert.Equal(velicina == 0 ? 2 : 24, Pusti(go, splash));
			Assert.False(loader.Ugasi.activeSelf);
			PlayerPrefs.SetInt("VelicinaPande", 3);
		}
		Assert.Empty(Host.Errors);
	}
}
