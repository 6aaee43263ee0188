/*
 * Runs a webcam photo screen. On enable it picks a camera, shows the tutorial on the first visit
 * and starts the StartCamera coroutine. StartCamera streams the camera into the Slika material,
 * then rotates, sizes and mirrors SlikaPrava to fit the stream's orientation and the screen's
 * aspect. Update turns taps into HUD raycasts, counting a press only when press and release hit
 * the same object, and dispatches to camera switching, pause, reset, help, back and the capture
 * path in ZavshiSlikanje. TeksturaKamera and red_brojKamere are shared by these paths, so the
 * stream is stopped before each restart and on disable.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class SlikanjeSaKameru : MonoBehaviour {
	
	public GameObject Tutorijal;
	public GameObject TutorijalDeo1;
	public GameObject switchCameraDugme;
	public GameObject PauseDugme;
	public GameObject UnpauseDugme;
	public Material Slika;
	public Camera HudCamera;
	/// <summary>
	/// Set once a stream is created and playing; a tutorial tap starts the camera only while this
	/// is still false.
	/// </summary>
	bool KameraAktivna = false;// da l je kamera aktivna
	WebCamTexture TeksturaKamera;//tekstura za stream
	
	/// <summary>
	/// Index into WebCamTexture.devices of the camera in use; only 0 and 1 are ever stored.
	/// </summary>
	private int red_brojKamere;
	
	public string deviceName;

	public GameObject SlikaPrava;

	public GameObject stroka;

	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka; 
	public KontrolaModelaSlikanje kontrolaModela;
	public ScreenShotKontroler slikajSkripta;

	string rez = string.Empty;
	string putanja = string.Empty;
	/// <summary>
	/// Static, so other scripts can tell that a press began on a button; it is set on a press that
	/// hits something and cleared on every release.
	/// </summary>
	public static bool klinkuoNaDugme = false;
	/// <summary>
	/// Name stored by AnimacijaDugmeta at press, so the release un-presses that same object.
	/// </summary>
	string pom = string.Empty;
	Komunikacija kom;

	// Use this for initialization
	void OnEnable () {
		// Komunikacija is optional; without it kom stays null and the analytics call in
		// ZavshiSlikanje is skipped.
		if(GameObject.Find("Komunikacija")!=null){
		kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		}
		if(stroka!=null){
			stroka.SetActive(false);
		}

		// Each enable starts unpaused, with the pause button showing.
		PauseDugme.SetActive(true);
		UnpauseDugme.SetActive(false);
		WebCamDevice[] devices = WebCamTexture.devices;

        // With two or more devices the second one is used first; with one or none it is index 0,
        // and StartCamera handles the none case.
        if (devices.Length < 2)
        {
            red_brojKamere = 0;
        }
        else
        {
            red_brojKamere = 1;
        }

        // The tutorial opens by itself only on the first visit; only the key's presence is
        // checked, never its value.
        if (!PlayerPrefs.HasKey("TutSlikanjeKamerom"))
        {
            PlayerPrefs.SetString("TutSlikanjeKamerom", "sss");
            Tutorijal.SetActive(true);
			TutorijalDeo1.SetActive(true);
        }
        else {
            Tutorijal.SetActive(false);
			TutorijalDeo1.SetActive(false);
        }
		
		StartCoroutine(StartCamera());
	}
	
	void OnDisable(){
		if(stroka!=null){
			stroka.SetActive(true);
		}
        KameraAktivna = false;
		// StartCamera may not have created the texture yet.
		if(TeksturaKamera!=null)
		TeksturaKamera.Stop();
	}
	
	IEnumerator StartCamera() {
		// Frees unused assets before a new texture is allocated, and the short wait gives a
		// just-stopped stream time to release the device.
		Resources.UnloadUnusedAssets();
		yield return new WaitForSeconds (0.2f);
		// Hidden until it is sized, so a stretched first frame is not shown.
		SlikaPrava.SetActive(false);

		 
		WebCamDevice[] devices = WebCamTexture.devices;

		try{ 
			// An empty device list makes the indexing below throw; the catch logs it and ends the
			// coroutine with KameraAktivna still false.
			if (WebCamTexture.devices != null) {
				deviceName = devices[red_brojKamere].name;
			}

			// With one camera there is nothing to switch to.
			if(devices.Length<2){
				switchCameraDugme.SetActive(false);
			}
			TeksturaKamera = new WebCamTexture (devices[red_brojKamere].name, Screen.width, Screen.height);//stavlja se u tekstura referencu streama koji daje kamera sa prosledjenim parametrima
		    TeksturaKamera.Play();//kreni sa ucitavanjem sadrzaja za teksturu
		    KameraAktivna = true;// oznaci da je prostor za prikaz sa strane kamere aktiviran
			Slika.mainTexture = TeksturaKamera;
		}catch(System.Exception e){
			Debug.Log(e.ToString());
			// No camera: there is no texture to wait for.
			yield break;
		}
        
        // Before the first frames arrive the texture reports a tiny placeholder size, so the
        // aspect maths waits for a height of at least 50 pixels.
        while (TeksturaKamera.height < 50) {
            yield return null;
            yield return null;
        }

		bool rotiranaSlika = false;
		float odnosKamere;

		// At 90 or 270 degrees the stream is sideways, so width and height swap roles and
		// odnosKamere is displayed height over displayed width: 1280x720 at 90 gives 1.78, at 0
		// gives 0.5625.
		if(TeksturaKamera.videoRotationAngle ==90 || TeksturaKamera.videoRotationAngle ==270){
			rotiranaSlika = true;
			odnosKamere = (float)TeksturaKamera.width/(float)TeksturaKamera.height;
		}else{
			rotiranaSlika = false;
			odnosKamere = (float)TeksturaKamera.height/(float)TeksturaKamera.width;
		}
		  

        float odnosEkrana = (float)Screen.height / (float)Screen.width;

        Debug.Log(" odnosEkrana " + odnosEkrana);
        Debug.Log(" odnosKamere " + odnosKamere);
      
        
        float pomY;
        float pomX;
        // A relatively taller screen fixes the height at 6.7 units and derives the width: a
        // 1080x1920 screen (1.78) with an unrotated 1280x720 stream (0.5625) gives pomX =
        // 6.7*720/1280 = 3.77.
        if (odnosEkrana > odnosKamere)
        {
            Debug.Log(" odnosEkrana>odnosKamere YFIX");

			pomY = 6.7f; //ovo je da bi se opet dobila slika u punom formatu 16:9
			if(rotiranaSlika){
				pomX = pomY*TeksturaKamera.width/TeksturaKamera.height;
				Debug.Log("Rotirana slika " + pomX);
			}else{
				pomX = pomY*TeksturaKamera.height/TeksturaKamera.width;
				Debug.Log("Nije Rotirana slika " + pomX);
			} 

        }
        else
        {
            Debug.Log(" odnosEkrana<odnosKamere XFIX");
			// Otherwise the width follows the screen ratio and the height is derived: 1080x1920
			// with 1280x720 at 90 degrees (equal ratios land here) gives pomX = 11.91 and pomY =
			// 11.91*720/1280 = 6.7.
			pomX = 6.7f * Screen.height/Screen.width; //ovo je da bi se opet dobila slika u punom formatu 4:3
			if(rotiranaSlika){
				pomY = pomX*TeksturaKamera.height/TeksturaKamera.width;
				Debug.Log("Rotirana slika " + pomY);
			}else{
				pomY = pomX*TeksturaKamera.width/TeksturaKamera.height;
				Debug.Log("NIJE Rotirana slika " + pomY);
			}
        }
        SlikaPrava.SetActive(true);
      
		Debug.Log(TeksturaKamera.videoRotationAngle);
			 
		// The quad is counter-rotated by the stream's angle, and the X and Y scale signs mirror or
		// flip the picture; front and rear cameras, rotated or not, each use their own sign pair.
		if (devices [red_brojKamere].isFrontFacing == false) {
			SlikaPrava.transform.localRotation = Quaternion.Euler (SlikaPrava.transform.localRotation.x, SlikaPrava.transform.localRotation.y, -TeksturaKamera.videoRotationAngle);
			
			if (rotiranaSlika) {
				SlikaPrava.transform.localScale = new Vector3(pomX,pomY, 1);
			} else {
				SlikaPrava.transform.localScale = new Vector3 (-pomX, -pomY, 1);
			}
			Debug.Log ("Zadnja Kamera " + pomX + " " + -pomY);
			Debug.Log ("SlikaPrava " + SlikaPrava.transform.localScale);
		} 
		else {
			Debug.Log("Prednja Kamera");
			SlikaPrava.transform.localRotation = Quaternion.Euler (SlikaPrava.transform.localRotation.x, SlikaPrava.transform.localRotation.y, -TeksturaKamera.videoRotationAngle);
			
			if(rotiranaSlika){
				SlikaPrava.transform.localScale = new Vector3(pomX,-pomY, 1);
			}else{
				SlikaPrava.transform.localScale = new Vector3(-pomX, pomY, 1);
			}
			Debug.Log ("Prednja Kamera " + pomX + " " + pomY);
			Debug.Log ("SlikaPrava " + SlikaPrava.transform.localScale);
		}
	}

	/// <summary>
	/// Credits an achievement only with network and an existing counter object, logs the event when
	/// kom exists, then hands the shot itself to slikajSkripta.
	/// </summary>
	void ZavshiSlikanje(){
        if (Komunikacija.ImaNet)
        {
            if (GameObject.Find("brojacAchivement") != null)
            {
                GameObject.Find("brojacAchivement").SendMessage("SlikaoSeSaPandom");
            }
        }
		
		if(kom!=null){
		kom.LogujFlurryDogadjaj("slikanje_sa_kamerom");
		}
    slikajSkripta.Slikaj();
		
		
	}

	void Start ()  {
		// Makes sure the folder under persistentDataPath exists before shots are saved there.
		if (!Directory.Exists (Application.persistentDataPath +"/EmmaTheCat")) {
			Directory.CreateDirectory (Application.persistentDataPath +"/EmmaTheCat");
		}
	}
	
	void Update () {
        // Back key is ignored while Komunikacija.Chartboost is set; otherwise it closes an open
        // tutorial first, and only with none open leaves the screen like BackDugme.
        if (Input.GetKeyUp(KeyCode.Escape)) {
            if (Komunikacija.Chartboost) {
                //do nothing
            } else
            if (Tutorijal.activeInHierarchy == true)
            {
                Tutorijal.SetActive(false);
                TutorijalDeo1.SetActive(false);
            }
            else
            {
                TeksturaKamera.Stop();
                // The model is reached by hierarchy position (first child's second child), so
                // reordering those children breaks this call.
                gameObject.transform.GetChild(0).GetChild(1).SendMessage("ResetujModel");
                kontrolaProtoka.UpaliPrethodnuSobu();
            }
        }

            // Touch began
        if (Input.GetMouseButtonDown(0)) {
            rez = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez, 0);
            if (rez != string.Empty)
            {
                klinkuoNaDugme = true;
            }
			
		}
			// Touch ended
        else if (Input.GetMouseButtonUp(0)) {
            klinkuoNaDugme = false;
            string rez2 = RaycastFunct2DCamera(Input.mousePosition);
            // A tap counts only when press and release hit the same object, so dragging off a
            // button cancels it; when both miss, both strings are empty and no branch matches.
            if (rez == rez2)
            {
                if (rez2 == "SwitchCameraDugme")
                {
                    kojiZvuk.PustiZvuk(0);
                    // The old stream stops before the index toggles between 0 and 1 and
                    // StartCamera builds a texture for the other device.
                    TeksturaKamera.Stop();
                    if (red_brojKamere == 0)
                    {
                        red_brojKamere = 1;
                    }
                    else
                    {
                        red_brojKamere = 0;
                    }


                    StartCoroutine(StartCamera());

                }
                else if (rez2 == "DonePhotoDugme")
                {
                    kojiZvuk.PustiZvuk(29);
                    ZavshiSlikanje();
                }
                else if (rez2 == "BackDugme")
                {
                    kojiZvuk.PustiZvuk(0);
                    TeksturaKamera.Stop();
                    gameObject.transform.GetChild(0).GetChild(1).SendMessage("ResetujModel");
                    kontrolaProtoka.UpaliPrethodnuSobu();
                }
                else if (rez2 == "HelpDugme")
                {
                    kojiZvuk.PustiZvuk(0);
                    Tutorijal.SetActive(true);
					TutorijalDeo1.SetActive(true);
                }
				else if (rez2.Equals("Tutorijal")){
                    kojiZvuk.PustiZvuk(0);
                    Tutorijal.SetActive(false);
					TutorijalDeo1.SetActive(false);
                    // Closing the tutorial also starts the camera if it never started or failed.
                    if (!KameraAktivna)
                    {
						StartCoroutine(StartCamera());
                    }
                }
                else if (rez2 == "PauseDugme") {
                    kojiZvuk.PustiZvuk(0);
                    PauseDugme.SetActive(false);
                    UnpauseDugme.SetActive(true);
                    // Pause and unpause swap which button is visible, so only the valid action can
                    // be tapped.
                    kontrolaModela.ZakociModel();
                }
                else if (rez2 == "UnpauseDugme")
                {
                    kojiZvuk.PustiZvuk(0);
                    PauseDugme.SetActive(true);
                    UnpauseDugme.SetActive(false);
                    kontrolaModela.OtkociModel();
                }
                else if (rez2 == "ResetDugme") {
                    kojiZvuk.PustiZvuk(0);
                    kontrolaModela.ResetujModel();
                }
                
            }
            // Releases the button animated at press, even when the click was cancelled.
            AnimacijaDugmeta(rez, 1);
        }
	}

    /// <summary>
    /// With on 0 it stores arg and sets the Animator's dugmePritisnuto flag; any other value clears
    /// the flag on the stored name, not on arg. Objects without an Animator are skipped.
    /// </summary>
    void AnimacijaDugmeta(string arg,int on) {
        if (on == 0)
        {
            pom = arg;
            if ((GameObject.Find(pom) != null) && (GameObject.Find(pom).GetComponent<Animator>() != null) )
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        else {
                if ((GameObject.Find(pom) != null) && (GameObject.Find(pom).GetComponent<Animator>() != null))
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
                }
           
        }
    }

    /// <summary>
    /// Casts from the HUD camera up to 30 units and returns the hit object's name, or an empty
    /// string on a miss or while Komunikacija.Chartboost is set, which blocks every button.
    /// </summary>
    private string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray raycast = HudCamera.ScreenPointToRay(tach + (Vector3.forward * 4.71f));
        if (Physics.Raycast(raycast, out hit, 30) && Komunikacija.Chartboost ==false)
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
