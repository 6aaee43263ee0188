/*
 * Tests for the falling-drop game parts: a drop's fall, stop and return to its pool, a pool
 * colouring its chickens, and two dialog controllers that show one dialog at a time. The
 * constructor resets the host and sets the shared fall speed. The test classes build their own
 * objects, and nothing else is shared between them.
 */
using UnityEngine;
using Xunit;

public class PadajuceKokoskeTest
{
	public PadajuceKokoskeTest()
	{
		Host.Reset();
		// The fall speed is static, so it is set again before every test. The -9 height checked
		// after one second depends on it.
		MainController.s_mainSpeedOfFalling = 0.2f;
	}

	[Fact]
	public void KapPadaIVracaSeUSvojBazen()
	{
		ActiveObjectsHolder aktivni = Scena.Objekat("ActiveObjects").AddComponent<ActiveObjectsHolder>();
		aktivni.fallControll = aktivni.gameObject.AddComponent<FallingControll>();
		aktivni.fallControll.numberOfFallen = 5;
		aktivni.sizeOneObjectsColor1 = Scena.Objekat("Bazen1").transform;
		aktivni.sizeThreeObjectsColor2 = Scena.Objekat("Bazen6").transform;
		GameObject kap = null;
		// Three drops start at height 10 under the holder. Their names decide where each one goes
		// back: "Color1Drop" to sizeOneObjectsColor1, "Color2DropSize3" to sizeThreeObjectsColor2,
		// and "Kamen" stays under the holder.
		foreach (string ime in new[] { "Kamen", "Color1Drop", "Color2DropSize3" })
		{
			kap = Scena.Objekat(ime, aktivni.transform, false);
			kap.transform.position = new Vector3(0f, 10f, 0f);
			kap.AddComponent<BoxCollider>();
			kap.AddComponent<DropScript>();
			kap.SetActive(true);
		}
		// Child 1 is "Color1Drop", the drop followed through the test.
		kap = aktivni.transform.GetChild(1).gameObject;
		Host.Frames(10, 0.1f);
		Assert.Equal(-9f, kap.transform.position.y, 3);
		// After DisableFalling, ten more frames leave the drop at -9.
		aktivni.DisableFalling();
		Host.Frames(10, 0.1f);
		Assert.Equal(-9f, kap.transform.position.y, 3);
		// The two coloured drops return to their pools, inactive and at local origin, so only
		// "Kamen" is left under the holder. numberOfFallen goes from 5 to 2.
		aktivni.ReturnAllToParent();
		Assert.Equal((1, 2, false, Vector3.zero), (aktivni.transform.childCount, aktivni.fallControll.numberOfFallen, kap.activeSelf, kap.transform.localPosition));
		Assert.Equal((aktivni.sizeOneObjectsColor1, 1), (kap.transform.parent, aktivni.sizeThreeObjectsColor2.childCount));
	}

	[Fact]
	public void BazenBojiKokoskeAKokoskaMenjaPozu()
	{
		GameObject bazen = Scena.Objekat("Bazen");
		GameObject kap = Scena.Objekat("Color1Drop", bazen.transform, false);
		SpriteRenderer aura = kap.AddComponent<SpriteRenderer>();
		aura.enabled = false;
		ChickenScript kokoska = Scena.Objekat("Kokoska", kap.transform).AddComponent<ChickenScript>();
		kokoska.fallingPart = Scena.Objekat("Pada", null, false);
		kokoska.standingPart = Scena.Objekat("Stoji");
		kokoska.coloringParts = new[] { Scena.Objekat("Telo").AddComponent<SpriteRenderer>() };
		kokoska.darkColoringParts = new[] { Scena.Objekat("Senka").AddComponent<SpriteRenderer>() };
		GameObject sjaj = Scena.Objekat("Sjaj", kap.transform);
		sjaj.AddComponent<SpriteRenderer>();
		sjaj.AddComponent<ChildOfChicken>();
		Color boja = new Color(1f, 0.8f, 0.2f);
		// The drop's own SpriteRenderer gets the colour and is switched on, and coloringParts get
		// the same colour. darkColoringParts get half of each channel: (1, 0.8, 0.2) becomes (0.5,
		// 0.4, 0.1).
		bazen.AddComponent<DropObjectsPool>().SetColorOfChildren(boja, default(TypeOfChicken));
		Assert.Equal((boja, true, boja, new Color(0.5f, 0.4f, 0.1f)), (aura.color, aura.enabled, kokoska.coloringParts[0].color, kokoska.darkColoringParts[0].color));
		// On activation, the ChildOfChicken glow takes the drop's colour at alpha 0.1, and the
		// chicken shows its falling pose.
		kap.SetActive(true);
		Assert.Equal((new Color(1f, 0.8f, 0.2f, 0.1f), true, false), (sjaj.GetComponent<SpriteRenderer>().color, kokoska.fallingPart.activeSelf, kokoska.standingPart.activeSelf));
		kokoska.SetFallingState(false);
		Assert.Equal((false, true), (kokoska.fallingPart.activeSelf, kokoska.standingPart.activeSelf));
	}

	[Fact]
	public void DijalogSkrivaOstaleAGasenjeSve()
	{
		GameObject[] d = { Scena.Objekat("Pauza"), Scena.Objekat("Revive") };
		GameplayDialogsControl igra = Scena.Objekat("Dijalozi").AddComponent<GameplayDialogsControl>();
		DialogsControlChcicken kokoske = igra.gameObject.AddComponent<DialogsControlChcicken>();
		// GameplayDialogsControl gets a null gap at index 1, so "Revive" is its index 2.
		// DialogsControlChcicken uses the plain two-element array.
		igra.dialogs = new[] { d[0], null, d[1] };
		kokoske.dialogs = d;
		kokoske.EnableDialog(0);
		// The string records the activeSelf of both dialogs after each call. EnableDialog shows
		// one dialog and hides the other, and both TurnOffAllDialogs versions hide everything,
		// giving "TrueFalse FalseTrue FalseFalse FalseFalse".
		string stanje = "" + d[0].activeSelf + d[1].activeSelf;
		igra.EnableDialog(2);
		stanje += " " + d[0].activeSelf + d[1].activeSelf;
		d[0].SetActive(true);
		igra.TurnOffAllDialogs();
		stanje += " " + d[0].activeSelf + d[1].activeSelf;
		d[0].SetActive(true);
		d[1].SetActive(true);
		kokoske.TurnOffAllDialogs();
		Assert.Equal("TrueFalse FalseTrue FalseFalse FalseFalse", stanje + " " + d[0].activeSelf + d[1].activeSelf);
	}
}
