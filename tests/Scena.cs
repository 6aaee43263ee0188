using UnityEngine;

/// <summary>What the tests use to build a scene's objects and play the player's taps.</summary>
public static class Scena
{
	/// <summary>A new object under roditelj; inactive when asked, so that inspector fields are set before Awake.</summary>
	public static GameObject Objekat(string ime, Transform roditelj = null, bool aktivan = true)
	{
		GameObject go = new GameObject(ime);
		go.SetActive(aktivan);
		if (roditelj != null)
		{
			go.transform.parent = roditelj;
		}
		return go;
	}

	/// <summary>A camera at (x, y, -10) under the given name and tag.</summary>
	public static Camera Kamera(string ime, string tag, float x = 0f, float y = 0f)
	{
		GameObject go = Objekat(ime);
		go.tag = tag;
		go.transform.position = new Vector3(x, y, -10f);
		return go.AddComponent<Camera>();
	}

	/// <summary>A tappable object: a unit box collider at the position.</summary>
	public static GameObject Dugme(string ime, Vector3 pozicija, Transform roditelj = null)
	{
		GameObject go = Objekat(ime, roditelj);
		go.transform.position = pozicija;
		go.AddComponent<BoxCollider>();
		return go;
	}

	/// <summary>Press on the object as the camera sees it, a frame, release, a frame.</summary>
	public static void Klik(Camera kamera, GameObject cilj, float dt = 0.02f)
	{
		Vector3 ekran = kamera.WorldToScreenPoint(cilj.transform.position);
		Host.MouseDown(ekran);
		Host.Frame(dt);
		Host.MouseUp(ekran);
		Host.Frame(dt);
	}

	/// <summary>The back key in the next frame.</summary>
	public static void Nazad(float dt = 0.02f)
	{
		Host.Key(KeyCode.Escape);
		Host.Frame(dt);
	}
	/// <summary>The persistent Komunikacija, started; its textures small, so fast to encode.</summary>
	public static GameObject Komunikacija()
	{
		GameObject go = Objekat("Komunikacija", null, false);
		global::Komunikacija kom = go.AddComponent<global::Komunikacija>();
		kom.tekturaZaNokti = new Texture2D(4, 4);
		kom.tekturaZaNoktiBezStikera = new Texture2D(4, 4);
		kom.tekturaMaskaZaGlitter = new Texture2D(4, 4);
		kom.tekturaZaSminku = new Texture2D(4, 4);
		kom.tekturaZaSminkuGlitter = new Texture2D(4, 4);
		go.SetActive(true);
		Host.Frame(0.02f);
		return go;
	}
}
