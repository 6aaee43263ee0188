using UnityEngine;
using Xunit;

public class PadajuceKokoskeTest
{
	public PadajuceKokoskeTest()
	{
		Host.Reset();
		MainController.s_mainSpeedOfFalling = 0.1f;
	}

	static GameObject Kap(string ime, Transform roditelj)
	{
		GameObject go = Scena.Objekat(ime, roditelj, false);
		go.transform.position = new Vector3(0f, 10f, 0f);
		go.AddComponent<BoxCollider>();
		go.AddComponent<DropScript>();
		go.SetActive(true);
		return go;
	}

	[Fact]
	public void KapPadaDokJePadanjeUkljucenoIVracaSeUSvojBazen()
	{
		MainController.s_mainSpeedOfFalling = 0.2f;
		ActiveObjectsHolder aktivni = Scena.Objekat("ActiveObjects").AddComponent<ActiveObjectsHolder>();
		aktivni.fallControll = aktivni.gameObject.AddComponent<FallingControll>();
		aktivni.fallControll.numberOfFallen = 5;
		aktivni.sizeOneObjectsColor1 = Scena.Objekat("Bazen1").transform;
		aktivni.sizeThreeObjectsColor2 = Scena.Objekat("Bazen6").transform;
		GameObject mala = Kap("Color1Drop", aktivni.transform), velika = Kap("Color2DropSize3", aktivni.transform);
		Host.Frames(10, 0.1f);
		Assert.Equal(-9f, mala.transform.position.y, 3);
		aktivni.DisableFalling();
		Host.Frames(10, 0.1f);
		Assert.Equal(-9f, velika.transform.position.y, 3);
		aktivni.ReturnAllToParent();
		Assert.Equal((0, 3), (aktivni.transform.childCount, aktivni.fallControll.numberOfFallen));
		Assert.Same(aktivni.sizeOneObjectsColor1, mala.transform.parent);
		Assert.Same(aktivni.sizeThreeObjectsColor2, velika.transform.parent);
		Assert.Equal((false, Vector3.zero), (mala.activeSelf, mala.transform.localPosition));
	}

	[Fact]
	public void BazenBojiKokoskeIAureAKokoskaMenjaPozu()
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
		bazen.AddComponent<DropObjectsPool>().SetColorOfChildren(new Color(1f, 0.8f, 0.2f), default(TypeOfChicken));
		Assert.Equal((new Color(1f, 0.8f, 0.2f), true), (aura.color, aura.enabled));
		Assert.Equal(new Color(1f, 0.8f, 0.2f), kokoska.coloringParts[0].color);
		Assert.Equal(new Color(0.5f, 0.4f, 0.1f), kokoska.darkColoringParts[0].color);
		kap.SetActive(true);
		Assert.Equal(new Color(1f, 0.8f, 0.2f, 0.1f), sjaj.GetComponent<SpriteRenderer>().color);
		Assert.Equal((true, false), (kokoska.fallingPart.activeSelf, kokoska.standingPart.activeSelf));
		kokoska.SetFallingState(false);
		Assert.Equal((false, true), (kokoska.fallingPart.activeSelf, kokoska.standingPart.activeSelf));
	}

	[Fact]
	public void PrikazanDijalogSkrivaOstaleAGasenjeSkrivaSve()
	{
		GameObject[] d = { Scena.Objekat("Pauza"), Scena.Objekat("Revive"), Scena.Objekat("Kraj") };
		GameplayDialogsControl igra = Scena.Objekat("Dijalozi").AddComponent<GameplayDialogsControl>();
		igra.dialogs = new[] { d[0], null, d[2] };
		igra.EnableDialog(2);
		Assert.Equal((false, true, true), (d[0].activeSelf, d[1].activeSelf, d[2].activeSelf));
		igra.TurnOffAllDialogs();
		Assert.False(d[2].activeSelf);
		DialogsControlChcicken kokoske = igra.gameObject.AddComponent<DialogsControlChcicken>();
		kokoske.dialogs = d;
		kokoske.EnableDialog(1);
		Assert.Equal((false, true, false), (d[0].activeSelf, d[1].activeSelf, d[2].activeSelf));
		kokoske.TurnOffAllDialogs();
		Assert.False(d[1].activeSelf);
	}
}
