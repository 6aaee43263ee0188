using UnityEngine;

/// <summary>
/// Manicure main menu, on the menu object the salon's screens return to. Its buttons open the
/// polish, ring and sticker shelves and the pose screen; the back key leaves the salon for the
/// scene that opened it. The tutorial has three steps (polish, ring, sticker) and runs on the first
/// visit only.
/// </summary>
public class MainMenuManikir : MonoBehaviour {

	public static int otverenManikirIzScene;
	public static bool tutorijalManikirAktivan;
	public static int stanjeTutorijalaManikir = 1;

	public KontrolaZvuka sounds;
	public Camera HudCamera;
	public GameObject lakoviMeni, prstenjeMeni, stikeriMeni, poziranjeMeni;
	public GameObject[] dijalozi;
	public GameObject mainLoader;
	string rez2dKamera;
	string pom = string.Empty;
	bool bioDijalog;

	/// <summary>
	/// The first visit is the one on which NailSaloonDialog1 has not yet saved "PrikazanDialogNails"
	/// (its Start runs after every Awake).
	/// </summary>
	void Awake(){
		tutorijalManikirAktivan = !PlayerPrefs.HasKey("PrikazanDialogNails");
		stanjeTutorijalaManikir = 1;
	}

	void Update(){
		// A dialog open in this frame or the last one has taken this back key, whatever the
		// order of the Updates.
		bool dijalog = System.Array.Exists(dijalozi, d => d.activeSelf);
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if(Komunikacija.Chartboost)
			{
				if(GameObject.Find("Komunikacija") != null)
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}
			else if(!dijalog && !bioDijalog)
			{
				IzadjiIzManikira();
			}
		}
		bioDijalog = dijalog;

		if (Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0);
		}
		else if (Input.GetMouseButtonUp(0))
		{
			if (rez2dKamera == RaycastFunct2DCamera(Input.mousePosition))
				KlikNa2DObjekat(rez2dKamera);

			AnimacijaDugmeta(rez2dKamera, 1);
		}
	}

	void KlikNa2DObjekat(string imeObjekta){
		if(imeObjekta == "LakoviDugme")
			UpaliEkran(lakoviMeni);
		else if(imeObjekta == "PrstenjeDugme")
			UpaliEkran(prstenjeMeni);
		else if(imeObjekta == "StikeriDugme")
			UpaliEkran(stikeriMeni);
		else if(imeObjekta == "PoziranjeDugme")
			UpaliEkran(poziranjeMeni);
	}

	void UpaliEkran(GameObject ekran){
		sounds.PustiZvuk(0);
		ekran.SetActive(true);
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Back to the scene that opened the salon, through scene 1 as the rooms leave.
	/// </summary>
	void IzadjiIzManikira(){
		KontrolaAnimacija.BioUManikir = true;
		BeetweenScenesManager.sceneToLoad = otverenManikirIzScene;
		mainLoader.SetActive(true);
	}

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

	void AnimacijaDugmeta(string arg, int on){
		if(on == 0)
			pom = arg;
		if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", on == 0);
	}

	string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + (Vector3.forward * 4.71f));
		if(Physics.Raycast(ray, out hit, 30) && !Komunikacija.Chartboost)
			return hit.transform.name;
		return string.Empty;
	}
}
