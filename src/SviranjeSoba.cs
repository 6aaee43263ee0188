/*
 * Runs a touch-played instrument with a memory game. The component plays a random melody of
 * brojNota2 notes while input is blocked, then checks each touched note against that melody in
 * order. Finishing the melody makes it one note longer, sends DodajNovcice to the parent and plays
 * a new melody; a wrong note plays a fresh melody of the same length. Update raycasts each new or
 * moving touch from HudCamera, reads note numbers from object names, tracks which note each finger
 * holds, and raises or lowers a mixer volume while keys are held. A screenshot path saves a
 * numbered PNG, loads it back as a texture and switches to the share screen.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using System.IO;
using UnityEngine.Audio;

public class SviranjeSoba : MonoBehaviour {

    public static bool shopIzSobeSviranje = false;
    public Animator[] ziceAnimatori;
    public Gradient gradientPar;
    public ParticleSystem parLevo;
    public ParticleSystem parDesno;
    public Transform HolderPiano ;
    public TipSviranja tipSviranja;
    string rez;
    public Camera HudCamera;
    public Animator AvatarAnimMali;
    public Animator AvatarAnimVeliki;
    Animator AvatarAnim;
    public AudioSource[] Note;
    /// <summary>
    /// This holds the last note played by each fingerId (-1 for none), so a finger sliding within
    /// one key does not retrigger it.
    /// </summary>
    int[] pomNote;
    /// <summary>
    /// This holds the fingerId of each current touch by touch slot; slots past touchCount are set
    /// to -2.
    /// </summary>
    int[] pomTouches;
    float duzineNota = 0f;
    public AudioMixer mixer;
    /// <summary>
    /// Per-fingerId scratch values, rebuilt every frame: 11 marks a finger that is down, and -3
    /// marks one that lifted so its pomNote entry can be cleared.
    /// </summary>
    int[] pomZaPrepisivanje;
    public KontrolaZvuka kojiZvuk;
    public KontrolaProtokaKrozEkrane kontrolaProtokaKrozEkrane;
    List<int> listaIntova = new List<int>();
    /// <summary>
    /// The current melody length; it grows by one with each completed melody.
    /// </summary>
    int brojNota2 = 2;
    /// <summary>
    /// The mixer attenuation in dB, clamped to -30..0 every frame.
    /// </summary>
    float jacinaZvuka = -30;
    public ScreenShotKontroler slikaj;
    bool mozeSlika = true;
    string putanja = "";
    string pom = "";
    /// <summary>
    /// This is true while a melody is being shown: touches are ignored, and PustiNotu lights notes
    /// instead of scoring them.
    /// </summary>
    bool OnemoguciKlik = false;
    public GameObject[] efektiNote;
    public GameObject eggEkran;
    /// <summary>
    /// The position in listaIntova of the next note the player must hit.
    /// </summary>
    int trenutnaNota = 0;
    /// <summary>
    /// The Note index played most recently; FadeOut leaves this clip untouched.
    /// </summary>
    int pustenaNota = 0;
    public GameObject greskaGame;
    public GameObject pogodakGame;
    public GameObject slika;
    public Material SlikanaSlika1;
    public GameObject UgasiObjekat;
    public GameObject shareSlikeEkran;

    public void UpaliEggsCollectedEkran()
    {
        eggEkran.SetActive(true);
    }

    void OnEnable()
    {
        // A missing VelicinaPande counts as 6 here and selects the large avatar, while LoaderIzAge
        // counts it as 1.
        int velicinaPande = PlayerPrefs.GetInt("VelicinaPande", 6);
        if (velicinaPande < 4)
        {
            AvatarAnim = AvatarAnimMali;
            AvatarAnimMali.gameObject.SetActive(true);
        }
        else
        {
            AvatarAnim = AvatarAnimVeliki;
            AvatarAnimVeliki.gameObject.SetActive(true);
        }
        // Enabling immediately starts a new melody, which blocks input until listaIntova is
        // filled.
        StartCoroutine("UgasiAnimator");
        StartCoroutine("PokazivanjeStaDaSeSvira");

    }

    IEnumerator UgasiAnimator()
    {
        yield return new WaitForSeconds(0.3f);
        // After 0.3 s the avatar Animator is put into playback mode; CekajAnim takes it out of
        // that mode for 2.2 s around each note.
        AvatarAnim.StartPlayback();
    }

    void OnDisable()
    {
        StopCoroutine("UgasiAnimator");
        if (AvatarAnim != null)
        {
            AvatarAnim.StopPlayback();
        }
    }

	// Use this for initialization
	void Start () {
        PodesiScale();

        pomNote = new int[10];
        pomTouches = new int[10];
        // The three arrays use ten slots, matching the fingerId indexing in Update.
        pomZaPrepisivanje = new int[10];
        for (int i = 0; i < 10; i++)
        {
            pomNote[i] = -1;
            pomTouches[i] = -2;
            pomZaPrepisivanje[i] = -3;
        }      

	}

    IEnumerator PokazivanjeStaDaSeSvira()
    {
        OnemoguciKlik = true;
        yield return new WaitForSeconds(1.2f);
        // A new list each time means a retry after a miss hears a new melody, not the one that was
        // failed.
        listaIntova = new List<int>();
        for (int i = 0; i < brojNota2; i++)
        {
            // Range(1, 17) gives notes 1-16.
            int rand = UnityEngine.Random.Range(1, 17);
            listaIntova.Add(rand);
            PustiNotu(rand);
            yield return new WaitForSeconds(1.2f);
        }
        // Checking restarts from the first note once input is allowed again.
        trenutnaNota = 0;
        OnemoguciKlik = false;
    }

    IEnumerator PokazivanjeStaDaSeSviraPonovo()
    {
        OnemoguciKlik = true;
        // This replays the stored melody unchanged and needs listaIntova to hold at least
        // brojNota2 entries, which is true once PokazivanjeStaDaSeSvira has finished.
        for (int i = 0; i < brojNota2; i++)
        {
            PustiNotu(listaIntova[i]);
            yield return new WaitForSeconds(1.2f);
        }
        trenutnaNota = 0;
        OnemoguciKlik = false;
    }

    void PodesiScale()
    {
        float sirina = Screen.width;
        float visina = Screen.height;
        float originalOdnos = sirina / visina;
        float zeljeniOdnos = 9f / 16f;
        float odnos = originalOdnos / zeljeniOdnos;
    }

    IEnumerator FadeOut(int broj)
    {
        // From full volume, twenty steps of 0.05 every 0.04 s reach silence in 0.8 s; steps are
        // skipped while this clip is the latest one played, so replaying it pauses its fade.
        for (int i = 0; i < 20; i++)
        {
            if (broj != pustenaNota)
            {
                Note[broj].volume -= 0.05f;
            }
            yield return new WaitForSeconds(0.04f);
        }
    }

    public void PustiNotu(int nota)
    {
        Debug.Log("Nota je: " + nota);
        // Notes 1..16 map to Note indices with columns reversed: note 6 gives red 1, kolona 1, poz
        // 1*4+2 = 6; note 1 gives poz 3; note 16 gives poz 12.
        int red = (nota - 1) % 4;
        int kolona = (nota - 1) / 4;
        int poz = red * 4 + (3 - kolona);
        // Stopping first makes the clip restart from the beginning at full volume even if it was
        // fading.
        Note[poz].Stop();
        Note[poz].volume = 1f;
        Note[poz].Play();
        pustenaNota = poz;
        // Every other clip that is still sounding starts fading, so only the new note keeps full
        // volume.
        for (int i = 0; i < Note.Length; i++)
        {
            if (Note[i].isPlaying && poz != i)
            {
                StartCoroutine("FadeOut", i);
            }
        }
        
        Debug.Log("PustaNotu: " + poz);
        //Animacija zica
        
        ziceAnimatori[red].SetTrigger("OkiniZicu");
        StopCoroutine("CekajAnim");
        // Restarting CekajAnim makes the 2.2 s window count from the latest note.
        StartCoroutine("CekajAnim");
        // Each side's particle gets a random color from the gradient.
        parLevo.startColor = gradientPar.Evaluate(UnityEngine.Random.Range(0f,1f));
        parDesno.startColor = gradientPar.Evaluate(UnityEngine.Random.Range(0f, 1f));
        parLevo.Emit(1);
        parDesno.Emit(1);


        // Only in slobodanTip mode: during a demo the note's effect lights up, and otherwise the
        // note is scored.
        if (tipSviranja == TipSviranja.slobodanTip)
        {
            if (OnemoguciKlik)
            {
                ZasvetliNotu(nota);
            }
            else
            {
                ProveriTrenutnuNotu(nota);
            }
        }
    }

    void ZasvetliNotu(int nota)
    {
        // efektiNote is indexed by note number minus one, so it needs 16 entries; objects are only
        // activated here.
        efektiNote[nota-1].SetActive(true);
    }

    void ProveriTrenutnuNotu(int nota)
    {
        // Needs listaIntova to be filled; OnEnable starts the first melody, which blocks input
        // until it is filled.
        if (nota == listaIntova[trenutnaNota])
        {
            Debug.Log("SveJeOk: " + trenutnaNota);
            // For example, with brojNota2 = 2 a correct hit at trenutnaNota 1 completes the
            // melody.
            if (trenutnaNota == (brojNota2 - 1))
            {
                Debug.Log("Gotova cela sekvenca");
                brojNota2++;
                transform.parent.SendMessage("DodajNovcice");
                pogodakGame.SetActive(true);
                // The new demo sets OnemoguciKlik at once and later resets trenutnaNota to 0, so
                // the increment below does not carry over.
                StartCoroutine("PokazivanjeStaDaSeSvira");
            }
            trenutnaNota++;
        }
        else
        {
            Debug.Log("GreskaPriSviranju: " + trenutnaNota);
            greskaGame.SetActive(true);
            // After a miss the length stays the same and a new random melody is played.
            StartCoroutine("PokazivanjeStaDaSeSvira");
        }
    }

    IEnumerator CekajAnim()
    {
        AvatarAnim.StopPlayback();
        yield return new WaitForSeconds(2.2f);
        AvatarAnim.StartPlayback();
    }

	// Update is called once per frame
	void Update () {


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
              // Outside a Chartboost overlay, Escape leaves this room through
              // kontrolaProtokaKrozEkrane.
              kontrolaProtokaKrozEkrane.UpaliSobuDnevnu();
            }
        }


        if (Input.GetMouseButtonUp(0))
        {
            // Mouse clicks are only raycast and logged; play happens through touches.
            string pogodjeno = RaycastFunct(Input.mousePosition);
            Debug.Log(pogodjeno);
        }
        if (Input.GetKeyUp(KeyCode.C))
        {
            kojiZvuk.PustiZvuk(2);
            Slikaj();
        }

        for (int i = 0; i < Input.touchCount; i++)
		{
			Touch t = Input.GetTouch(i);
			
			int index = t.fingerId;
			
			// Slot i records this touch's fingerId for the lifted-finger cleanup after the loop.
			pomTouches[i] = index;
            
            if (Input.GetTouch(i).phase == TouchPhase.Began && !OnemoguciKlik)
            {
				rez = RaycastFunct(Input.GetTouch(i).position);
				// Key objects are named "Nota" plus a number, so Substring(4) leaves the number,
				// e.g. "Nota7" gives 7.
				if(rez.Contains("Nota"))
				{
                    // Each touch on a key raises the volume by 2 dB per frame.
                    jacinaZvuka += 2f;
                    int nota = int.Parse(rez.Substring(4));
					pomNote[index]=nota;
					PustiNotu(nota);	
				}
                else
                    if (rez == "CloseSviranjeDuggme")
                    {
                        // The pressed look is released in the Moved branch, which uses the name
                        // stored in pom.
                        AnimacijaDugmeta(rez, 0);
                        kojiZvuk.PustiZvuk(0);
                        Debug.Log("klik na close");
                        kontrolaProtokaKrozEkrane.UpaliSobuDnevnu();
                    }else
                        if (rez == "ScreenshotDugme")
                        {
                            AnimacijaDugmeta(rez, 0);
                            kojiZvuk.PustiZvuk(2);
                            Slikaj();
                        }
                        else
                            if (rez == "CoinsHolderDugme")
                            {
                                AnimacijaDugmeta(rez, 0);
                                kojiZvuk.PustiZvuk(0);
                                shopIzSobeSviranje = true;
                            }
                            else
                                if (rez == "PonoviDugme")
                                {
                                    StopCoroutine("PokazivanjeStaDaSeSvira");
                                    StopCoroutine("PokazivanjeStaDaSeSviraPonovo");
                                    StartCoroutine("PokazivanjeStaDaSeSviraPonovo");
                                }
                                else if (rez.Contains("EasterEggDugme"))
                                {
                                    // "EasterEggDugme" is 14 characters long, so Substring(14) is
                                    // the trailing number, e.g. "EasterEggDugme3" gives 3.
                                    int broj = int.Parse(rez.Substring(14));
                                    if (GameObject.Find("EasterKontrola") != null)
                                    {
                                        GameObject.Find("EasterKontrola").GetComponent<EasterKontrola>().OtvoriJaje(broj);
                                    }
                                }

            }
            else if (Input.GetTouch(i).phase == TouchPhase.Moved && !OnemoguciKlik)
            {

                rez = RaycastFunct(Input.GetTouch(i).position);
                if (rez.Contains("Nota"))
                {
                    jacinaZvuka += 2f;
                    int nota = int.Parse(rez.Substring(4));
                    // A finger sliding onto a different key plays that key; staying on the same
                    // key does nothing.
                    if (pomNote[index] != nota)
                    {
                        pomNote[index] = nota;
                        PustiNotu(nota);
                    }
                }
                // Any finger movement releases the pressed animation of the button stored in pom.
                AnimacijaDugmeta(rez, 1);
            }
            else if (Input.GetTouch(i).phase == TouchPhase.Stationary && !OnemoguciKlik)
            {
                rez = RaycastFunct(Input.GetTouch(i).position);
                if (rez.Contains("Nota"))
                {
                    jacinaZvuka += 2f;
                }
            }
        }

        // With no touches the volume drops 1 dB per frame and every per-finger slot is reset.
        if (Input.touchCount == 0)
        {
            jacinaZvuka--;
            for (int i = 0; i < 10; i++)
            {
                pomNote[i] = -1;
                pomTouches[i] = -2;
                pomZaPrepisivanje[i] = -3;
            }
        }

        // Holding one key from -30 reaches 0 in 15 frames; after release it falls back to -30 in
        // 30 frames.
        jacinaZvuka = Mathf.Clamp(jacinaZvuka, -30f, 0f);
        mixer.SetFloat("ViolinaVolume", jacinaZvuka);


        for (int i = Input.touchCount; i < 10; i++)
        {
            pomTouches[i] = -2;
        }

        for (int i = 0; i < 10; i++)
        {
            pomZaPrepisivanje[i] = -3;
        }

        // pomTouches values are used as indices here, so each fingerId must be below 10.
        for (int i = 0;i < Input.touchCount; i++)
        {
            pomZaPrepisivanje[pomTouches[i]] = 11;
        }

        // Any finger not marked as down loses its note, so touching the same key again plays it
        // again.
        for (int i = 0; i < 10; i++)
        {
            if (pomZaPrepisivanje[i] < 0)
            {
                pomNote[i] = -1;

            }
        }


        // The A and S keys trigger a new melody and a replay of the current one.
        if (Input.GetKeyUp(KeyCode.A))
        {
            StopCoroutine("PokazivanjeStaDaSeSvira");
            StartCoroutine("PokazivanjeStaDaSeSvira");
        }

        if (Input.GetKeyUp(KeyCode.S))
        {
            StopCoroutine("PokazivanjeStaDaSeSvira");
            StopCoroutine("PokazivanjeStaDaSeSviraPonovo");
            StartCoroutine("PokazivanjeStaDaSeSviraPonovo");
        }


	}

    public void Slikaj()
    {
        // The flag blocks overlapping captures until the coroutine has finished.
        if (mozeSlika)
        {
            mozeSlika = false;
            StartCoroutine("ScreenShot");
        }
    }

    IEnumerator ScreenShot()
    {
        // Capturing waits for the end of the frame so the rendered frame is complete.
        yield return new WaitForEndOfFrame();
        int brojka;
        // brojka continues from the last saved number and starts at 1 on the first run.
        if (PlayerPrefs.HasKey("brojka"))
        {
            brojka = PlayerPrefs.GetInt("brojka");
        }
        else
        {
            brojka = 0;
        }
        brojka++;
        UgasiObjekat.SetActive(false);

        // Existing files are skipped; e.g. with Photo01 and Photo02 on disk and brojka 1, the loop
        // settles on 3.
        while (File.Exists(Application.persistentDataPath + "/EmmaTheCat/Photo0" + brojka.ToString() + ".png"))
        {
            brojka++;
        }
        PlayerPrefs.SetInt("brojka", brojka);
        putanja = Application.persistentDataPath + "/EmmaTheCat/Photo0" + brojka.ToString() + ".png";
        Debug.Log(putanja);
        yield return new WaitForFixedUpdate();
        Resources.UnloadUnusedAssets();
        if (Screen.width < 800)
        {
            Application.CaptureScreenshot("/EmmaTheCat/Photo0" + brojka.ToString() + ".png", 1);
        }else
        Application.CaptureScreenshot("/EmmaTheCat/Photo0" + brojka.ToString() + ".png", 1);

        // The file is polled every second frame with no timeout, because the capture is written
        // after this call returns.
        while (!File.Exists(putanja))
        {
            yield return null;
            yield return null;
        }
        yield return new WaitForSeconds(0.3f);

        string put = "";
        put = Application.persistentDataPath + "/EmmaTheCat/Photo0" + brojka.ToString() + ".png";

        if (GameObject.Find("Komunikacija") != null)
        {
            // Komunikacija receives the full path of the new photo.
            GameObject.Find("Komunikacija").SendMessage("OsveziGaleriju",put );
        }
        
        UgasiObjekat.SetActive(true);
        Texture2D tex = null;
        if (File.Exists(put))
        {
            byte[] fileData = File.ReadAllBytes(put);
             tex = new Texture2D(2, 2, TextureFormat.ARGB32, false);
            // The 2x2 size is a placeholder; LoadImage replaces it with the image's real size.
            tex.LoadImage(fileData); //..this will auto-resize the texture dimensions.
            int sirina = tex.width;
            int visina = tex.height;
            // For example, a 1080x1920 shot gives 0.5625, so the preview scale becomes 3.375 by 6.
            float odnos = (float)sirina / visina;
            ScreenShotKontroler.odnosShareSlika = odnos;
            Debug.Log("odnos : " + odnos);
            slika.transform.localScale = new Vector3(6f * odnos, 6f, 0.1f);
            SlikanaSlika1.mainTexture = tex;
        }

        mozeSlika = true;
        shareSlikeEkran.SetActive(true);
        // Disabling the parent also disables this object, which runs OnDisable, so the share
        // screen takes over.
        transform.parent.gameObject.SetActive(false);
    }

    string RaycastFunct(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + new Vector3(0f, 0f, 4.71f));
        if (Physics.Raycast(ray, out hit, 30))
        {
            // While the Chartboost flag is set, or when nothing is hit within 30 units, the result
            // is empty and no key or button reacts.
            if (!Komunikacija.Chartboost)
            {
                return (hit.transform.name);
            }
        }
        return string.Empty;
    }

    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            // The press stores the name; the release uses the stored pom rather than arg, so the
            // button that was pressed is the one released.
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
}
