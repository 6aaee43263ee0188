using UnityEngine;

/// <summary>
/// Cross-promotion screen that reads taps by raycasting from the HUD camera; a tap counts only when
/// press and release land on the same object.
/// </summary>
public class EmmaFruitEkran : MonoBehaviour {

    public Camera HudCamera;
    string rez2dKamera;
    public KontrolaZvuka kojiZvuk;
    public KontrolaDijaloga kontrolaDijaloga;
    public GameObject xDugme;
    public Animator dugmeInstall;
    string pom = string.Empty;

	// Use this for initialization
	void Start () {
        HudCamera = GameObject.Find("HUDCamera").GetComponent<Camera>();
        kojiZvuk = GameObject.Find("SoundController").GetComponent<KontrolaZvuka>();
        kontrolaDijaloga = GameObject.Find("KontrolaDijaloga").GetComponent<KontrolaDijaloga>();
	}

    /// <summary>
    /// Each time the screen is shown, the close button stays hidden for 2 seconds and
    /// KontrolaDijaloga.aktivanDijalog is raised until OnDisable.
    /// </summary>
    void OnEnable()
    {
        xDugme.SetActive(false);
        Invoke("UpaliDugme", 2f);
        KontrolaDijaloga.aktivanDijalog = true;
        dugmeInstall.SetBool("treperiDugme", true);
    }

    void UpaliDugme()
    {
        xDugme.SetActive(true);
    }

    void OnDisable()
    {
        // Restores normal time on close, so a time scale changed while this screen was up does not
        // carry over.
        Time.timeScale = 1f;
        KontrolaDijaloga.aktivanDijalog = false;
        CancelInvoke("UpaliDugme");
    }

	// Update is called once per frame
	void Update () {
        // Back key sends SkloniChartboost to Komunikacija while Komunikacija.Chartboost is set;
        // otherwise it closes the dialogs.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Komunikacija.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else
            {
                kontrolaDijaloga.UgasiDijaloge();
            }
        }
        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0); //prvi parametar je ime objekta, a drugi je on da zna da je pritisnuto dugme
        }
        else if (Input.GetMouseButtonUp(0)) //desilo se kada je okinut taster
        {
            string rezPom = RaycastFunct2DCamera(Input.mousePosition);

            // Releasing over another object, or over nothing (empty name), cancels the click; the
            // press animation is still reset below.
            if (rez2dKamera == rezPom && rezPom != string.Empty) //ako je pustio tu gde je kliknuo
            {
                KlikNa2DObjekat(rezPom);
            }
            // Passes the name saved at press time, not the object under the release.
            AnimacijaDugmeta(rez2dKamera, 1); //na svakom puštanju ide i ovo samo što mu se prosledi prethodno pritisnuo objekat
        }
	}

    void KlikNa2DObjekat(string imeObjekta)
    {
        kojiZvuk.PustiZvuk(0);
        if (imeObjekta == "xDugme")
        {
            kontrolaDijaloga.UgasiDijaloge();
        }
        else if (imeObjekta == "EmmaFruitDugme")
        {
            OtvoriEmmaBlast();
        }
    }

    /// <summary>
    /// pom keeps the pressed name between press and release; only EmmaFruitDugme stops blinking
    /// while held and starts again on release.
    /// </summary>
    void AnimacijaDugmeta(string arg, int on) //on 0 je pritisnuto, 1 je pustio PRVI PARAMETAR JE IME OBJEKTA
    {
        if (on == 0)
        {
            pom = arg; //sacuvali smo ime objekta da bismo ga posle vratili na normalu
            if (pom == "EmmaFruitDugme" && GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("treperiDugme", false);
            }

            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        else //PUSTI PRITISAK (podesi animator da se vrati na normalu)
        {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
            if (pom == "EmmaFruitDugme" && GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("treperiDugme", true);
            }
        }
    }

    //----------------------------------------------------------------------------
    //raycastovi, dobijanje hit objekta sa HUD kamere----------------------
    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit; //vraca string imena objekta
        // The input position gets 4.71 added to z before the ray is built, and hits beyond 30
        // units are ignored.
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71F);
        if (Physics.Raycast(ray, out hit, 30F))
        {
            // While Komunikacija.Chartboost is set every hit reads as empty, so no button on this
            // screen reacts.
            if (!Komunikacija.Chartboost) //ako je ugasen chartboost
            {
                return hit.transform.name;
            }
        }

        return string.Empty;
    }

    void OtvoriEmmaBlast()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.emmathecat.fruitmania");
    }
}
