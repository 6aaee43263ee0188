/*
 * Runs the ring shop in the same way as the polish shop: owned rings are picked and the rest are
 * bought with coins. Start runs once: it spawns a ring prefab under every holder and tints it,
 * then merges owned flags from PlayerPrefs, hides the price tags of owned rings and writes the
 * prices. Update turns taps into clicks, preferring HudCamera hits over MainCamera hits, and
 * KlikNa3DObjekat sends ring taps to KliknutoNaStiker. A chosen ring is saved in PlayerPrefs as an
 * RGBA hex colour and an index, and then the view returns to glavniMeni.
 */
using UnityEngine;
using System;


public class PodesiPrstenje : MonoBehaviour
{
    public KontrolaZvuka sounds;
    
    [Serializable]
    public class ElementPrsten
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
    /// One spawned ring per holder; bojePrstenja needs an entry for each holder.
    /// </summary>
    public Transform[] drzaciPrstenja;
    public Color[] bojePrstenja;
    /// <summary>
    /// Price tags, one per ring; their count bounds every shop loop, so elementi must be at least
    /// as long.
    /// </summary>
    public GameObject[] ceneLakova;
    public ElementPrsten[] elementi;

    string rez2dKamera;
    string rez3dKamera;

    public Camera HudCamera;
    public Camera MainCamera;
    private float vremeKlika;
    public SliderLakovi prstenjeSlider;

    public GameObject glavniMeni;
    public GameObject itemiMeni;

    public MainMenuManikir menuManikir;
    
    void Start()
    {
        SrediPrstenje();
        LoadujKupljeno();
        RefreshShop();
        PodesiCene();
    }

    void LoadujKupljeno()
    {
        // Until the first ring's key exists, the rings marked bought in the inspector are written
        // to PlayerPrefs.
        if (!PlayerPrefs.HasKey("KupljenPrsten0"))
        {
            for (int i = 0; i < ceneLakova.Length; i++)
                if (elementi[i].bought)
                    PlayerPrefs.SetString("KupljenPrsten" + i.ToString(), "aaa");
        }

        // A saved key marks the ring bought; nothing here sets bought back to false.
        for (int i = 0; i < ceneLakova.Length; i++)
            if (PlayerPrefs.HasKey("KupljenPrsten" + i.ToString()))
                elementi[i].bought = true;
    }

