/*
 * Runs the nail polish shop: it shows each polish's price, tints the colour swatches, and lets the
 * player pick an owned polish or buy one with coins. On each enable it reapplies swatch colours,
 * merges owned flags from PlayerPrefs, hides the price tags of owned polishes and writes the
 * prices. Update turns taps into clicks, preferring objects hit through HudCamera and falling back
 * to MainCamera, and KlikNa3DObjekat dispatches them by object name. A chosen polish is stored in
 * PlayerPrefs as an RGBA hex string and an index, then the item menu closes back to glavniMeni.
 */
using UnityEngine;
using System;
using System.Globalization;


public class PodesiPolice : MonoBehaviour
{
    public KontrolaZvuka sounds;

    /// <summary>
    /// Per-polish shop data set in the inspector; only bought and price are read here, and bought
    /// is also set from PlayerPrefs.
    /// </summary>
    [Serializable]
    public class Element
    {
        public string elementName;
        public bool unlocked;
        public bool bought;
        public bool active;
        public bool premium;
        public int unlockAtLvl;
        public int price;
    }

    /// <summary>
    /// Price tags, one per polish; their count bounds every shop loop, so elementi must be at least
    /// as long.
    /// </summary>
    public GameObject[] ceneLakova;
    public Element[] elementi;
    public Color[] bojeLakova;
    public GameObject[] bojeObjekti;

    string rez2dKamera;
    string rez3dKamera;

    public Camera HudCamera;
    public Camera MainCamera;
    private float vremeKlika;
    
    public SliderLakovi lakoviSlider;

    public GameObject glavniMeni;
    public GameObject itemiMeni;

    public MainMenuManikir menuManikir;

    void OnEnable()
    {
        PodesiBojeMaterijala();
        LoadujKupljeno();
        RefreshShop();
        PodesiCene();
    }

    void LoadujKupljeno()
    {
        // Until the first polish's key exists, the polishes marked bought in the inspector are
        // written to PlayerPrefs.
        if (!PlayerPrefs.HasKey("KupljenLak0"))
        {
            for (int i = 0; i < ceneLakova.Length; i++)
                if (elementi[i].bought)
                    PlayerPrefs.SetString("KupljenLak" + i.ToString(), "aaa");
        }

        // A saved key marks the polish bought; nothing here sets bought back to false, so
        // ownership only grows.
        for (int i = 0; i < ceneLakova.Length; i++)
            if (PlayerPrefs.HasKey("KupljenLak" + i.ToString()))
                elementi[i].bought = true;
    }
    
