// The start: plays what the phone does when the game opens. It builds what the first scene holds
// (the persistent Komunikacija with its textures, the loader and its other persistent parts), and
// scene 1's loader when scene 1 loads, sends the two launch calls of the Android side, and runs
// frames until the next scene loads.
using System;
using UnityEngine;

public static class Pokretanje
{
	public static void Main(string[] args)
	{
		string jezik = args.Length > 0 ? args[0] : "Engleski";
		Console.WriteLine("Data folder: " + Application.persistentDataPath);
		int scena = Pokreni(jezik);
		PlayerPrefs.Save();
		Console.WriteLine("Scene loaded: " + scena);
		Console.WriteLine("brojKoina: " + PlayerPrefs.GetInt("brojKoina"));
		Console.WriteLine("Sesija: " + PlayerPrefs.GetInt("Sesija"));
		Console.WriteLine("Android calls: " + string.Join("; ", AndroidJavaObject.Calls));
	}

	/// <summary>One launch: returns the scene that scene 1 loaded.</summary>
	public static int Pokreni(string jezik)
	{
		Host.OnSceneLoad = NapraviScenu;
		GameObject komunikacija = NapraviKomunikaciju();
		Host.Frame(0.02f);
		komunikacija.SendMessage("PodesiJezik", jezik);
		komunikacija.SendMessage("UpaliIgru", "pali");
		for (int i = 0; i < 500 && (Application.loadedLevel == 0 || Application.loadedLevel == 1); i++)
		{
			Host.Frame(0.02f);
		}
		return Application.loadedLevel;
	}

	/// <summary>What a loaded scene holds that the start builds: scene 1's loader.</summary>
	public static void NapraviScenu(int scena)
	{
		if (scena == 1)
		{
			new GameObject("MedjuScena").AddComponent<BeetweenScenesManager>();
		}
	}

	/// <summary>The first scene's persistent Komunikacija: its five textures (the nail ones nokti x nokti, the
	/// makeup ones sminka x sminka), its inactive loader, the GooglePlay object it sends scores to, the inactive
	/// native interstitial (its layout is the scene's), the egg control and the update check.</summary>
	public static GameObject NapraviKomunikaciju(int nokti = 256, int sminka = 1024)
	{
		GameObject go = new GameObject("Komunikacija");
		go.SetActive(false);
		Komunikacija kom = go.AddComponent<Komunikacija>();
		kom.tekturaZaNokti = new Texture2D(nokti, nokti, TextureFormat.RGB24, false);
		kom.tekturaZaNoktiBezStikera = new Texture2D(nokti, nokti, TextureFormat.RGB24, false);
		kom.tekturaMaskaZaGlitter = new Texture2D(nokti, nokti, TextureFormat.RGB24, false);
		kom.tekturaZaSminku = new Texture2D(sminka, sminka, TextureFormat.RGB24, false);
		kom.tekturaZaSminkuGlitter = new Texture2D(sminka, sminka, TextureFormat.RGB24, false);
		GameObject loader = new GameObject("Loader");
		loader.SetActive(false);
		loader.transform.parent = go.transform;
		MedjuScenaLoader medjuScena = loader.AddComponent<MedjuScenaLoader>();
		medjuScena.loader_bar = new GameObject("loader_bar").transform;
		medjuScena.loader_bar.parent = loader.transform;
		kom.loader = loader;
		GameObject googlePlay = new GameObject("GooglePlay");
		googlePlay.transform.parent = go.transform;
		kom.saljiSkor = googlePlay.AddComponent<GPlaySkripta>();
		kom.nativeInterstitial = new GameObject("NativeInterstitial");
		kom.nativeInterstitial.SetActive(false);
		kom.nativeInterstitial.transform.parent = go.transform;
		new GameObject("EasterKontrola").AddComponent<EasterKontrola>().transform.parent = go.transform;
		new GameObject("SofrwareCheck").AddComponent<SoftwareCheck>().transform.parent = go.transform;
		go.SetActive(true);
		return go;
	}
}
