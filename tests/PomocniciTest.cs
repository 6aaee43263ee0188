/*
 * Tests for small helper components: layout on start, effects that move, expire or react to
 * particles, a scrolling list with momentum, and a localisation list. Dodaj creates each component
 * on an inactive object, so fields are set before it wakes. Blizu compares positions within 0.05.
 * Vuci drags the mouse upward frame by frame. The constructor resets the host and a static bubble
 * flag before each test.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PomocniciTest
{
	public PomocniciTest()
	{
		Host.Reset();
		// UgasiGameObjekatNaVreme sets and clears this static flag, and the effects test checks
		// both states, so every test starts with it false.
		KontrolaProtokaKrozEkrane.aktivanBubble = false;
	}

	// Stands in for the scene objects that receive these messages (their scripts are not in the code).
	public class Primalac : MonoBehaviour
	{
		public List<string> poruke = new List<string>();
		/// <summary>
		/// These methods are reached by name through messages, so their names and the int parameter
		/// must match what the senders use.
		/// </summary>
		void ButtonClicked(int i) { poruke.Add("ButtonClicked " + i); }
		void KrajJedne() { poruke.Add("KrajJedne"); }
	}

	// T on a new inactive object at the position, so that its fields are set before Awake.
	static T Dodaj<T>(string ime, Vector3 pozicija = default(Vector3)) where T : Component
	{
		GameObject go = Scena.Objekat(ime, null, false);
		go.transform.position = pozicija;
		return go.AddComponent<T>();
	}

	static void Blizu(Vector3 ocekivano, Component c)
	{
		// The failure message prints both the expected and the actual position.
		Assert.True(Vector3.Distance(ocekivano, c.transform.position) < 0.05f, ocekivano + " " + c.transform.position);
	}

	// Press at the centre, move up korak per frame for koraka frames, release.
	static void Vuci(Camera hud, int koraka, float korak)
	{
		Host.MouseDown(hud.WorldToScreenPoint(Vector3.zero));
		// The loop runs koraka + 1 times, starting at the press point, so the last offset is korak
		// × koraka: 4 steps of 0.15 end 0.6 units above the centre.
		for (int i = 0; i <= koraka; i++)
		{
			Host.MouseMove(hud.WorldToScreenPoint(new Vector3(0f, korak * i, 0f)));
			Host.Frame(0.02f);
		}
		// The release happens where the pointer last was. The extra frame lets the list handle the
		// release.
		Host.MouseUp(Input.mousePosition);
		Host.Frame(0.02f);
	}

	[Fact]
	public void RasporedNaPocetku()
	{
		// The layout values asserted below depend on this 1600 by 720 screen and the HUD camera
		// created next.
		Host.ScreenSize(1600, 720);
		Camera hud = Scena.Kamera("HUDCamera", "Untagged", 100f);
		// DugmiciLevo starts at (5, 2, 1). After layout it is asserted at x 88.889 with y and z
		// unchanged.
		DugmiciLevo levo = Dodaj<DugmiciLevo>("Dugmici", new Vector3(5f, 2f, 1f));
		SrediKolone kolone = Dodaj<SrediKolone>("Kolone");
		levo.HUDCamera = kolone.HUDCamera = hud;
		kolone.kolone = Enumerable.Range(0, 4).Select(i => Scena.Objekat("Kolona").transform).ToArray();
		GameObject ruka = Scena.Objekat("Ruka");
		ruka.transform.position = new Vector3(1f, 0.5f, 0f);
		// PodesiPrst(3) on a grandchild of the hand is expected to land the finger at (-87.5, 6.8,
		// -9.3), far from the hand's own (1, 0.5, 0).
		Scena.Objekat("Prst", Scena.Objekat("Zglob", ruka.transform).transform).AddComponent<ProracunajSvojuPoziciju>().PodesiPrst(3);
		MenjanjeSlika slika = Dodaj<MenjanjeSlika>("Slika", new Vector3(100f, 0f, 0f));
		PodesiGodine godine = Dodaj<PodesiGodine>("Godine");
		TextLayer sloj = Dodaj<TextLayer>("Natpis");
		sloj.NazivLayera = "Tekst";
		sloj.sortingOrder = 5;
		Renderer natpis = sloj.gameObject.AddComponent<Renderer>();
		UnityEngine.UI.Text[] oznake = Enumerable.Range(0, 4).Select(i => Scena.Objekat("Oznaka", Scena.Objekat("Godina", godine.transform).transform).AddComponent<UnityEngine.UI.Text>()).ToArray();
		foreach (Component c in new Component[] { levo, kolone, slika, godine, sloj })
		{
			c.gameObject.SetActive(true);
		}
		// The image starts at x 100 and is asserted near 92.5 after 100 frames.
		slika.ODSredineNaLevo();
		Host.Frames(100, 0.02f);
		Blizu(new Vector3(88.889f, 2f, 1f), levo);
		Assert.Equal(("Tekst", 5), (natpis.sortingLayerName, natpis.sortingOrder));
		// The four columns end evenly about 6.94 apart: 96.530 - 89.589 = 6.941.
		Assert.Equal(new[] { 89.589, 96.530, 103.470, 110.411 }, kolone.kolone.Select(k => System.Math.Round(k.position.x, 3)));
		Blizu(new Vector3(-87.5f, 6.8f, -9.3f), GameObject.Find("Prst").transform);
		Blizu(new Vector3(92.5f, 0f, 0f), slika);
		// Switching the image off puts it back at its start, (100, 0, 0).
		slika.gameObject.SetActive(false);
		// Of the four year labels, only the second gets "0", giving "|0||".
		Assert.Equal((new Vector3(100f, 0f, 0f), "|0||"), (slika.transform.position, string.Join("|", oznake.Select(t => t.text))));
		ColorFieldPainting polje = Scena.Objekat("Polje").AddComponent<ColorFieldPainting>();
		SpriteRenderer pozadina = Scena.Objekat("Pozadina", polje.transform).AddComponent<SpriteRenderer>();
		polje.cubesAll = Enumerable.Range(0, 6).Select(i => Scena.Objekat("Kocka")).ToArray();
		SpriteRenderer kocka = polje.cubesAll.Select(k => k.AddComponent<SpriteRenderer>()).ToArray()[5];
		// Painting with alpha 0.2 leaves the background the same red at alpha 0.5. After
		// "rightEdge", only the last three cubes stay active and the sixth cube is opaque red.
		polje.PaintFields(new Color(1f, 0f, 0f, 0.2f));
		polje.SetTheCube("rightEdge");
		Assert.Equal((new Color(1f, 0f, 0f, 0.5f), Color.red, "000111"), (pozadina.color, kocka.color, string.Concat(polje.cubesAll.Select(k => k.activeSelf ? 1 : 0))));
	}

	[Fact]
	public void EfektiSeKrecuNestajuIReagujuNaCestice()
	{
		ParticleSystem dim = Dodaj<ParticleSystem>("Dim");
		// Without OnlyDeactivate the smoke object is destroyed once its particles stop. The sparks
		// below are only switched off.
		dim.gameObject.AddComponent<CFX_AutoDestructShuriken>();
		ParticleSystem iskre = Dodaj<ParticleSystem>("Iskre");
		iskre.gameObject.AddComponent<CFX_AutoDestructShuriken>().OnlyDeactivate = true;
		KretanjeZvezdicaPranjeZuba pranje = Dodaj<KretanjeZvezdicaPranjeZuba>("ZvezdaPranje");
		MenjajColl poza = Dodaj<MenjajColl>("Poza");
		poza.meshRenderer = poza.gameObject.AddComponent<SkinnedMeshRenderer>();
		poza.collider = poza.gameObject.AddComponent<MeshCollider>();
		// The collider starts off. Within ten frames it must have a shared mesh and be enabled.
		poza.collider.enabled = false;
		dim.Play();
		iskre.Play();
		GameObject grupa = Scena.Objekat("Grupa"), dete = Scena.Objekat("Dete", grupa.transform);
		grupa.AddComponent<CFX_AutodestructWhenNoChildren>();
		KretanjeZvezdica zvezda = Dodaj<KretanjeZvezdica>("Zvezda");
		// The star moves at speed 5 toward x 10. Ten frames of 0.05 s put it at 5 × 0.5 = 2.5.
		zvezda.target = new Vector3(10f, 0f, 0f);
		zvezda.speed = 5f;
		UgasiGameObjekatNaVreme balon = Dodaj<UgasiGameObjekatNaVreme>("Balon");
		CFX_Demo_RandomDirectionTranslate let = Dodaj<CFX_Demo_RandomDirectionTranslate>("Let");
		// The flying object ends at x 15 after 0.5 s, with a random z between 0 and 15.
		let.baseDir = Vector3.right;
		// A rotation of 90 per second over 0.5 s gives 45 degrees on z.
		Scena.Objekat("Okret").AddComponent<CFX_AutoRotate>().rotation = new Vector3(0f, 0f, 90f);
		foreach (Component c in new Component[] { dim, iskre, pranje, poza, zvezda, balon, let })
		{
			c.gameObject.SetActive(true);
		}
		Host.Frames(10, 0.05f);
		Blizu(new Vector3(2.5f, 0f, 0f), zvezda);
		Blizu(new Vector3(15f, 0f, let.transform.position.z), let);
		Assert.InRange(let.transform.position.z, 0f, 15f);
		Assert.Equal(45f, GameObject.Find("Okret").transform.eulerAngles.z, 2);
		// While the effects run, the smoke and the group still exist, and the timed balloon is
		// active with the static flag set.
		Assert.True(dim != null && grupa != null && balon.gameObject.activeSelf && KontrolaProtokaKrozEkrane.aktivanBubble);
		Assert.True(poza.collider.sharedMesh != null && poza.collider.enabled);
		dim.Stop();
		iskre.Stop();
		// Destroying the group's only child lets CFX_AutodestructWhenNoChildren remove the group.
		Object.Destroy(dete);
		Host.Frames(12, 0.05f);
		// After 0.6 s more, the smoke, the group and the star are destroyed, and the balloon is
		// off with the flag cleared. The sparks survive, but inactive.
		Assert.True(dim == null && grupa == null && zvezda == null && !balon.gameObject.activeSelf && !KontrolaProtokaKrozEkrane.aktivanBubble);
		Assert.True(iskre != null && !iskre.gameObject.activeSelf && pranje != null);
		GameObject voda = Scena.Objekat("Voda"), pena = Scena.Objekat("Pena"), pod = Scena.Objekat("Pod");
		voda.transform.position = new Vector3(3f, 8f, 1f);
		pod.transform.position = new Vector3(0f, -2f, 0f);
		pena.AddComponent<Animation>();
		pena.AddComponent<proveraKolizijePena>();
		pod.AddComponent<proveraKolzije>().splash = Scena.Objekat("Pljusak");
		// Both receivers are given the water object as the colliding particle source. The foam
		// plays "PenaReverse". The floor spawns a clone of splash at the water's x, the floor's y
		// and z -0.2.
		pena.SendMessage("OnParticleCollision", voda);
		pod.SendMessage("OnParticleCollision", voda);
		Primalac kontrola = Scena.Objekat("Kontrola").AddComponent<Primalac>();
		// On "Hop", ZavrshioSkok sends "KrajJedne", and the receiver named "Kontrola" records it.
		// That receiver is created first for this reason.
		Scena.Objekat("Kobe").AddComponent<ZavrshioSkok>().SendMessage("Hop");
		Assert.Equal(("PenaReverse", "KrajJedne"), (pena.GetComponent<Animation>().played, string.Join(" ", kontrola.poruke)));
		Blizu(new Vector3(3f, -2f, -0.2f), GameObject.Find("Pljusak(Clone)").transform);
		Host.Frames(6, 0.02f);
		// The foam is gone within six frames of 0.02 s. The brushing star lasts longer and is gone
		// within 20 more.
		Assert.True(pena == null && pranje != null);
		Host.Frames(20, 0.02f);
		Assert.True(pranje == null);
	}

	[Fact]
	public void ListaTapIVucenjeSaZaletom()
	{
		Camera hud = Scena.Kamera("HUDCamera", "Untagged");
		SliderClickerNoSnap lista = Dodaj<SliderClickerNoSnap>("Lista");
		lista.HUDCamera = hud;
		Transform sadrzaj = lista.objekat_koji_se_pomera = lista.parent_od_dugmica = Scena.Objekat("Sadrzaj", lista.transform).transform;
		sadrzaj.localPosition = new Vector3(0f, 3f, 0f);
		for (int i = 0; i < 3; i++)
		{
			Scena.Dugme("Igra" + i, new Vector3(-3f + 3f * i, 3f, 0f), sadrzaj);
		}
		lista.pozadina_za_kliktanje = Scena.Dugme("Pozadina", new Vector3(0f, 0f, 5f), lista.transform).transform;
		lista.pozadina_za_kliktanje.localScale = new Vector3(20f, 20f, 1f);
		Primalac igre = Scena.Objekat("MiniIgre").AddComponent<Primalac>();
		lista.transformSaSkriptom = igre.transform;
		lista.gameObject.SetActive(true);
		// The tap on "Igra1" and the drag that follows record exactly one message, "ButtonClicked
		// 2".
		Scena.Klik(hud, GameObject.Find("Igra1"));
		// A short 0.6-unit drag is released. Momentum carries the content at least 0.5 further,
		// but never past 7.
		Vuci(hud, 4, 0.15f);
		float pusteno = sadrzaj.localPosition.y;
		Host.Frames(300, 0.02f);
		Assert.InRange(sadrzaj.localPosition.y, pusteno + 0.5f, 7f);
		Assert.Equal(new[] { "ButtonClicked 2" }, igre.poruke);
		// A 10-unit drag carries the content past 7.5 before release.
		Vuci(hud, 20, 0.5f);
		float preko = sadrzaj.localPosition.y;
		Host.Frame(0.02f);
		float korak = sadrzaj.localPosition.y;
		Host.Frames(300, 0.02f);
		// Released past the end, it eases towards the end (a tenth of the way per frame) and stays there.
		Assert.Equal((true, 0.0, 7.0), (preko > 7.5f, System.Math.Round(korak - (preko + (7f - preko) * 0.1f), 4), System.Math.Round(sadrzaj.localPosition.y, 3)));
		// Setuj_Granice(5, 3) places the content at x 0 and y 5.
		lista.Setuj_Granice(5f, 3f);
		Assert.Equal((0f, 5f), (sadrzaj.localPosition.x, sadrzaj.localPosition.y));
	}

	[Fact]
	public void NizDodajeIUklanjaPrviPogodak()
	{
		// Add appends in order. Remove takes out only the first element matching the given one,
		// and a fresh instance matches none, so {a, b, a, b} becomes {b, a, b}.
		Localization.Texts a = new Localization.Texts(), b = new Localization.Texts();
		Localization.TextElementList niz = new Localization.TextElementList();
		foreach (Localization.Texts t in new[] { a, b, a, b })
		{
			niz.Add(t);
		}
		niz.Remove(a);
		niz.Remove(new Localization.Texts());
		Assert.Equal(new[] { b, a, b }, niz.Array);
	}
}
