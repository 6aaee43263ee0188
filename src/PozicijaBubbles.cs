/*
 * Handles taps on the bubble icons and buttons seen through the HUD camera. On enable, the object
 * snaps back to its default position and starts a looping sound after a short delay; disabling it
 * stops that delay coroutine. Update remembers which object was under the pointer on press and
 * only acts on release over that same object. The click handler then matches the object's name to
 * room navigation, store links or native ad actions.
 */
using UnityEngine;
using System.Collections;

public class PozicijaBubbles : MonoBehaviour {
    public Transform pozicijaDefault;
    public Camera HudCamera;
    public KontrolaZvuka kojiZvuk;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    private string rez2dKamera = string.Empty;

    void OnDisable() {
        // Stopping by name only works because the coroutine was also started by its string name.
        StopCoroutine("UpaliZvukBuube");
    }

    void OnEnable() {
        transform.position = pozicijaDefault.position;
        StartCoroutine("UpaliZvukBuube");
    }

    IEnumerator UpaliZvukBuube() {
        yield return new WaitForSeconds(0.30f);
        // Checked again after the delay so the loop starts only while the object is still active.
        if (gameObject.activeInHierarchy) {
            kojiZvuk.PustiLoop(37);
        }
    }
	
	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButtonDown(0)) {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
        }
        else if (Input.GetMouseButtonUp(0)) {
            string rez = RaycastFunct2DCamera(Input.mousePosition);
            // If both press and release hit nothing, both names are empty and equal; the empty
            // name matches no branch and is only logged.
            if (rez2dKamera == rez) {
                KlikNa2DObjekat(rez);
            }
        }
	
	}

    void KlikNa2DObjekat(string imeObjekta) {
        Debug.Log("Bubble klik " + imeObjekta);
        // The branches match exact scene object names, so renaming an object in the scene silently
        // breaks its click.
        if(imeObjekta == "IcoKuhinjaBubble"){
            kontrolaProtoka.UpaliSobuKuhinju();
        }else if(imeObjekta == "IcoKupatiloBubble"){
            kontrolaProtoka.UpaliSobuKupatilo();
        }else if(imeObjekta == "IcoBolestanBuuble"){
            kontrolaProtoka.UpaliFrizider();
        }else if(imeObjekta == "IcoSmorenBubble"){
            kontrolaProtoka.UpaliMiniGames();
        }else if(imeObjekta == "IcoZubiBubble"){
            kontrolaProtoka.PranjeZubaSoba();
        }else if (imeObjekta == "MashaDugme") {
            OtvoriMashu();
        }else if (imeObjekta == "Dog2Dugme") {
            OtvoriDog2();
        }else if (imeObjekta == "LadyDogDugme") {
            OtvoriLadyDog();
        }else if (imeObjekta == "EmmaBlastDugme") {
            OtvoriEmmaBlast();
        }else if (imeObjekta == "OscarDugme") {
            OtvoriOskara();
        }else if(imeObjekta == "CloseNativeXDugme") {
            ZatvoriNativeIZakazi();
        }else if(imeObjekta == "nativeAdDugme"){
            Debug.Log("nativeAdDugme");
           // If no Komunikacija object exists, nothing opens and the bubbles stay visible.
           if(GameObject.Find("Komunikacija") != null){
                   GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OtvoriNativeAd();
                   kontrolaProtoka.UgasiSveBubblove();
            }
        }else if(imeObjekta == "adchoiceDugme"){
            Debug.Log("adchoiceDugme");
            Application.OpenURL(Komunikacija.adAdChoiceUrl);
        }
    }

    void ZatvoriNativeIZakazi() {
        if(GameObject.Find("Komunikacija") != null){
            // Asks for a new native ad before scheduling the retry and hiding all bubbles.
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().UcitajNoviNativeAd();
        }
        kontrolaProtoka.ProbajNativePonovo();
        kontrolaProtoka.UgasiSveBubblove();
    }

  
    void OtvoriMashu() {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.appone");
    }

    void OtvoriDog2() {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.apptwo");
    }

    void OtvoriLadyDog() {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.appthree");
    }

    void OtvoriEmmaBlast() {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.appfour");
    }

    void OtvoriOskara() {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.appfive");
    }

    string RaycastFunct2DCamera(Vector3 tach) {
        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        // Hits are limited to 30 units, and while the static flag on Komunikacija is set, every
        // tap returns an empty name and is ignored.
        if (Physics.Raycast(ray, out hit, 30.0f) && !Komunikacija.Chartboost) {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
