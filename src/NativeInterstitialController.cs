/*
 * Shows a native ad dialog each time the object is enabled. It picks one of three layouts, fills
 * its text and images from Komunikacija static fields, and shows close buttons after a delay. Taps
 * are found by raycasting from HudCamera. Komunikacija.Chartboost is held true while the dialog is
 * up. On disable everything is hidden again, and a new ad is requested unless this one was opened.
 */
using UnityEngine;
using UnityEngine.UI;

public class NativeInterstitialController : MonoBehaviour {

	public Camera HudCamera;
	private string rez2dKamera;

	//NativeObjectsDijalog1
	[Header("NativeObjectsDijalog1")]
	public Image slikaNative;
	public Text callToActionTXT;
	public Text titleTXT;
	public Text descriptionTXT;
	public GameObject closeDugme;


	//NativeObjectsDijalog2
	[Header("NativeObjectsDijalog2")]
	public Image slikaNatived2;
	public Image slikaBigNatived2;
	public Text callToActionTXTd2;
	public Text titleTXTd2;
	public Text descriptionTXTd2;
	public GameObject closeDugmed2;

	//NativeObjectsDijalog3
	[Header("NativeObjectsDijalog3")]
	public Image slikaNatived3;
	public Image slikaBigNatived3;
	public Text callToActionTXTd3;
	public Text titleTXTd3;
	public Text descriptionTXTd3;
	public GameObject closeDugmed3;


	/// <summary>
	/// Three dialog roots indexed 0 to 2, matching PodesiDijalog1 to 3; OnDisable hides all three.
	/// </summary>
	public GameObject[] dijalozi;//0,1,2
	/// <summary>
	/// Holds 1, 2 or 3 for the layout on screen; OtvoriNativeAd appends it to the opened-ad event
	/// name.
	/// </summary>
	private int prikazanDijalog;
	/// <summary>
	/// Stays true unless the ad was opened during this showing; OnDisable requests a new ad only
	/// while it holds.
	/// </summary>
	private bool ponovi = true;
	private string
		pom = string.Empty;

	void OnEnable()
	{
		// Reset on every showing, because OtvoriNativeAd clears it just before deactivating.
		ponovi = true;
		if (GameObject.Find ("Komunikacija") != null)
			GameObject.Find("Komunikacija").SendMessage ("LogujFlurryDogadjaj", "prikazao_native_interstitial");

		if (GameObject.Find ("Komunikacija") != null)
			GameObject.Find ("Komunikacija").GetComponent<Komunikacija>().RazneFunkcije("TurnOffBanner");

		if (Komunikacija.imaVelikuSlikuNativeIntersititial) {
			Debug.Log ("nativeInterstitial ima i veliku sliku");
			// Range(0, 100) yields 0 to 99. Values 0–32 pick layout 1, 33–65 pick layout 2 and
			// 66–99 pick layout 3, so each gets about a third.
			int rnd = Random.Range (0, 100);
			if (rnd < 33)
				PodesiDijalog1 ();
			else if (rnd < 66)
				PodesiDijalog2 ();
			else
				PodesiDijalog3 ();
			
		} else {
			// Without a big image only layout 1 is used, as it has no big-image slot.
			PodesiDijalog1 ();
		} 
	}
		
	void PodesiDijalog1()
	{
		prikazanDijalog = 1;

		if (GameObject.Find ("Komunikacija") != null)
			GameObject.Find("Komunikacija").SendMessage ("LogujFlurryDogadjaj", "prikazao_native_interstitial_v1");

		// Close buttons appear only 2.5 seconds after the layout is shown.
		Invoke ("UkljuciX", 2.5f);
		// Stays true until OnDisable, and MiniGamesSoundButton's raycast returns empty while it is
		// set.
		Komunikacija.Chartboost = true;
		titleTXT.text = Komunikacija.adtitleFaceInterstitial;
		callToActionTXT.text = Komunikacija.adCalltoActionFaceInterstitial;
		descriptionTXT.text = Komunikacija.adDescriptionInterstitial;
		byte[] dataLidl;
		string putanjaLidl = Komunikacija.putanjaDoLogoaInterstitial;
		if (System.IO.File.Exists (putanjaLidl)) {
			dataLidl = System.IO.File.ReadAllBytes (putanjaLidl);
			// LoadImage replaces the 2x2 size with the loaded image's size, so the rect built from
			// width and height covers the whole picture with a centred pivot.
			Texture2D texLidl = new Texture2D (2, 2, TextureFormat.RGB24, false);
			texLidl.LoadImage (dataLidl);
			slikaNative.sprite = Sprite.Create (texLidl, new Rect (0, 0, texLidl.width, texLidl.height) , new Vector2 (0.5f, 0.5f));
		}

		dijalozi [0].SetActive (true);
	}