    void PodesiCene()
    {
        for (int i = 0; i < ceneLakova.Length; i++)
            ceneLakova[i].transform.GetChild(1).GetComponent<TextMesh>().text = elementi[i].price.ToString(); 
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
    
    void SrediPrstenje()
    {
        for (int i = 0; i < drzaciPrstenja.Length; i++)
        {
            // Resources.Load returns null when the prefab path is missing, and Instantiate then
            // fails.
            GameObject prstenje = (GameObject)Instantiate(Resources.Load("ResourcesManikir/Rings/HolderPrstenjePrefab"));
            // Setting parent keeps the world pose, so the local scale and position are set
            // afterwards to seat the ring on its holder.
            prstenje.transform.parent = drzaciPrstenja[i];
            prstenje.transform.localScale = new Vector3(0.02925348f, 0.02925348f, 0.02925348f);
            prstenje.transform.localPosition = new Vector3(0, 0.000765f, 0);    
 
            // Variants cycle through the first three: holder 4 gets variant 4 % 3 = 1, coloured
            // with bojePrstenja[4].
            prstenje.GetComponent<PodesiPrstenPojedinacan>().PodesiPrsten(i % 3, bojePrstenja[i]);
        }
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
            // Real time keeps the 0.15 s tap window independent of Time.timeScale.
            vremeKlika = Time.realtimeSinceStartup;
            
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
            
            // A HUD hit takes priority; otherwise the object hit through MainCamera is used.
            if (rez2dKamera == string.Empty)
            {
                // Only a press and a release on the same object within 0.15 s count as a click.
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

    void KliknutoNaStiker(int kojiStiker)
    {
        // Owned ring: save it as the current selection and return to the main menu.
        if (elementi[kojiStiker].bought)
        {
            sounds.PustiZvuk(4);
            PlayerPrefs.SetString("TrenutnoSelektovanaBojaPrstena", colorToHex(bojePrstenja[kojiStiker]));
            PlayerPrefs.SetInt("TrenutnoSelektovanIndexPrstena", kojiStiker);
            glavniMeni.SetActive(true);
            itemiMeni.SetActive(false);
        }
        else
        {
            // Buying lowers both the saved coin count and CoinsKontroler.brojKoina by the price,
            // e.g. a price of 30 takes 100 coins to 70.
            if(CoinsKontroler.brojKoina >= elementi[kojiStiker].price)
            {
                sounds.PustiZvuk(3);
                Debug.Log("kupuje lak " + kojiStiker);
                
                int brojKoina = PlayerPrefs.GetInt("brojKoina");
                PlayerPrefs.SetInt("brojKoina", (brojKoina - elementi[kojiStiker].price));
                CoinsKontroler.brojKoina -= elementi[kojiStiker].price;

                elementi[kojiStiker].bought = true;
                // Saved so that LoadujKupljeno marks the ring bought on the next start.
                PlayerPrefs.SetString("KupljenPrsten" + kojiStiker.ToString(), "aaa");
                RefreshShop();
                
                // Selektuj ga
                PlayerPrefs.SetString("TrenutnoSelektovanaBojaPrstena", colorToHex(bojePrstenja[kojiStiker]));
                PlayerPrefs.SetInt("TrenutnoSelektovanIndexPrstena", kojiStiker);
                glavniMeni.SetActive(true);
                itemiMeni.SetActive(false);
            }
            else
            {
                // Ovde pozovi fullscreen...
                sounds.PustiZvuk(5);
                // Not enough coins: sound 5 plays and screen 6 of KontrolaFullScreenEkrana opens.
                Debug.Log("pali shop " + kojiStiker);
                GameObject.Find("KontrolaFullScreenEkrana").GetComponent<KontrolaFullScreenEkrana>().UkljuciEkran(6);
            }
        }
    }
    
    void KlikNa3DObjekat(string imeObjekta)
    {
        if (imeObjekta.Contains("LakDugme"))
        {
            // Ring buttons are also named LakDugme plus a 1-based number; LakDugme1 gives index 0,
            // and a non-numeric suffix makes int.Parse throw.
            int kojiLak = int.Parse(imeObjekta.Substring(8)) - 1;
            Debug.Log("kliknutoNaLak" + kojiLak);
            
            // During the tutorial only the first ring responds, and it also notifies menuManikir
            // before the ring is selected.
            if (MainMenuManikir.tutorijalManikirAktivan)
            {
                if (kojiLak == 0)
                {
                    menuManikir.KliknuoNaPrviPrstenTutorijal();
                    KliknutoNaStiker(kojiLak);
                }
            }
            else
            {
                KliknutoNaStiker(kojiLak); 
            }
        }
        else if (imeObjekta == "DugmeStrelicaLevo")
        {
            // The arrows and the close button are blocked while the tutorial runs.
            if (MainMenuManikir.tutorijalManikirAktivan)
                return;
            
            sounds.PustiZvuk(0);
            // pomeri slider za prstenje
            prstenjeSlider.KlikNaLevo();
        }
        else if (imeObjekta == "DugmeStrelicaDesno")
        {
            if (MainMenuManikir.tutorijalManikirAktivan)
                return;
            
            sounds.PustiZvuk(0);
            // pomeri slider za prstenje
            prstenjeSlider.KlikNaDesno();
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

    //**POMOCNE FUNKCIJE
    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            // The pressed name is kept so the release call resets the same button's animation.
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
        Ray ray = HudCamera.ScreenPointToRay(tach + (Vector3.forward * 4.71f));

        // Hits past 30 units are ignored, and every hit is discarded while Komunikacija.Chartboost
        // is true.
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

    /// <summary>
    /// Formats the colour as RGBA with two uppercase hex digits per byte, e.g. (0, 255, 16, 255)
    /// becomes 00FF10FF.
    /// </summary>
    public static string colorToHex(Color32 color)
    {
        string hex = color.r.ToString("X2") + color.g.ToString("X2") + color.b.ToString("X2") + color.a.ToString("X2");
        return hex;
    }
}
