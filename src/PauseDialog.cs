/*
 * Pause screen: while it is enabled, a gameplay dialog counts as active. It resumes on Escape and
 * handles taps on its buttons by object name. A press animates the pressed button and remembers
 * its name. The release un-presses that same object and triggers a click only if it hits an object
 * of the same name.
 */
using UnityEngine;
using System;

public class PauseDialog : MonoBehaviour
{
	
	public Camera HudCamera;
	string rez2dKamera = String.Empty;
	
	
	public SoundControlChicken soundCtrl;
	
	public MainController mainControll;
	string pom = string.Empty;
	
	public GameObject loaderZaGameplay;
	
	void OnEnable()
	{
		GameplayDialogsControl.dialogActive = true;
		
	}
	
	void OnDisable()
	{
		GameplayDialogsControl.dialogActive = false;
	}
	
	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			ResumeTheGame();
		}
		
		if (Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			
			ButtonAnim (rez2dKamera, 0);
		}
		else if (Input.GetMouseButtonUp(0))
		{
			string rez2 = RaycastFunct2DCamera(Input.mousePosition);
			
			if (rez2dKamera == rez2)
			{
				ClickOn(rez2);
			}
			
			ButtonAnim (rez2dKamera, 1);
		}
	}
	
	void ResumeTheGame()
	{
		mainControll.UnPauseTheGame();
	}
	
	void ClickOn(string boxName)
	{
		Debug.Log (boxName);
		
		// Only names containing Button get the click sound.
		if (boxName.Contains("Button"))
		{
			soundCtrl.PustiZvuk(0);
		}
		
		if (boxName == ("CloseButton"))
		{
			ResumeTheGame();
		}
		else if (boxName == ("RestartDugme"))
		{
			// Reloads the scene that is currently loaded.
			Application.LoadLevel(Application.loadedLevel);
		}
		else if (boxName == ("ResumeDugme1"))
		{
			ResumeTheGame();
		}
		else if (boxName == ("ExitDugme"))
		{
			Debug.Log("ucitajMainMenu");
			
			//Ovde se ide na MENU STUARI
			loaderZaGameplay.SetActive(true);

			
		}		
	}
	
	void ButtonAnim(string arg, int on)
	{
		
		if (on == 0)
		{
			pom = arg;
			
			// GameObject.Find only finds active objects, so an unknown name changes nothing.
			if (GameObject.Find (pom) != null){
				if (GameObject.Find (pom).GetComponent<Animator>() != null)
				{
					GameObject.Find (pom).GetComponent<Animator>().SetBool("dugmePritisnuto",  true);
				}
			}
			
		}else 
		{
			
			// Uses the name stored on press, so the button springs back even when the release
			// lands elsewhere.
			if (GameObject.Find (pom) != null){
				if (GameObject.Find (pom).GetComponent<Animator>() != null)
				{
					GameObject.Find (pom).GetComponent<Animator>().SetBool("dugmePritisnuto",  false);   //off
				}
			}
		}
		
	}
	
	
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + (Vector3.forward * 4.71f));
		if (Physics.Raycast(ray, out hit, 30.0f) && !Komunikacija.Chartboost)
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
}