	void PodesiDijalog2()
	{
		prikazanDijalog = 2;

		if (GameObject.Find ("Komunikacija") != null)
			GameObject.Find("Komunikacija").SendMessage ("LogujFlurryDogadjaj", "prikazao_native_interstitial_v2");
		
		Invoke ("UkljuciX", 2.5f);
		Komunikacija.Chartboost = true;
		titleTXTd2.text = Komunikacija.adtitleFaceInterstitial;
		callToActionTXTd2.text = Komunikacija.adCalltoActionFaceInterstitial;
		descriptionTXTd2.text = Komunikacija.adDescriptionInterstitial;
		byte[] dataLidl;
		string putanjaLidl = Komunikacija.putanjaDoLogoaInterstitial;
		if (System.IO.File.Exists (putanjaLidl)) {
			dataLidl = System.IO.File.ReadAllBytes (putanjaLidl);
			Texture2D texLidl = new Texture2D (2, 2, TextureFormat.RGB24, false);
			texLidl.LoadImage (dataLidl);
			slikaNatived2.sprite = Sprite.Create (texLidl, new Rect (0, 0, texLidl.width, texLidl.height) , new Vector2 (0.5f, 0.5f));
		}


		// The big image loads the same way; a missing file leaves the slot's previous sprite in
		// place.
		putanjaLidl = Komunikacija.putanjaDoBigImageInterstitial;
		if (System.IO.File.Exists (putanjaLidl)) {
			dataLidl = System.IO.File.ReadAllBytes (putanjaLidl);
			Texture2D texLidl = new Texture2D (2, 2, TextureFormat.RGB24, false);
			texLidl.LoadImage (dataLidl);
			slikaBigNatived2.sprite = Sprite.Create (texLidl, new Rect (0, 0, texLidl.width, texLidl.height) , new Vector2 (0.5f, 0.5f));
		}

		dijalozi [1].SetActive (true);
	}

	void PodesiDijalog3()
	{
		prikazanDijalog = 3;

		if (GameObject.Find ("Komunikacija") != null)
			GameObject.Find("Komunikacija").SendMessage ("LogujFlurryDogadjaj", "prikazao_native_interstitial_v3");
		
		Invoke ("UkljuciX", 2.5f);
		Komunikacija.Chartboost = true;
		titleTXTd3.text = Komunikacija.adtitleFaceInterstitial;
		callToActionTXTd3.text = Komunikacija.adCalltoActionFaceInterstitial;
		descriptionTXTd3.text = Komunikacija.adDescriptionInterstitial;
		byte[] dataLidl;
		string putanjaLidl = Komunikacija.putanjaDoLogoaInterstitial;
		if (System.IO.File.Exists (putanjaLidl)) {
			dataLidl = System.IO.File.ReadAllBytes (putanjaLidl);
			Texture2D texLidl = new Texture2D (2, 2, TextureFormat.RGB24, false);
			texLidl.LoadImage (dataLidl);
			slikaNatived3.sprite = Sprite.Create (texLidl, new Rect (0, 0, texLidl.width, texLidl.height) , new Vector2 (0.5f, 0.5f));
		}


		putanjaLidl = Komunikacija.putanjaDoBigImageInterstitial;
		if (System.IO.File.Exists (putanjaLidl)) {
			dataLidl = System.IO.File.ReadAllBytes (putanjaLidl);
			Texture2D texLidl = new Texture2D (2, 2, TextureFormat.RGB24, false);
			texLidl.LoadImage (dataLidl);
			slikaBigNatived3.sprite = Sprite.Create (texLidl, new Rect (0, 0, texLidl.width, texLidl.height) , new Vector2 (0.5f, 0.5f));
		}

		dijalozi [2].SetActive (true);
	}

