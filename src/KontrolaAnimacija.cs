/*
 * Every reaction goes through PustiReakciju, which writes the animation number, sets the shared
 * click ban and schedules VratiSeUIdle. PustiIdle undoes all three and recomputes the listening
 * flag. Each call first cancels the pending return, so only the latest reaction's length counts.
 * The stroke methods and SpavaLoop set a number without scheduling a return, so they last until
 * another call.
 */
using UnityEngine;

/// <summary>
/// The pet's reactions through the avatar Animator's int "BrojAnimacije" (0 is idle). A reaction
/// returns to idle by itself after its length (Invoke, no coroutine), so every method is safe while
/// the object is inactive.
/// </summary>
public class KontrolaAnimacija : MonoBehaviour {

	/// <summary>
	/// Static, so every instance shares one value; only grebanje, hipnoza and poklon set it true,
	/// and idle, the stroke start, SpavaLoop and every other reaction clear it.
	/// </summary>
	public static bool zabranaKlika;
	public static bool PromenioOutfit;
	public static bool RadujeSeZbogPromeneDekora;
	public static bool BioUManikir;

	public Animator avatarAnim;
	public KontrolaZvuka zvuci;

	// "BrojAnimacije" values, to be matched to the avatar controller.
	public int animKlikNaGlavu = 1;
	public int animKlikNaStomak = 2;
	public int animGrebanje = 3;
	public int animLevoUvo = 4;
	public int animDesnoUvo = 5;
	public int animLevaNoga = 6;
	public int animDesnaNoga = 7;
	public int animRepDesno = 8;
	public int animSpecijalkaRep = 9;
	public int animPropelerKapa = 10;
	public int animLajanje = 12;
	public int animGolicanje = 13;
	public int animGolicanjeExtended = 14;
	public int animKrajGolicanja = 15;
	public int animKrajDugogGolicanja = 16;
	public int animLevelUp = 17;
	public int animPromenioOutfit = 18;
	public int animNoviDekor = 19;
	public int animManikir = 20;
	public int animHipnoza = 21;
	public int animPoklon = 22;
	public int animPripremaSpavanja = 23;
	public int animSpavaLoop = 24;
	public int animPrekidSpavanja = 25;
	public int animNaspavaoSe = 26;
	public int animNijeSeNaspavao = 27;
	public int animSamGasiSvetlo = 28;

	// Lengths in seconds after which a reaction returns to idle.
	public float trajanjeReakcije = 2f;
	public float trajanjeHipnoze = 7f;
	public float trajanjePoklona = 4f;
	public float trajanjeGrebanja = 2.5f;
	public float trajanjePripremeSpavanja = 1.66f;
	public float trajanjePrekidaSpavanja = 2.22f;
	public float trajanjeGasenjaSvetla = 2f;
	public float vremeDoExtendedGolicanja = 8f;

	// Listening is a plain flag (no microphone): idle turns it on unless a sound blocked it.
	private bool slusa;
	/// <summary>
	/// Set by BlokirajSlusanjeZbogZvuka and consumed by the next PustiIdle, so it blocks listening
	/// for one idle only.
	/// </summary>
	private bool slusanjeBlokirano;

	public void PustiIdle(string razlog){
		// Cancelling first matters when idle is forced early: otherwise a return still pending
		// from the last reaction would run PustiIdle again later.
		CancelInvoke("VratiSeUIdle");
		avatarAnim.SetInteger("BrojAnimacije", 0);
		zabranaKlika = false;
		// Example: BlokirajSlusanjeZbogZvuka followed by a reaction ending gives slusa false; the
		// idle after that gives true again.
		slusa = !slusanjeBlokirano;
		slusanjeBlokirano = false;
		Debug.Log("Idle: " + razlog + ", slusa: " + slusa);
	}

	private void VratiSeUIdle(){
		PustiIdle("kraj reakcije");
	}

	/// <summary>
	/// Example: KlikNaGlavu at 0 s schedules idle at 2 s; PrikaziGrebanje at 1 s cancels that,
	/// schedules idle at 3.5 s and bans clicks until then.
	/// </summary>
	private void PustiReakciju(int broj, float trajanje, bool zabrana){
		CancelInvoke("VratiSeUIdle");
		avatarAnim.SetInteger("BrojAnimacije", broj);
		zabranaKlika = zabrana;
		Invoke("VratiSeUIdle", trajanje);
	}

	/// <summary>
	/// Plays any number for trajanjeReakcije; the number is not checked against the fields above.
	/// </summary>
	public void PustiAnimacijuBre(int broj){
		PustiReakciju(broj, trajanjeReakcije, false);
	}

	/// <summary>
	/// Clears only the current flag; the next PustiIdle turns it on again unless listening was
	/// blocked.
	/// </summary>
	public void UgasiSlushanje(){
		slusa = false;
	}

	public void BlokirajSlusanjeZbogZvuka(){
		slusanjeBlokirano = true;
	}

