/*
 * Lets the player type a character name on the touch keyboard, save it to PlayerPrefs and leave
 * the screen. On enable it loads the saved name, shows it and opens the keyboard; Update copies
 * the keyboard text into the TextMesh and PlayerPrefs each frame. Escape, xDugme and OkDugme share
 * one exit rule. The first exit stores the PrikazaoReward key and swaps this screen for the reward
 * dialog; later exits pick a scene from the stored VelicinaPande value and activate the loader.
 * Taps are resolved by a ray from the HUD camera.
 */
using UnityEngine;
using System.Collections;
using ArabicSupport;

public class NameYourPat : MonoBehaviour
{
	public Camera HudCamera;
	
	string rez2dKamera;
	
	public GameObject kontrolaAnimacije;
	TouchScreenKeyboard keyboard;
	public TextMesh imeSlonaTXT;
	
	string	imeSlona = "Emma";
	
	public KontrolaZvuka zvuk;
	
	Komunikacija kom;
	
	public GameObject loader;
	
	public GameObject RewardDijalog;
	
	
	// Use this for initialization
	void OnEnable ()
	{
		// In test mode the key is removed, so the reward dialog shows again on the next exit.
		if (Komunikacija.test)										//ako je test, resetuj reward
		PlayerPrefs.DeleteKey("PrikazaoReward");
		
		kontrolaAnimacije.SetActive(false);

		 UpaliTastaturu();
	}

	
	void UpaliTastaturu()
	{
		imeSlona = PlayerPrefs.GetString("ImeKaraktera", "Emma");
		
		imeSlonaTXT.text = imeSlona.ToString();
	

		
		TouchScreenKeyboard.hideInput = true;
		// The saved name seeds the keyboard text, and the keyboard's input field is hidden.
		keyboard = TouchScreenKeyboard.Open(imeSlona, TouchScreenKeyboardType.Default, false, false, false, true);
		if (!keyboard.active)
		{
			Debug.Log("aktivira keyboardddddddddddd");
			keyboard.active = true;
		}

	}
	
	public void UgasiTastaturu()
	{
		// Needs UpaliTastaturu to have run first, since keyboard is only assigned there.
		keyboard.active = false;
	}
	
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if (keyboard != null && keyboard.active)
			{
				UgasiTastaturu();
			}
			if (!PlayerPrefs.HasKey("PrikazaoReward"))
			{
				//sacuvaj da je ovde
				PlayerPrefs.SetString("PrikazaoReward", "sadsa");
				
				//pa disable-uj ekran za ime
				if(RewardDijalog != null)
				RewardDijalog.SetActive(true);
				
				this.gameObject.SetActive(false);
				
				
			}else
			{
				// A value below 4 picks scene 24 and anything else picks scene 2; with no stored
				// value the default 6 gives scene 2.
				int kidsAge = PlayerPrefs.GetInt("VelicinaPande", 6);
				if (kidsAge < 4)
				{
					BeetweenScenesManager.sceneToLoad = 24;
				}
				else
				{
					BeetweenScenesManager.sceneToLoad = 2;
				}
				
				loader.SetActive(true);
			}
		}
		
		if (Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
		}
		else if (Input.GetMouseButtonUp(0))
		{
			string rez2 = RaycastFunct2DCamera(Input.mousePosition);
			
			// A tap counts only when press and release hit objects of the same name.
			if (rez2dKamera == rez2)
			{
				KlikNa2DObjekat(rez2);
			}
		}
		
		
		if (TouchScreenKeyboard.isSupported && keyboard != null)
		{
			// Text of one to 13 characters is shown and saved.
			if (keyboard.text.Length < 14 && keyboard.text.Length > 0)
			{
				// Arabic names go through ArabicFixer before they reach the TextMesh; the typed
				// form is what gets saved, since it seeds the keyboard again.
				if (PlayerPrefs.GetString("language") == "Arapski")
				{
					imeSlonaTXT.text = ArabicSupport.ArabicFixer.Fix(keyboard.text);
					imeSlona = keyboard.text.ToString();
				} 
				else
				{
					imeSlonaTXT.text = keyboard.text;
					imeSlona  = keyboard.text.ToString();
				}
				
				PlayerPrefs.SetString ("ImeKaraktera", imeSlona);
				
			}else if(keyboard.text.Length > 0)   //Ograniciti maksimalan broj slova na 13
			{
				// Longer text is cut to 13 characters before saving; typing 15 letters stores the
				// first 13.
				imeSlona = keyboard.text.ToString().Substring(0, 13);
				
				PlayerPrefs.SetString ("ImeKaraktera", imeSlona);
			}
			else if (keyboard.text.Length <= 0)  //Prazan string
			{
				// Empty text shows and saves the default name.
				imeSlonaTXT.text = "Emma";
				PlayerPrefs.SetString ("ImeKaraktera", "Emma");
			}
		}

	}
	

	
	void KlikNa2DObjekat(string imeObjekta)
	{
		zvuk.PustiZvuk(0);
		// The action runs 0.1 s after the button sound starts.
		StartCoroutine("SacekajZbogZvukaDugmeta", imeObjekta);
	}
	
	IEnumerator SacekajZbogZvukaDugmeta (string imeObjekta)
	{
		yield return new WaitForSeconds(0.1f);
		
		if (imeObjekta == "xDugme")
		{
			UgasiTastaturu();
			if (!PlayerPrefs.HasKey("PrikazaoReward"))
			{
				PlayerPrefs.SetString("PrikazaoReward", "sadsa");
				
				//Pa disabl-uj ekran za ime
				this.gameObject.SetActive(false);
				
				//i aktiviraj panel za reward
				if(RewardDijalog != null)
				RewardDijalog.SetActive(true);
				
				
			}else
			{
				int kidsAge = PlayerPrefs.GetInt("VelicinaPande", 6);
				if (kidsAge < 4)
				{
					BeetweenScenesManager.sceneToLoad = 24;
				}
				else
				{
					BeetweenScenesManager.sceneToLoad = 2;
				}
				
				loader.SetActive(true);
				
			}
			
			
		}
		else if (imeObjekta == "OkDugme")
		{
			
			UgasiTastaturu();  //da se ugasi keyboard pre prelaska na drugi ekran
			
			if (!PlayerPrefs.HasKey("PrikazaoReward"))
			{
				PlayerPrefs.SetString("PrikazaoReward", "sadsa");
				
				//Pa disabl-uj ekran za ime
				this.gameObject.SetActive(false);
				
				//i aktiviraj panel za reward
				if(RewardDijalog != null)
				RewardDijalog.SetActive(true);
				
				
			}else
			{
				int kidsAge = PlayerPrefs.GetInt("VelicinaPande", 6);
				if (kidsAge < 4)
				{
					BeetweenScenesManager.sceneToLoad = 24;
				}
				else
				{
					BeetweenScenesManager.sceneToLoad = 2;
				}
				
				loader.SetActive(true);
				
				
			}
			
			
			
			
		}else if (imeObjekta == "EditDugme")
		{
			if (TouchScreenKeyboard.isSupported)
			{
				UpaliTastaturu();
			}
		}

	}
		
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + (Vector3.forward * 4.71f));
		// Returns the name of the object hit within 30 units, or an empty string when nothing is
		// hit or the Komunikacija flag is set.
		if (Physics.Raycast(ray, out hit, 30.0f) && !Komunikacija.Chartboost)
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
}
