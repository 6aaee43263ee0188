/*
 * Shows a nail salon dialog and closes it on Escape or on a tap on its xDugme or OKDugme button.
 * Start uses a PlayerPrefs key so that, unless isDialog2 is set, the dialog hides itself after its
 * first showing. Update turns mouse presses into clicks by raycasting through HudCamera on press
 * and on release, and acts only when both hit the same object. AnimacijaDugmeta shows the pressed
 * look on the button meanwhile. Closing also activates ekran2 when isDialog2 is false.
 */
using UnityEngine;

public class NailSaloonDialog1 : MonoBehaviour
{
    public Camera HudCamera;
    string rez2dKamera;
    public KontrolaZvuka kojiZvuk;
    public GameObject ekran2;
    /// <summary>
    /// When true, the first-run check is skipped and closing leaves ekran2 alone.
    /// </summary>
    public bool isDialog2;
    string pom = string.Empty;
    
    void Awake()
    {
    }

    void Start()
    {
        // ovde prikazi dialog ako se prvi put igram igricu...
        if(!isDialog2)
        {
            // The key exists only after an earlier showing, so later runs hide the dialog at once.
            if(PlayerPrefs.HasKey("PrikazanDialogNails"))
            {
                PlayerPrefs.SetString("PrikazanDialogNails", "aaaa");
                gameObject.SetActive(false);
            }
        
            PlayerPrefs.SetString("PrikazanDialogNails", "aaaa");
        }
    }
    
    void Update()
    {
        if (Input.GetKeyUp (KeyCode.Escape))
        {
            if(!isDialog2)
                ekran2.SetActive(true);
            
            gameObject.SetActive(false);
        }
        
        if (Input.GetMouseButtonDown(0))
        {
            // Kept until release, so a press on one button and a release on another does nothing.
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string rez2dKamera2 = RaycastFunct2DCamera(Input.mousePosition);
            
            if (rez2dKamera == rez2dKamera2)
                KlikNa2DObjekat(rez2dKamera2);

            // Release always clears the pressed look, whether or not the click counted.
            AnimacijaDugmeta(rez2dKamera, 1);
        }
	}
    
    //**KLIKOVI
    void KlikNa2DObjekat(string imeObjekta)
    {
        kojiZvuk.PustiZvuk(0);
        
        if(imeObjekta == "xDugme")
        {
            if(!isDialog2)
                ekran2.SetActive(true);
            
            gameObject.SetActive(false);
        }
        else if(imeObjekta == "OKDugme")
        {
            if(!isDialog2)
                ekran2.SetActive(true);
                
            gameObject.SetActive(false);
        }
    }

    //**POMOCNE FUNKCIJE
    void AnimacijaDugmeta(string arg, int on)
    {
        if(on == 0)
        {
            pom = arg;
            if(GameObject.Find(pom) != null)
                if(GameObject.Find(pom).GetComponent<Animator>() != null)
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
        }
        else if(on == 1)
        {
            if(GameObject.Find(pom) != null)
                if(GameObject.Find(pom).GetComponent<Animator>() != null)
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
        }
    }
    
    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + (Vector3.forward * 4.71f));
        
        if(Physics.Raycast(ray, out hit, 30) && !Komunikacija.Chartboost)
            return hit.transform.name;
        
        
        return string.Empty;
    }
}
