/*
 * Checks that the Arabic text components rewrite the text of the TextMesh or GUIText they are
 * added to after one frame, that Latin text is left alone, and that OkDugmeText sets its label
 * from the jezik key in PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class ArapskiNatpisiTest
{
	/// <summary>
	/// Creates the object inactive and adds T, so the fixer can be added and set up before the
	/// object is switched on.
	/// </summary>
	static T Natpis<T>(string ime) where T : Component
	{
		return Scena.Objekat(ime, null, false).AddComponent<T>();
	}

	[Fact]
	public void NatpisiPokazujuOblikovanTekstZaCrtanje()
	{
		Host.Reset();
		PlayerPrefs.SetString("jezik", "Arapski");
		TextMesh ok = Natpis<TextMesh>("OkDugme");
		ok.gameObject.AddComponent<OkDugmeText>();
		TextMesh natpis = Natpis<TextMesh>("Natpis");
		natpis.gameObject.AddComponent<Fix3dTextCS>().text = "سَلام 25";
		GUIText gui = Natpis<GUIText>("GuiNatpis");
		FixGUITextCS fixGui = gui.gameObject.AddComponent<FixGUITextCS>();
		fixGui.text = "سَلام 25";
		fixGui.tashkeel = fixGui.hinduNumbers = false;
		GUIText primer = Natpis<GUIText>("Primer");
		primer.gameObject.AddComponent<SetArabicTextExample>().text = "لا";
		TextMesh latinica = Natpis<TextMesh>("Latinica");
		latinica.gameObject.AddComponent<Fix3dTextCS>().text = "Emma (3)";
		foreach (Component c in new Component[] { ok, natpis, gui, primer, latinica })
		{
			c.gameObject.SetActive(true);
		}
		Host.Frame(0.02f);

		Assert.Equal("\uFE8E\uFEE8\uFEB4\uFEA3", ok.text);
		Assert.Equal("\u0662\u0665 \uFEE1\uFEFC\uFEB3\u064E", natpis.text);
		Assert.Equal("25 \uFEE1\uFEFC\uFEB3", gui.text);
		Assert.Equal("This sentence (wrong display):\nلا\n\nWill appear correctly as:\n\uFEFB", primer.text);
		Assert.Equal("Emma (3)", latinica.text);

		// Switching the object off and on makes OkDugmeText read jezik again, now giving the plain
		// OK label.
		PlayerPrefs.SetString("jezik", "Engleski");
		ok.gameObject.SetActive(false);
		ok.gameObject.SetActive(true);
		Assert.Equal("OK", ok.text);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void LatinicaZadrzavaRedRedoviOstajuAZagradeSeOkrecu()
	{
		Host.Reset();
		TextMesh natpis = Natpis<TextMesh>("Natpis");
		natpis.gameObject.AddComponent<Fix3dTextCS>().text = "قطة Emma\n(مرحبا)";
		natpis.gameObject.SetActive(true);
		Host.Frame(0.02f);

		Assert.Equal("Emma \uFE94\uFEC4\uFED7\n(\uFE8E\uFE92\uFEA3\uFEAE\uFEE3)", natpis.text);
	}
}