    string pom = string.Empty;
    
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Komunikacija.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
            }
        }
        
        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
            // Real time keeps the 0.15 s tap limit independent of Time.timeScale.
            vremeKlika = Time.realtimeSinceStartup;
            
            // A HUD hit takes priority; the 3D result is used only when nothing on the HUD was
            // hit.
            if (rez2dKamera == string.Empty)
            {
                Debug.Log(rez3dKamera);
            }
            else
            {
                AnimacijaDugmeta(rez2dKamera, 0);
            }

        }
        else if (Input.GetMouseButtonUp(0))
        {
            string rez2dKameraDrugi = RaycastFunct2DCamera(Input.mousePosition);
            string rez3dKameraDrugi = RaycastFunct3DCamera(Input.mousePosition);
            
            if (rez2dKamera == string.Empty)
            {
                // A tap must start and end on the same object and last under 0.15 s, so a longer
                // hold or a drag fires nothing.
                if (rez3dKamera == rez3dKameraDrugi)
                    if (Time.realtimeSinceStartup - vremeKlika < 0.15f)
                        KlikNa3DObjekat(rez3dKameraDrugi);
            }
            else
            {
                if (rez2dKamera == rez2dKameraDrugi)
                    if (Time.realtimeSinceStartup - vremeKlika < 0.15f)
                        KlikNa2DObjekat(rez2dKameraDrugi);

                AnimacijaDugmeta(rez2dKamera, 1);
            }
        }
	}
    
    //**KLIKOVI
    void KlikNa2DObjekat(string imeObjekta)
    {
    }

    void KlikNa3DObjekat(string imeObjekta)
    {
        if (imeObjekta.Contains("LakDugme"))
        {
            // Names are LakDugme plus a 1-based number: LakDugme3 gives Substring(8) = "3" and
            // index 2; a non-numeric suffix makes int.Parse throw.
            int kojiLak = int.Parse(imeObjekta.Substring(8)) - 1;
            
            // While the tutorial runs, only the first polish reacts, and the arrows and the close
            // button are ignored.
            if (MainMenuManikir.tutorijalManikirAktivan)
            {
                if (kojiLak == 0)
                {
                    menuManikir.KliknuoNaLakTutorijal();
                    KliknutoNaLak(kojiLak);
                }
            }
            else
            {
                KliknutoNaLak(kojiLak); 
            }
        }
        else if (imeObjekta == "DugmeStrelicaLevo")
        {
            if (MainMenuManikir.tutorijalManikirAktivan)
                return;
            
            sounds.PustiZvuk(0);
            lakoviSlider.KlikNaLevo();
        }
        else if (imeObjekta == "DugmeStrelicaDesno")
        {
            if (MainMenuManikir.tutorijalManikirAktivan)
                return;
            
            sounds.PustiZvuk(0);
            lakoviSlider.KlikNaDesno();
        }
        else if (imeObjekta == "DugmeClose")
        {
            if (MainMenuManikir.tutorijalManikirAktivan)
                return;
            
            sounds.PustiZvuk(0);
            glavniMeni.SetActive(true);
            itemiMeni.SetActive(false);
        }
        else if (imeObjekta == "CoinsHolderDugme")
        {
            GameObject.Find("KontrolaFullScreenEkrana").GetComponent<KontrolaFullScreenEkrana>().UkljuciEkran(6);
        }
    }
    
    void KliknutoNaLak(int kojiLak)
    {
        // Owned polish: log the event, save it as the current selection and return to the main
        // menu.
        if (elementi[kojiLak].bought)
        {
            // Logovanje dogadjaja
            if (GameObject.Find("Komunikacija") != null)
                GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "nail_salon_OtvorenLak_" + kojiLak);
            
            sounds.PustiZvuk(4);
            Debug.Log("kliknutoNaLak" + kojiLak);
            Debug.Log("Ovde proveri da li je zakljucan, otkljucan ili kupljen... ");
            PlayerPrefs.SetString("TrenutnoSelektovanaBojaLaka", colorToHex(bojeLakova[kojiLak]));
            PlayerPrefs.SetInt("TrenutnoSelektovanIndexLaka", kojiLak);
            Debug.Log("selektovan lak je: " + kojiLak);
            Debug.Log("CuvaBoju: " + colorToHex(bojeLakova[kojiLak]));
            glavniMeni.SetActive(true);
            itemiMeni.SetActive(false);
        }
        else
        {
            // Buying lowers both the saved coin count and the static CoinsKontroler.brojKoina by
            // the price, e.g. a price of 50 takes 120 coins to 70.
            if(CoinsKontroler.brojKoina >= elementi[kojiLak].price)
            {
                // Logovanje dogadjaja
                if (GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "nail_salon_OtvorenLak_" + kojiLak);
                
                sounds.PustiZvuk(3);
                Debug.Log("kupuje lak " + kojiLak);
                
                int brojKoina = PlayerPrefs.GetInt("brojKoina");
                PlayerPrefs.SetInt("brojKoina", (brojKoina - elementi[kojiLak].price));
                CoinsKontroler.brojKoina -= elementi[kojiLak].price;

                elementi[kojiLak].bought = true;
                // The saved key lets LoadujKupljeno restore ownership on the next enable.
                PlayerPrefs.SetString("KupljenLak" + kojiLak.ToString(), "aaa");
                // Hides the price tag of the polish just bought.
                RefreshShop();
                
                PlayerPrefs.SetString("TrenutnoSelektovanaBojaLaka", colorToHex(bojeLakova[kojiLak]));
                PlayerPrefs.SetInt("TrenutnoSelektovanIndexLaka", kojiLak);
                glavniMeni.SetActive(true);
                itemiMeni.SetActive(false);
            }
            else
            {
                // Ovde pozovi fullscreen...
                sounds.PustiZvuk(5);
                // Too few coins: sound 5 plays and screen 6 of KontrolaFullScreenEkrana opens.
                Debug.Log("pali shop " + kojiLak);
                GameObject.Find("KontrolaFullScreenEkrana").GetComponent<KontrolaFullScreenEkrana>().UkljuciEkran(6);
            }
        }
    }

    void PodesiCene()
    {
        for (int i = 0; i < ceneLakova.Length; i++)
        {
            // Each price tag needs a second child that carries a TextMesh, or GetChild(1) fails.
            ceneLakova[i].transform.GetChild(1).GetComponent<TextMesh>().text = elementi[i].price.ToString(); 
        }
    }

    void RefreshShop()
    {
        for (int i = 0; i < ceneLakova.Length; i++)
        {
            if (elementi[i].bought)
            {
                ceneLakova[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Writes each Color32 byte as two uppercase hex digits in RGBA order, e.g. (255, 128, 0, 255)
    /// gives FF8000FF; a Color argument is converted to Color32 first.
    /// </summary>
    public static string colorToHex(Color32 color)
    {
        string hex = color.r.ToString("X2") + color.g.ToString("X2") + color.b.ToString("X2") + color.a.ToString("X2");
        return hex;
    }

    /// <summary>
    /// Inverse of colorToHex: it strips 0x and #, then reads four byte pairs, so the input needs at
    /// least eight hex digits or Substring throws.
    /// </summary>
    public static Color hexToColor(string hex)
    {
        hex = hex.Replace("0x", string.Empty);
        hex = hex.Replace("#", string.Empty);
        byte r = byte.Parse(hex.Substring(0, 2), NumberStyles.HexNumber);
        byte g = byte.Parse(hex.Substring(2, 2), NumberStyles.HexNumber);
        byte b = byte.Parse(hex.Substring(4, 2), NumberStyles.HexNumber);
        byte a = byte.Parse(hex.Substring(6, 2), NumberStyles.HexNumber);
        return new Color32(r, g, b, a);
    }

    //**POMOCNE FUNKCIJE
    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            // The pressed name is stored so the release call resets the same button, because the
            // release call does not use its own argument.
            pom = arg;
            if (GameObject.Find(pom) != null)
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
        }
        else if (on == 1)
        {
            if (GameObject.Find(pom) != null)
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
        }
    }

    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        // Hits farther than 30 units are ignored, and any hit is discarded while
        // Komunikacija.Chartboost is true.
        Ray ray = HudCamera.ScreenPointToRay(tach + (Vector3.forward * 4.71f));

        if (Physics.Raycast(ray, out hit, 30) && !Komunikacija.Chartboost)
            return hit.transform.name;

        return string.Empty;
    }

    string RaycastFunct3DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = MainCamera.ScreenPointToRay(tach + (Vector3.forward * 4.71f));

        if (Physics.Raycast(ray, out hit, 30) && !Komunikacija.Chartboost)
            return hit.transform.name;

        return string.Empty;
    }

    void PodesiBojeMaterijala()
    {
        // Accessing material gives each renderer its own material instance; bojeLakova must be at
        // least as long as bojeObjekti.
        for(int i = 0; i < bojeObjekti.Length; i++)
            bojeObjekti[i].GetComponent<Renderer>().material.color = bojeLakova[i];
    }
}
