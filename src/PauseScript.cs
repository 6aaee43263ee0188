/*
 * Drives a mini-game pause menu, where Escape and taps on 3D buttons resume, restart, exit or open
 * the how-to view. Resuming sets Time.timeScale back to 1, turns the HUD on and deactivates this
 * object, which stops its Update. Update still runs while timeScale is 0, so the menu responds
 * while gameplay is frozen.
 */
using UnityEngine;

public class PauseScript : MonoBehaviour
{
    public AudioSource KlikZvuk;
    private string rez;
    public GameObject HUD, sveMaster, sveMasterTut;
    public GameObject loader;
    private string pom=string.Empty;
    // Use this for initialization
    void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // With the ad flag on Komunikacija set, Escape only asks that object to dismiss the
            // ad, and the menu stays open.
            if (!Komunikacija.Chartboost)
            {
                Time.timeScale = 1;
                HUD.SetActive(true);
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


            rez = RaycastFunct(Input.mousePosition);
            if (rez != "")
            {
                AnimacijaDugmeta(rez, 0);
                 }

        }
        else if (Input.GetMouseButtonUp(0))
        {
            if (rez != "")
            {
                string pom = RaycastFunct(Input.mousePosition);
                // Press and release must hit the same object name, and a release elsewhere only
                // clears the pressed animation.
                if (rez == pom)
                {
                    if (pom == "RestartDugme")
                    {
                        KlikZvuk.Play();

                        // Time.timeScale is global and survives scene loads, so it is restored to
                        // 1 before reloading or leaving.
                        Time.timeScale = 1;
                        Application.LoadLevel(Application.loadedLevel);
                    }
                    else if (pom == "ExitDugme")
                    {
                        KlikZvuk.Play();

                        Time.timeScale = 1;
                        loader.SetActive(true);
                    }
                    else if (pom == "ResumeDugme")
                    {
                        KlikZvuk.Play();

                        Time.timeScale = 1;
                        HUD.SetActive(true);
                        gameObject.SetActive(false);
                    }
                    else if (pom == "ResumeDugme1")
                    {
                        KlikZvuk.Play();

                        Time.timeScale = 1;
                        HUD.SetActive(true);
                        gameObject.SetActive(false);
                    }
                    else if (pom == "HowToDugme")
                    {
                        KlikZvuk.Play();

                        // Shows sveMasterTut in place of sveMaster without changing timeScale.
                        sveMasterTut.SetActive(true);
                        sveMaster.SetActive(false);
                    }
                }
            }
            AnimacijaDugmeta(rez, 1);
        }


    }
    /// <summary>
    /// On a press (on == 0) it stores the name in pom. On any other value it clears
    /// 'dugmePritisnuto' on that stored object, even if the pointer has moved, and it skips objects
    /// without an Animator.
    /// </summary>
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

    string RaycastFunct(Vector3 tach)
    {
        RaycastHit hitInfo;
        Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hitInfo, 30) && !Komunikacija.Chartboost)
        {

            return hitInfo.transform.name;
        }
        return "";
    }
}
