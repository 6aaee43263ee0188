/*
 * Toggles sound from a tap on the object named SoundOnOffDugme. Each toggle flips the MuzikaOn
 * pref between 1 and 2, AudioListener.volume between 1 and 0, and SettingsEkran.muzika to match,
 * and SoundOFFLabel is shown while sound is off.
 */
using UnityEngine;

public class MiniGamesSoundButton : MonoBehaviour {

	public GameObject SoundOFFLabel; 
	private string rez2dKamera;

	public static GameObject soundButtonInstance = null;

	void Start () {
		soundButtonInstance = this.gameObject;
	}

	void OnEnable()
	{
		SetUpButtonLook ();
	}

	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)) {
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
		}else if(Input.GetMouseButtonUp(0)) {
			string rez2 = RaycastFunct2DCamera(Input.mousePosition);
			// A tap counts only when press and release hit the same object name, and only that
			// name is acted on.
			if(rez2dKamera == rez2) {
				KlikNa2DObjekat(rez2);
			}
		}
	}
	
	private void KlikNa2DObjekat(string imeObjekta) {
		if (imeObjekta == "SoundOnOffDugme") {
			SoundButtonClicked ();
		}
	}

	private void SetUpButtonLook (){
		if(PlayerPrefs.GetInt("MuzikaOn",1)==1){
			SoundOFFLabel.SetActive(false);
		} else {
			SoundOFFLabel.SetActive(true);
		}
	}

	public void SoundButtonClicked() {
		Debug.Log ("SoundButtonClicked");
		// Default 1 treats a missing MuzikaOn as on; any stored value other than 1 counts as off.
		if(PlayerPrefs.GetInt("MuzikaOn",1) == 1) {
			//menjam u off
			PlayerPrefs.SetInt("MuzikaOn",2);
			AudioListener.volume = 0;
			SettingsEkran.muzika = false;
		} else {
			//menjam u on
			PlayerPrefs.SetInt("MuzikaOn",1);
			AudioListener.volume = 1;
			SettingsEkran.muzika = true;
		}


		SetUpButtonLook ();
	}

	private string RaycastFunct2DCamera(Vector3 tach) {
		RaycastHit hit;
		Vector3 tacka = tach + Vector3.forward * 4.71f;
		Ray ray = Camera.main.ScreenPointToRay(tacka);
		if(Physics.Raycast(ray, out hit, 30f)) {
			// While Komunikacija.Chartboost is true every hit reads as empty, so taps never reach
			// the button.
			if(!Komunikacija.Chartboost)
				return hit.transform.name;
			else return string.Empty;
		} else {
			return string.Empty;
		}
	}

}
