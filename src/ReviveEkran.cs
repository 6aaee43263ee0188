/*
 * Runs the revive offer, with input read through HudCamera. Enabling it hides the HUD and sets
 * KontrolaDijalogaZmija.DijalogPrikazan, and disabling it clears that flag. Declining sends
 * 'UpaliKrajEkran' to the object named KontrolaProtokaKrozEkraneZmija, and accepting asks
 * Komunikacija to play a video ad with 'minigames'. Neither path deactivates this object here.
 */
using UnityEngine;


public class ReviveEkran : MonoBehaviour
{
    public Camera HudCamera;

    /// <summary>
    /// Starts as string.Empty, and the raycast never returns null, so the Contains checks work
    /// before any press.
    /// </summary>
    private string rez2dKamera = string.Empty;
    public GameObject ceoHUD;
    void OnEnable()
    {
        ceoHUD.SetActive(false);
        KontrolaDijalogaZmija.DijalogPrikazan = true;
    }

    void OnDisable()
    {
        KontrolaDijalogaZmija.DijalogPrikazan = false;
    }

    void Update()
    {
        if(Input.GetKeyUp(KeyCode.Escape))
        {
            // Escape dismisses a showing ad if Komunikacija.Chartboost is set. Otherwise it
            // declines like NoDugme and opens the end screen.
            if (Komunikacija.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else
            {
                if (GameObject.Find("KontrolaProtokaKrozEkraneZmija") != null)
                {
                    GameObject.Find("KontrolaProtokaKrozEkraneZmija").SendMessage("UpaliKrajEkran");
                }
            }
        }

        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            // Only names containing 'Dugme' get the press animation, but any other hit object is
            // still recorded for matching.
            if (rez2dKamera.Contains("Dugme"))
            { AnimateButton(rez2dKamera, true); }
        }

        if (Input.GetMouseButtonUp(0))
        {
            string rez = RaycastFunct2DCamera(Input.mousePosition);
            if (rez2dKamera.Contains("Dugme")) { AnimateButton(rez2dKamera, false); }
            // A click counts only when the release hits the same object as the press, and empty
            // matches fall through KlikNa2DObjekat unhandled.
            if (rez2dKamera == rez) { KlikNa2DObjekat(rez); }
        }
    }

    void KlikNa2DObjekat(string imeObjekta)
    {
        if (imeObjekta == "NoDugme")
        {
            if (GameObject.Find("ZvuciSveZmija") != null)
            {
                GameObject.Find("ZvuciSveZmija").SendMessage("PustiZvuk", 1);
            }

            if (GameObject.Find("KontrolaProtokaKrozEkraneZmija") != null)
            {
                // The message is sent by object name, so it needs no direct reference, and nothing
                // happens if the object is missing.
                GameObject.Find("KontrolaProtokaKrozEkraneZmija").SendMessage("UpaliKrajEkran");
            }
            
        }
            else if (imeObjekta == "YesDugme")
            {
                if (GameObject.Find("ZvuciSveZmija") != null)
                {
                    GameObject.Find("ZvuciSveZmija").SendMessage("PustiZvuk", 1);
                }
                if (GameObject.Find("Komunikacija") != null)
                {
                    // Playing the ad is left to Komunikacija, and this script never triggers the
                    // revive itself.
                    GameObject.Find("Komunikacija").SendMessage("PustiVideoReklame", "minigames");
                }
            }

        
    }

    void AnimateButton(string ime, bool pritisnuto)
    {
        if (ime.Contains("Dugme") && GameObject.Find(ime).GetComponent<Animator>() != null)
        { GameObject.Find(ime).GetComponent<Animator>().SetBool("Kliknuo", pritisnuto); }
    }

    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hitInfo;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        // Uses HudCamera and a 30-unit limit, and while Komunikacija.Chartboost is set every tap
        // reads as empty.
        if (Physics.Raycast(ray, out hitInfo, 30) && !Komunikacija.Chartboost)
        {

            return hitInfo.transform.name;
        }
        return string.Empty;
    }
}