	/// <summary>
	/// mod is ignored. The current animation number stays, and no return to idle follows until
	/// another call, while a pending ExtendedGolicanje still runs.
	/// </summary>
	public void ZaustaviCekanje(int mod){
		CancelInvoke("VratiSeUIdle");
	}

	public void KlikNaGlavu(){
		PustiReakciju(animKlikNaGlavu, trajanjeReakcije, false);
	}

	public void KlikNaStomak(){
		PustiReakciju(animKlikNaStomak, trajanjeReakcije, false);
	}

	public void PrikaziGrebanje(){
		PustiReakciju(animGrebanje, trajanjeGrebanja, true);
	}

	public void KlikNaLevoUvo(){
		PustiReakciju(animLevoUvo, trajanjeReakcije, false);
	}

	public void KlikNaDesnoUvo(){
		PustiReakciju(animDesnoUvo, trajanjeReakcije, false);
	}

	public void KlikNaLevuNogu(){
		PustiReakciju(animLevaNoga, trajanjeReakcije, false);
	}

	public void KlikNaDesnuNogu(){
		PustiReakciju(animDesnaNoga, trajanjeReakcije, false);
	}

	public void KlikNaRepDesno(){
		PustiReakciju(animRepDesno, trajanjeReakcije, false);
	}

	public void SpecijalkaRep(){
		PustiReakciju(animSpecijalkaRep, trajanjeReakcije, false);
	}

	public void PropelerKapaAnimacija(){
		PustiReakciju(animPropelerKapa, trajanjeReakcije, false);
	}

	public void Lajanje(){
		PustiReakciju(animLajanje, trajanjeReakcije, false);
	}

	// The stroke lasts until the caller ends it; after vremeDoExtendedGolicanja it moves to its
	// extended stage.
	public void PoceoGolicanje(){
		// Both timers are cancelled, so a restarted stroke waits the full vremeDoExtendedGolicanja
		// again and no earlier return cuts it off.
		CancelInvoke("VratiSeUIdle");
		CancelInvoke("ExtendedGolicanje");
		avatarAnim.SetInteger("BrojAnimacije", animGolicanje);
		zabranaKlika = false;
		zvuci.PustiLoop(8);
		Invoke("ExtendedGolicanje", vremeDoExtendedGolicanja);
	}

	/// <summary>
	/// Changes only the number; no return to idle is scheduled here either.
	/// </summary>
	private void ExtendedGolicanje(){
		avatarAnim.SetInteger("BrojAnimacije", animGolicanjeExtended);
	}

	public void OtkaziExtended(){
		CancelInvoke("ExtendedGolicanje");
	}

	public void ZavrshioGolicanje(bool dugo){
		zvuci.ZaustaviJedanZvuk(8);
		OtkaziExtended();
		// The caller supplies dugo; it does not come from whether the extended stage was reached.
		if(dugo){
			PustiReakciju(animKrajDugogGolicanja, trajanjeReakcije, false);
		}else{
			PustiReakciju(animKrajGolicanja, trajanjeReakcije, false);
		}
	}

	public void LevelUpAnim(){
		PustiReakciju(animLevelUp, trajanjeReakcije, false);
	}

	public void PromenioOutfitAnim(){
		PustiReakciju(animPromenioOutfit, trajanjeReakcije, false);
	}

	public void RadujeSeZbogPromeneDekoraAnim(){
		PustiReakciju(animNoviDekor, trajanjeReakcije, false);
	}

	public void RadujeSeZbogManikira(){
		PustiReakciju(animManikir, trajanjeReakcije, false);
	}

	public void AnimacijaHipnoza(){
		PustiReakciju(animHipnoza, trajanjeHipnoze, true);
	}

	public void VratiSeIzSelfieModa(){
		SkriptaZAStanjeTakeASelfie.aktivnaAnimSelfie = false;
		PustiIdle("selfie");
	}

	public void PrikaziPoklon(){
		PustiReakciju(animPoklon, trajanjePoklona, true);
	}

	public void PripremaSpavanja(){
		PustiReakciju(animPripremaSpavanja, trajanjePripremeSpavanja, false);
	}

	// Stays until the next call.
	public void SpavaLoop(){
		// Like PustiIdle, it cancels a pending return, but it leaves the listening flag as it was.
		CancelInvoke("VratiSeUIdle");
		avatarAnim.SetInteger("BrojAnimacije", animSpavaLoop);
		zabranaKlika = false;
	}

	public void PrekidSpavanja(){
		PustiReakciju(animPrekidSpavanja, trajanjePrekidaSpavanja, false);
	}

	public void NaspavaoSe(){
		PustiReakciju(animNaspavaoSe, trajanjeReakcije, false);
	}

	public void NijeSeNaspavao(){
		PustiReakciju(animNijeSeNaspavao, trajanjeReakcije, false);
	}

	public void SamGasiSvetlo(){
		PustiReakciju(animSamGasiSvetlo, trajanjeGasenjaSvetla, false);
	}
}
