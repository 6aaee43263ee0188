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

	static GameObject Cestice(string ime, bool samoUgasi)
	{
		ParticleSystem cestice = Dodaj<ParticleSystem>(ime);
		cestice.Play();
		cestice.gameObject.AddComponent<CFX_AutoDestructShuriken>().OnlyDeactivate = samoUgasi;
		cestice.gameObject.SetActive(true);
		return cestice.gameObject;
	}

	[Fact]
	public void EfektiNestajuKadaImCesticeIliVremeIstekne()
	{
		GameObject dim = Cestice("Dim", false), iskre = Cestice("Iskre", true);
		GameObject grupa = Scena.Objekat("Grupa"), dete = Scena.Objekat("Dete", grupa.transform);
		grupa.AddComponent<CFX_AutodestructWhenNoChildren>();
		UgasiGameObjekatNaVreme balon = Dodaj<UgasiGameObjekatNaVreme>("Balon");
		balon.gameObject.SetActive(true);
		GameObject zvezda = Scena.Objekat("Zvezda"), zvezdaZubi = Scena.Objekat("ZvezdaZubi");
		zvezda.AddComponent<KretanjeZvezdica>();
		zvezdaZubi.AddComponent<KretanjeZvezdicaPranjeZuba>();
		ParticleSystem vatra = Dodaj<ParticleSystem>("Vatra"), plamen = Scena.Objekat("Plamen", vatra.transform).AddComponent<ParticleSystem>();
		vatra.gameObject.AddComponent<CFX_ShurikenThreadFix>();
		vatra.gameObject.SetActive(true);
		Assert.Equal((false, false), (vatra.enableEmission, plamen.enableEmission));
		Host.Frames(10, 0.05f);
		Assert.Equal((true, true, true), (vatra.enableEmission, plamen.enableEmission, plamen.isPlaying));
		Assert.Equal((true, true, true, true), (dim.activeSelf, iskre.activeSelf, grupa != null, balon.gameObject.activeSelf));
		Assert.True(KontrolaProtokaKrozEkrane.aktivanBubble);
		dim.GetComponent<ParticleSystem>().Stop();
		iskre.GetComponent<ParticleSystem>().Stop();
		Object.Destroy(dete);
		Host.Frames(12, 0.05f);
		Assert.Equal((true, false, true), (dim == null, iskre.activeSelf, iskre != null));
		Assert.Equal((true, false, false), (grupa == null, balon.gameObject.activeSelf, KontrolaProtokaKrozEkrane.aktivanBubble));
		Assert.Equal((true, false), (zvezda == null, zvezdaZubi == null));
		Host.Frames(10, 0.05f);
		Assert.True(zvezdaZubi == null);
	}

	[Fact]
	public void EfektiSeOkrecuIKrecu()
	{
		Scena.Objekat("Okret").AddComponent<CFX_AutoRotate>().rotation = new Vector3(0f, 0f, 90f);
		CFX_Demo_RandomDir smer = Dodaj<CFX_Demo_RandomDir>("Smer");
		smer.min = new Vector3(0f, 30f, 0f);
		smer.max = new Vector3(0f, 60f, 0f);
		CFX_Demo_RandomDirectionTranslate let = Dodaj<CFX_Demo_RandomDirectionTranslate>("Let");
		let.baseDir = Vector3.right;
		CFX_Demo_RotateCamera kamera = Dodaj<CFX_Demo_RotateCamera>("Kamera", new Vector3(10f, 0f, 0f));
		kamera.rotationCenter = Scena.Objekat("Centar").transform;
		kamera.speed = 90f;
		KretanjeZvezdica zvezda = Dodaj<KretanjeZvezdica>("Zvezda");
		zvezda.target = new Vector3(10f, 0f, 0f);
		zvezda.speed = 5f;
		KretanjeZvezdicaPranjeZuba spirala = Dodaj<KretanjeZvezdicaPranjeZuba>("Spirala", new Vector3(2f, 3f, 0f));
		spirala.speed = 1f;
		foreach (Component c in new Component[] { smer, let, kamera, zvezda, spirala })
		{
			c.gameObject.SetActive(true);
		}
		Host.Frames(10, 0.05f);
		Assert.Equal(45f, GameObject.Find("Okret").transform.eulerAngles.z, 2);
		Assert.InRange(smer.transform.eulerAngles.y, 30f, 60f);
		Blizu(new Vector3(15f, 0f, let.transform.position.z), let.transform.position);
		Assert.InRange(let.transform.position.z, 0f, 15f);
		Blizu(new Vector3(7.071f, 0f, -7.071f), kamera.transform.position);
		Blizu(new Vector3(2.5f, 0f, 0f), zvezda.transform.position);
		Blizu(new Vector3(3.45f, 3f, 0f), spirala.transform.position);
	}

	[Fact]
	public void PenaPljusakSkokIKolajderReagujuNaSvojDogadjaj()
	{
		GameObject voda = Scena.Objekat("Voda");
		voda.transform.position = new Vector3(3f, 8f, 1f);
		GameObject pena = Scena.Objekat("Pena");
		Animation animacija = pena.AddComponent<Animation>();
		pena.AddComponent<proveraKolizijePena>();
		Scena.Objekat("Pod").AddComponent<proveraKolzije>().splash = Scena.Objekat("Pljusak");
		GameObject.Find("Pod").transform.position = new Vector3(0f, -2f, 0f);
		pena.SendMessage("OnParticleCollision", voda);
		GameObject.Find("Pod").SendMessage("OnParticleCollision", voda);
		Assert.Equal("PenaReverse", animacija.played);
		Blizu(new Vector3(3f, -2f, -0.2f), GameObject.Find("Pljusak(Clone)").transform.position);
		Host.Frames(6, 0.02f);
		Assert.True(pena == null);
		Primalac kontrola = Scena.Objekat("Kontrola").AddComponent<Primalac>();
		Scena.Objekat("Kobe").AddComponent<ZavrshioSkok>().SendMessage("Hop");
		Assert.Equal(new[] { "KrajJedne" }, kontrola.poruke);
		MenjajColl panda = Dodaj<MenjajColl>("Panda");
		panda.meshRenderer = panda.gameObject.AddComponent<SkinnedMeshRenderer>();
		panda.collider = panda.gameObject.AddComponent<MeshCollider>();
		panda.collider.enabled = false;
		panda.gameObject.SetActive(true);
		Assert.True(panda.collider.sharedMesh == null);
		Host.Frames(6, 0.02f);
		Assert.Equal((false, true), (panda.collider.sharedMesh == null, panda.collider.enabled));
	}

	static SliderClickerNoSnap Lista(Camera hud)
	{
		SliderClickerNoSnap lista = Dodaj<SliderClickerNoSnap>("Lista");
		lista.HUDCamera = hud;
		lista.objekat_koji_se_pomera = lista.parent_od_dugmica = Scena.Objekat("Sadrzaj", lista.transform).transform;
		lista.objekat_koji_se_pomera.localPosition = new Vector3(0f, 3f, 0f);
		for (int i = 0; i < 3; i++)
		{
			Scena.Dugme("Igra" + i, new Vector3(-3f + 3f * i, 3f, 0f), lista.parent_od_dugmica);
		}
		lista.pozadina_za_kliktanje = Scena.Dugme("Pozadina", new Vector3(0f, 0f, 5f), lista.transform).transform;
		lista.pozadina_za_kliktanje.localScale = new Vector3(20f, 20f, 1f);
		lista.transformSaSkriptom = Scena.Objekat("MiniIgre").AddComponent<Primalac>().transform;
		lista.gameObject.SetActive(true);
		return lista;
	}

	[Fact]
	public void ListaNaTapSaljeBrojStavkeMetuSvojojSkripti()
	{
		Camera hud = Scena.Kamera("HUDCamera", "Untagged");
		SliderClickerNoSnap lista = Lista(hud);
		Scena.Klik(hud, GameObject.Find("Igra1"));
		Scena.Klik(hud, GameObject.Find("Igra0"));
		Scena.Klik(hud, lista.pozadina_za_kliktanje.gameObject);
		Assert.Equal(new[] { "ButtonClicked 2", "ButtonClicked 1", "FingerDown" }, lista.transformSaSkriptom.GetComponent<Primalac>().poruke);
		Assert.Equal(3f, lista.objekat_koji_se_pomera.localPosition.y);
	}

	// Press on the background, move the finger dy world units up over four frames, release.
	static float Vuci(Camera hud, float dy)
	{
		Host.MouseDown(hud.WorldToScreenPoint(Vector3.zero));
		Host.Frame(0.02f);
		for (int i = 1; i <= 4; i++)
		{
			Host.MouseMove(hud.WorldToScreenPoint(new Vector3(0f, dy * i / 4f, 0f)));
			Host.Frame(0.02f);
		}
		Host.MouseUp(Input.mousePosition);
		Host.Frame(0.02f);
		return GameObject.Find("Sadrzaj").transform.localPosition.y;
	}

	[Fact]
	public void VucenjePomeraListuSaZaletomIZaustavljaJeUGranicama()
	{
		Camera hud = Scena.Kamera("HUDCamera", "Untagged");
		SliderClickerNoSnap lista = Lista(hud);
		Transform sadrzaj = lista.objekat_koji_se_pomera;
		float pusteno = Vuci(hud, 0.6f);
		Host.Frames(300, 0.02f);
		Assert.InRange(sadrzaj.localPosition.y, pusteno + 0.5f, 7f);
		Vuci(hud, 10f);
		Host.Frames(300, 0.02f);
		Assert.Equal(7f, sadrzaj.localPosition.y, 2);
		Vuci(hud, -20f);
		Host.Frames(300, 0.02f);
		Assert.Equal(3f, sadrzaj.localPosition.y, 2);
		Assert.Empty(lista.transformSaSkriptom.GetComponent<Primalac>().poruke);
	}

	[Fact]
	public void NizDodajeNaKrajIUklanjaSamoPrviPogodak()
	{
		Localization.Texts a = new Localization.Texts(), b = new Localization.Texts(), c = new Localization.Texts();
		Localization.TextElementList niz = new Localization.TextElementList();
		niz.Add(a);
		niz.Add(b);
		niz.Add(a);
		niz.Add(c);
		niz.Remove(a);
		Assert.Equal(new[] { b, a, c }, niz.Array);
		niz.Remove(new Localization.Texts());
		Assert.Equal(new[] { b, a, c }, niz.Array);
	}
}