	#region DugmeClose
	/// <summary>
	/// Turns on the close buttons of all three layouts, the shown one and the hidden ones alike.
	/// </summary>
	void UkljuciX()
	{
		closeDugme.SetActive (true);
		closeDugmed2.SetActive (true);
		closeDugmed3.SetActive (true);
	}
	#endregion

	void OnDisable()
	{
		// No new ad is requested when the object named Komunikacija cannot be found.
		if (ponovi && (GameObject.Find ("Komunikacija") != null)) {
			GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().UcitajNoviNativeInterstitialAd ();
		}
		// The big-image flag is cleared, so the next showing uses layout 1 unless the flag is set
		// again first.
		Komunikacija.imaVelikuSlikuNativeIntersititial = false;
		dijalozi [0].SetActive (false);
		dijalozi [1].SetActive (false);
		dijalozi [2].SetActive (false);
		// Dropping a pending UkljuciX keeps the close buttons hidden until the next showing's own
		// 2.5 second delay runs out.
		CancelInvoke ("UkljuciX");
		closeDugme.SetActive (false);
		closeDugmed2.SetActive (false);
		closeDugmed3.SetActive (false);
		Komunikacija.Chartboost = false;
	}

	void Update () {
		if(Input.GetMouseButtonDown(0)) {
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta (rez2dKamera, 0);
		} else if(Input.GetMouseButtonUp(0)) {
			string rez2 = RaycastFunct2DCamera(Input.mousePosition);
			// A tap fires only when press and release hit the same named object; the pressed
			// animation is released on every release whatever was hit.
			if(rez2dKamera == rez2) {
				KlikNa2DObjekat(rez2);
			} 
			AnimacijaDugmeta (rez2dKamera, 1);
		}
	}
	
	private void KlikNa2DObjekat(string imeObjekta) {
		if(imeObjekta == "xDugmeNativeInterstitial") {
			//closeDugme interstitial
			Debug.Log ("zatvara native ad");
			// Deactivating runs OnDisable with ponovi still true, so closing the dialog requests a
			// new ad.
			this.gameObject.SetActive (false);
		} else if(imeObjekta == "NativeInterstitialDugme") {
			OtvoriNativeAd ();
		} else if(imeObjekta == "adchoicesDugme") {
			Application.OpenURL (Komunikacija.adAdChoiceUrlInterstitial);
		} 
	}

	public void OtvoriNativeAd()
	{
		// Cleared first so that OnDisable, run by the SetActive(false) below, skips loading a new
		// ad.
		ponovi = false;
		if (GameObject.Find ("Komunikacija") != null)
			GameObject.Find("Komunikacija").SendMessage ("LogujFlurryDogadjaj", "otvorio_native_interstitial");

		if (GameObject.Find ("Komunikacija") != null)
			GameObject.Find("Komunikacija").SendMessage ("LogujFlurryDogadjaj", "otvorio_native_interstitial_"+prikazanDijalog.ToString());

		if (GameObject.Find ("Komunikacija") != null)
			GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().OtvoriNativeInterstitialAd ();
		Debug.Log ("klik na native ad");
		this.gameObject.SetActive (false);
	}

	private void AnimacijaDugmeta(string arg, int on)
	{
		if (on == 0) {
			// The pressed name is kept in pom, so the release resets the same object even when the
			// pointer has moved elsewhere.
			pom = arg;
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null)
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
		} else {
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null)
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
		}
	}
	
	private string RaycastFunct2DCamera(Vector3 tach) {
		RaycastHit hit;
		Vector3 tacka = tach + Vector3.forward * 4.71f;
		Ray ray = HudCamera.ScreenPointToRay(tacka);
		if(Physics.Raycast(ray, out hit, 30f)) {
			return hit.transform.name;
		} else {
			return string.Empty;
		}
	}

}
