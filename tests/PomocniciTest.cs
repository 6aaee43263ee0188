using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PomocniciTest
{
	public PomocniciTest()
	{
		Host.Reset();
		ColorFieldPainting.typeOfMiddleElementIsFirst = CFX_Demo_RotateCamera.rotating = true;
		KontrolaProtokaKrozEkrane.aktivanBubble = false;
	}

	// Stands in for the scene objects that receive these messages (their scripts are not in the code).
	public class Primalac : MonoBehaviour
	{
		public List<string> poruke = new List<string>();

		void ButtonClicked(int i)
		{
			poruke.Add("ButtonClicked " + i);
		}

		void FingerDownMaydayMayday()
		{
			poruke.Add("FingerDown");
		}

		void KrajJedne()
		{
			poruke.Add("KrajJedne");
		}
	}

	static T Dodaj<T>(string ime, Vector3 pozicija = default(Vector3)) where T : Component
	{
		GameObject go = Scena.Objekat(ime, null, false);
		go.transform.position = pozicija;
		return go.AddComponent<T>();
	}

	static void Blizu(Vector3 ocekivano, Vector3 stvarno)
	{
		Assert.True(Vector3.Distance(ocekivano, stvarno) < 0.05f, ocekivano + " != " + stvarno);
	}

	[Fact]
	public void RasporedNaPocetkuPratiIviceEkranaIKamereISlojTeksta()
	{
		Host.ScreenSize(1600, 720);
		Camera hud = Scena.Kamera("HUDCamera", "Untagged", 100f);
		DugmiciLevo levo = Dodaj<DugmiciLevo>("Dugmici", new Vector3(5f, 2f, 1f));
		levo.HUDCamera = hud;
		SrediKolone kolone = Dodaj<SrediKolone>("Kolone");
		kolone.HUDCamera = hud;
		kolone.kolone = new[] { Scena.Objekat("K0").transform, Scena.Objekat("K1").transform, Scena.Objekat("K2").transform, Scena.Objekat("K3").transform };
		Renderer tekst = Dodaj<Renderer>("Tekst");
		TextLayer sloj = tekst.gameObject.AddComponent<TextLayer>();
		sloj.NazivLayera = "HUD";
		sloj.sortingOrder = 7;
		foreach (Component c in new Component[] { levo, kolone, tekst })
		{
			c.gameObject.SetActive(true);
		}
		Host.Frame(0.02f);
		Blizu(new Vector3(88.889f, 2f, 1f), levo.transform.position);
		Assert.Equal(new[] { 89.589f, 96.530f, 103.470f, 110.411f }, kolone.kolone.Select(k => (float)System.Math.Round(k.position.x, 3)));
		Assert.Equal(("HUD", 7), (tekst.sortingLayerName, tekst.sortingOrder));
	}

	[Fact]
	public void PrstPratiSvojuRukuASlikaKliziKaSvomMestu()
	{
		GameObject ruka = Scena.Objekat("Ruka");
		ruka.transform.localPosition = new Vector3(1f, 0.5f, 0f);
		ProracunajSvojuPoziciju prst = Scena.Objekat("Prst", Scena.Objekat("Zglob", ruka.transform).transform).AddComponent<ProracunajSvojuPoziciju>();
		prst.PodesiPrst(3);
		MenjanjeSlika slika = Dodaj<MenjanjeSlika>("Slika", new Vector3(100f, 0f, 0f));
		slika.gameObject.SetActive(true);
		slika.ODSredineNaLevo();
		Host.Frames(100, 0.02f);
		Blizu(new Vector3(-87.5f, 6.8f, -9.3f), prst.transform.position);
		Blizu(new Vector3(92.5f, 0f, 0f), slika.transform.position);
		slika.ODDesnoNaSredinu();
		Host.Frame(0.02f);
		Assert.InRange(slika.transform.position.x, 107f, 107.5f);
		Host.Frames(100, 0.02f);
		Blizu(new Vector3(100f, 0f, 0f), slika.transform.position);
		slika.ODSredineNaDesno();
		Host.Frames(10, 0.02f);
		slika.gameObject.SetActive(false);
		Assert.Equal(new Vector3(100f, 0f, 0f), slika.transform.localPosition);
	}

	[Fact]
	public void PoljaSeBojeIBirajuKockuAGodineSeNumerisuIStapaju()
	{
		ColorFieldPainting polje = Dodaj<ColorFieldPainting>("Polje");
		SpriteRenderer pozadina = Scena.Objekat("Pozadina", polje.transform).AddComponent<SpriteRenderer>();
		polje.cubesAll = Enumerable.Range(0, 6).Select(i => Scena.Objekat("Kocka" + i)).ToArray();
		foreach (GameObject k in polje.cubesAll)
		{
			k.AddComponent<SpriteRenderer>();
		}
		polje.gameObject.SetActive(true);
		polje.PaintFields(new Color(1f, 0f, 0f, 0.2f));
		Assert.Equal((new Color(1f, 0f, 0f, 0.5f), Color.red), (pozadina.color, polje.cubesAll[5].GetComponent<SpriteRenderer>().color));
		polje.SetTheCube("rightEdge");
		Assert.Equal("000111", string.Concat(polje.cubesAll.Select(k => k.activeSelf ? 1 : 0)));
		ColorFieldPainting.typeOfMiddleElementIsFirst = false;
		polje.SetTheCube("sredina");
		Assert.Equal("001011", string.Concat(polje.cubesAll.Select(k => k.activeSelf ? 1 : 0)));
		PodesiGodine godine = Dodaj<PodesiGodine>("Godine");
		Text[] oznake = Enumerable.Range(0, 5).Select(i => Scena.Objekat("Oznaka", Scena.Objekat("Godina" + i, godine.transform).transform).AddComponent<Text>()).ToArray();
		GameObject godina = godine.transform.GetChild(1).gameObject;
		godina.transform.position = new Vector3(0f, 1.5f, 0f);
		Animator blend = godina.AddComponent<Animator>();
		godina.AddComponent<PozicijaGodine>();
		godine.gameObject.SetActive(true);
		Host.Frame(0.02f);
		Assert.Equal(new[] { null, "0", "1", null, null }, oznake.Select(t => t.text));
		Assert.Equal(1.5f, blend.GetFloat("Blend"));
	}
}
