/*
 * Runs a screen where the user picks a year on a snapping slider and toggles one of two buttons,
 * then saves the year and passes year and choice to the Komunikacija object before activating
 * loaderGame. Clicks work as press-and-release: the object name hit by the raycast on mouse down
 * is kept, and the click only fires if the release hits the same name. Escape dismisses a
 * Chartboost overlay when the static flag is set, and otherwise commits the same way the OK button
 * does.
 */
using UnityEngine;

public class GodineEkran : MonoBehaviour {
    public Camera HudCamera;
    string rez2dKamera;
    public AudioSource zvuk;
    public GameObject loaderGame;
    public SnapujSlider slider;
    public GameObject aktivanMuskiPol;
    public GameObject neaktivanMuskiPol;
    public GameObject aktivanZenskiPol;
    public GameObject neaktivanZenskiPol;
    /// <summary>
    /// 1 shows aktivanMuskiPol, 2 shows aktivanZenskiPol, and any other value (it starts at 3)
    /// shows neither as active; this number is sent along with the year.
    /// </summary>
    int trenutniPol = 3;
    string pom = "";
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	 if (Input.GetKeyUp(KeyCode.Escape))
        {
            // While the Chartboost flag is set, Escape only asks Komunikacija to dismiss it and
            // nothing is committed.
            if (Komunikacija.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else
            {
        PodesiGodineIPol();
        loaderGame.SetActive(true);
            }
    }

       if (Input.GetMouseButtonDown(0))
        {
            // The pressed name is kept in a field so the release can compare against it and the
            // press animation can be undone on the same object.
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0) )
        {
            string rez3 = RaycastFunct2DCamera(Input.mousePosition);
            // The click counts only if press and release hit the same name; two empty results also
            // match, and an empty name falls through every branch below without effect.
            if (rez2dKamera == rez3)
            {
                KlikNa2DObjekat(rez3);
            }
            AnimacijaDugmeta(rez2dKamera, 1);
        }
	}

    void KlikNa2DObjekat(string imeObjekta)
    {
        // xDugme and OkDugme behave identically: both commit year and choice and show loaderGame.
        if (imeObjekta == "xDugme")
        {
            zvuk.Play();
            PodesiGodineIPol();
            loaderGame.SetActive(true);
        }
        else if (imeObjekta == "OkDugme")
        {
            zvuk.Play();
            PodesiGodineIPol();
            loaderGame.SetActive(true);
        }
        else if (imeObjekta == "StrelicaDoleDugme")
        {
            zvuk.Play();
            slider.KlikStrelicaDole();
        }
        else if (imeObjekta == "StrelicaGoreDugme")
        {
            zvuk.Play();
            slider.KlikStrelicaGore();
        }
        else if (imeObjekta == "DugmeMuskiPol")
        {
            zvuk.Play();
            KlikNaMuskiPol(); 
        }
        else if (imeObjekta == "DugmeZenskiPol")
        {
            zvuk.Play();
            KlikNaZenskiPol();
        }
    }

    void KlikNaMuskiPol()
    {
        Debug.Log("KlikNaMuskiPol");
        // Works as a toggle: tapping the already selected button returns to 3 (neither), while
        // tapping it from 2 switches straight to 1.
        if (trenutniPol == 1)
        {
            trenutniPol = 3;
        }
        else
        {
            trenutniPol = 1;
        }
        OsveziDugmiceZaPol();
    }

     void KlikNaZenskiPol()
    {
        Debug.Log("KlikNaZenskiPol");
        if (trenutniPol == 2)
        {
            trenutniPol = 3;
        }
        else
        {
            trenutniPol = 2;
        }
        OsveziDugmiceZaPol();
    }

     void OsveziDugmiceZaPol()
     {
         // Each branch sets all four objects, so exactly one of each active/inactive pair is
         // visible after any call.
         if (trenutniPol == 1)
         {
             aktivanMuskiPol.SetActive(true);
             neaktivanMuskiPol.SetActive(false);
             aktivanZenskiPol.SetActive(false);
             neaktivanZenskiPol.SetActive(true);

         }
         else if (trenutniPol == 2)
         {
             aktivanMuskiPol.SetActive(false);
             neaktivanMuskiPol.SetActive(true);
             aktivanZenskiPol.SetActive(true);
             neaktivanZenskiPol.SetActive(false);
         }
         else
         {
             aktivanMuskiPol.SetActive(false);
             neaktivanMuskiPol.SetActive(true);
             aktivanZenskiPol.SetActive(false);
             neaktivanZenskiPol.SetActive(true);
         }
     }

    void PodesiGodineIPol()
    {
        // The year comes from the slider's snapped index, e.g. index 17 gives 2017 - 17 = 2000.
        int trenutnaGodina = slider.VratiTrenutnoGodishte();
        Debug.Log("godishte: " + trenutnaGodina);
        // The year is stored before Komunikacija is looked up, so it is saved even when that
        // object is absent.
        PlayerPrefs.SetInt("GodishteIgraca", trenutnaGodina);

        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PosaljiGodineIPol(trenutnaGodina,trenutniPol);
        }
    }

    void AnimacijaDugmeta(string arg,int on)
    {
       
        // On press the name is stored in pom; on release the stored pom is used and arg is
        // ignored, so the button that was pressed is the one released.
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
                }
            }
        }
        else
        {
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
                }
            }
        }
    }

    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + new Vector3(0f, 0f, 4.71f));
        if (Physics.Raycast(ray, out hit, 30))
        {
            // While the Chartboost flag is set every raycast reports nothing, so no button on this
            // screen reacts.
            if (!Komunikacija.Chartboost)
            {
                return (hit.transform.name);
            }
        }
        return string.Empty;
    }
}
