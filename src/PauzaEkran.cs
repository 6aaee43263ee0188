/*
 * Runs the snake game's pause dialog, with input read through HudCamera. While it is enabled the
 * HUD and loop music are hidden, and disabling it restores both and sends 'UgasioSeDijalog' to its
 * parent. Resume calls kontrolaExpert.NastaviIzPauze before deactivating, Quit shows the loader,
 * and Restart reloads the scene. Buttons fire only when press and release hit the same collider.
 */
using UnityEngine;

public class PauzaEkran : MonoBehaviour {

    public Camera HudCamera;
    public KontrolaMatriceExpert kontrolaExpert;
    private string pom = "";
    private string rez2dKamera;
    public GameObject ceoHUD;
    public GameObject loader;
    public GameObject loopMuzika;
    void OnEnable()
    {
        ceoHUD.SetActive(false);
        if (loopMuzika != null)
        { loopMuzika.SetActive(false); }
    }
    void OnDisable()
    {
        ceoHUD.SetActive(true);
        if (loopMuzika != null)
        { loopMuzika.SetActive(true); }
        if(transform.parent!=null)
        {
            // DontRequireReceiver stops this message from logging an error when no script on the
            // parent handles it.
            transform.parent.SendMessage("UgasioSeDijalog", SendMessageOptions.DontRequireReceiver);
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (!Komunikacija.Chartboost)
            {
                // NastaviIzPauze runs before deactivation, and the HUD and music then come back
                // through OnDisable.
                kontrolaExpert.NastaviIzPauze();
                gameObject.SetActive(false);
            }
            else
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
        }

        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string rez = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 1);
            // An empty press and an empty release also match, but KlikNa2DObjekat ignores names it
            // does not know.
            if (rez2dKamera == rez) { KlikNa2DObjekat(rez); }
        }
    }


    /// <summary>
    /// Sets the 'Kliknuo' Animator bool, and only for non-empty names that contain 'Dugme'.
    /// </summary>
    void AnimateButton(string ime, bool pritisnuto)
    {
        Debug.Log(ime);
        if (ime != "" && ime != null && ime.Contains("Dugme") && GameObject.Find(ime).GetComponent<Animator>() != null)
        { GameObject.Find(ime).GetComponent<Animator>().SetBool("Kliknuo", pritisnuto); }
    }

    void KlikNa2DObjekat(string imeObjekta)
    {

        // Two button names lead to the same resume path.
        if (imeObjekta == "ResumeDugme1" || imeObjekta == "Resume2Dugme")
        {
            GameObject.Find("ZvuciSveZmija").SendMessage("PustiZvuk", 1);
            kontrolaExpert.NastaviIzPauze();
            gameObject.SetActive(false);

        }
        else if (imeObjekta == "QuitDugme")
        {
            GameObject.Find("ZvuciSveZmija").SendMessage("PustiZvuk", 1);

            // Time.timeScale is global and survives scene changes, so it is reset to 1 before
            // leaving.
            Time.timeScale = 1;
            loader.SetActive(true);
        }
        else if (imeObjekta == "RestartDugme")
        {
            GameObject.Find("ZvuciSveZmija").SendMessage("PustiZvuk", 1);

            // This static flag survives the reload, so the restarted scene can see that it came
            // from a restart.
            KontrolaProtokaKrozEkraneZmija.upaliPocetni = false;
            Time.timeScale = 1;
            Application.LoadLevel(Application.loadedLevel);
        }
    }

    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            { GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true); }
        }
        else
        {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            { GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false); }

        }
    }

    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hitInfo;
        // Casts from HUD camera rather than Camera.main, up to 30 units, and while
        // Komunikacija.Chartboost is set every hit reads as empty.
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hitInfo, 30) && !Komunikacija.Chartboost)
        {

            return hitInfo.transform.name;
        }
        return "";
    }
}
