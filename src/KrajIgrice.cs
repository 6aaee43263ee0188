/*
 * Runs a mini-game's end screen. On start it stops background audio, records the round in
 * KontrolaEnergija's static counters and asks for an ad on every second death. If the
 * 'DoubleCoins' key exists, it banks and animates a second payout of the shown coins, otherwise it
 * shows the purchase button. Update turns Escape and taps on 3D colliders into restart, quit,
 * leaderboard and purchase actions.
 */
using UnityEngine;
using System.Collections;


public class KrajIgrice : MonoBehaviour
{
    public AudioSource KlikZvuk, pozadinskiZvuk;
    private string rez;
    public int KojaIgrica;

    public string reklameParametar;

    public GameObject loader;

    public GameObject doubleCoins, animacija;
    public TextMesh brojKoina;

    /// <summary>
    /// Static, so it keeps counting across scene loads. It starts at 1 and is incremented before
    /// the check, so the first end screen sees 2 and requests ads, the next sees 3 and skips, and
    /// so on.
    /// </summary>
    public static int BrojSmrti = 1;

    private string pom = "";
    // Use this for initialization
    void Start()
    {
        if (pozadinskiZvuk != null)
        {
            pozadinskiZvuk.Stop();
        }
        KontrolaEnergija.odigraoMiniIgricu = true;
        KontrolaEnergija.brojacPartijaMiniGames++;
        if(GameObject.Find("Komunikacija")!=null)
        { GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "KrajMiniIgre" + Application.loadedLevelName); }
        BrojSmrti++;
        if (BrojSmrti % 2 == 0)
        {        
            StartCoroutine("PustiReklame");
        }

        ///DOUBLE COINS
        if (PlayerPrefs.HasKey("DoubleCoins"))
        {
            doubleCoins.SetActive(false);
            animacija.SetActive(true);
            StartCoroutine("UpaliAnimaciju");
        }
        else
        {
            doubleCoins.SetActive(true);
            animacija.SetActive(false);
        }
    }

    /// <summary>
    /// Reads the shown coin count, adds it once more to the stored 'brojKoina' total, then counts
    /// the display up by the same amount. For text '4' the wait is 1/4 s, showing 5, 6, 7, 8 in
    /// about one second. int.Parse throws on non-numeric text, which ends the coroutine before
    /// anything is stored.
    /// </summary>
    System.Collections.IEnumerator UpaliAnimaciju()
    {
        yield return new WaitForSeconds(0.5f);
        int pomocni = 0;
        string pom = brojKoina.text.ToString();
        int pom2 = int.Parse(pom);
        int stariBroj = PlayerPrefs.GetInt("brojKoina");
        int noviBroj = stariBroj + pom2;
        PlayerPrefs.SetInt("brojKoina", noviBroj);

        float cekanje;
        if (pom2 > 1)
        { cekanje = 1 / ((float)pom2); }
        else
        { cekanje = 0.2f; }
        pomocni = pom2;
        for (int i = 0; i < pom2; i++)
        {
            yield return new WaitForSeconds(cekanje);
            pomocni++;
            brojKoina.text = pomocni.ToString();
        }
        yield return null;
        // Only in scene index 8 is time frozen after the count finishes.
        if (Application.loadedLevel == 8)
        { Time.timeScale = 0; }
    }


    IEnumerator PustiReklame()
    {
        yield return new WaitForSeconds(0.8f);
        if(GameObject.Find("Komunikacija")!=null)
        {
            GameObject.Find("Komunikacija").SendMessage("Reklame", "KrajMiniIgrice_" + Application.loadedLevelName);
        }

    }
    // Update is called once per frame
    void Update()
    {
        // Escape shows the loader unless the ad flag on Komunikacija is set, in which case it asks
        // that object to dismiss the ad instead.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (!Komunikacija.Chartboost)
            { loader.SetActive(true); }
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
                // The action fires only if the release lands on the same object as the press, so
                // dragging off a button cancels it.
                if (rez == pom)
                {
                    if (pom == "LeaderboardDugme")
                    {
                        KlikZvuk.Play();
                        if (GameObject.Find("GooglePlay") != null)
                        { GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().ShowLeaderBoard(KojaIgrica); }
                    }
                    else if (pom == "RestartDugme")
                    {
                        KlikZvuk.Play();
                        // Reloading the current scene index restarts the mini-game from scratch.
                        Application.LoadLevel(Application.loadedLevel);
                    }
                    else if (pom == "QuitDugme")
                    {
                        KlikZvuk.Play();
                        loader.SetActive(true);
                    }
                    else if(pom=="DoubleCoinsDugme")
                    {
                          KlikZvuk.Play();
                        
                        if (GameObject.Find("Komunikacija") != null)
                        { GameObject.Find("Komunikacija").SendMessage("InAppKupovina", "DoubleCoins"); }

                    }

                }
            }
            AnimacijaDugmeta(rez, 1);
        }


    }

    /// <summary>
    /// Runs on both pause and resume. The check is repeated 0.2 s later through ProveriDoubleOpet,
    /// so a 'DoubleCoins' key saved shortly after this event still hides the button.
    /// </summary>
    void OnApplicationPause(bool paused)
    {
        if (PlayerPrefs.HasKey("DoubleCoins"))
        {
            doubleCoins.SetActive(false);
        }
        else
        {
            doubleCoins.SetActive(true);
        }
        Invoke("ProveriDoubleOpet", 0.2f);
    }

    void ProveriDoubleOpet()
    {
        if(PlayerPrefs.HasKey("DoubleCoins"))
        {
            doubleCoins.SetActive(false);
        }
        else
        {
            doubleCoins.SetActive(true);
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

    string RaycastFunct(Vector3 tach)
    {
        RaycastHit hitInfo;
        Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        // Hits farther than 30 units are ignored, and while Komunikacija.Chartboost is set every
        // tap yields an empty name, so no button reacts.
        if (Physics.Raycast(ray, out hitInfo, 30) && !Komunikacija.Chartboost)
        {

            return hitInfo.transform.name;
        }
        return "";
    }
}
