using UnityEngine;

/// <summary>
/// Manicure main menu. The tutorial has three steps (polish, ring, sticker); it is off unless
/// something turns it on.
/// </summary>
public class MainMenuManikir : MonoBehaviour {

	public static int otverenManikirIzScene;
	public static bool tutorijalManikirAktivan;
	public static int stanjeTutorijalaManikir = 1;

	public void KliknuoNaLakTutorijal(){
		SledeciKorakTutorijala();
	}

	public void KliknuoNaPrviPrstenTutorijal(){
		SledeciKorakTutorijala();
	}

	public void KliknuoNaPrviStikerTutorijal(){
		SledeciKorakTutorijala();
	}

	private void SledeciKorakTutorijala(){
		stanjeTutorijalaManikir++;
		if(stanjeTutorijalaManikir > 3){
			tutorijalManikirAktivan = false;
		}
	}
}
