/*
 * Revive prompt: while it is enabled, a gameplay dialog counts as active, and the player chooses
 * between reviving and ending the round. Declining, or pressing Escape while the Komunikacija flag
 * is clear, calls MainController.ShowGameOver and hides the dialog. Accepting asks the
 * Komunikacija object to play a video. VideoCompleted or SuccesfullyRevived then revives the game
 * through MainController and hides the dialog.
 */
using UnityEngine;
using System;

public class ReviveDialog : MonoBehaviour
{
	public Camera HudCamera;

	string rez2dKamera = String.Empty;
	public GameplayDialogsControl dialogCon;

	Komunikacija communication;

	public MainController mainControll;

	public SoundControlChicken soundCtrl;
	string pom = string.Empty;

	void OnEnable ()
	{
		GameplayDialogsControl.dialogActive = true;
		// The object is looked up on each enable; if none is active, the earlier reference is
		// kept, or the field stays null and accepting does nothing.
		if (GameObject.Find ("Komunikacija") != null) {
			communication = GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ();
		}
	}

	void ShowGameOverScreen ()
	{

		mainControll.ShowGameOver ();

		this.gameObject.SetActive (false);
	}

	void OnDisable ()
	{
		GameplayDialogsControl.dialogActive = false;
	}

	void Update ()
	{
		if (Input.GetKeyUp (KeyCode.Escape)) {
			// While the Komunikacija flag is set, Escape sends a message to that object instead of
			// ending the round.
			if (Komunikacija.Chartboost) {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			} else {
				ShowGameOverScreen ();
			}
		}
		
		if (Input.GetMouseButtonDown (0)) {
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			ButtonAnim (rez2dKamera, 0);
		} else if (Input.GetMouseButtonUp (0)) {
			string rez2 = RaycastFunct2DCamera (Input.mousePosition);
			
			if (rez2dKamera == rez2) {
				ClickOn (rez2);
			}
			
			ButtonAnim (rez2dKamera, 1);
		}
	}

	void ClickOn (string boxName)
	{
		Debug.Log (boxName);

		// Both choices contain Dugme, so each plays the click sound before acting.
		if (boxName.Contains ("Dugme")) {
			soundCtrl.PustiZvuk (0);
		}

		// Matching uses Contains, so any name holding NoDugme ends the round before YesDugme is
		// checked.
		if (boxName.Contains ("NoDugme")) {
			ShowGameOverScreen ();
		} else if (boxName.Contains ("YesDugme")) {
			ReviveButtonClicked ();
		}		
	}

	public void ReviveButtonClicked ()
	{
		if (communication != null) {
			communication.PustiVideoReklame ("minigames");
		}
	}

	public void VideoCompleted (string pom)
	{
		SuccesfullyRevived ("video");
	}

	public void SuccesfullyRevived (string arg)
	{
		mainControll.ReviveTheGame ();
		this.gameObject.SetActive (false);
	}

	/// <summary>
	/// The press stores the name; the release un-presses that stored object wherever the release
	/// lands.
	/// </summary>
	void ButtonAnim (string arg, int on)
	{
		
		if (on == 0) {
			pom = arg;

			if (GameObject.Find (pom) != null) {
				if (GameObject.Find (pom).GetComponent<Animator> () != null) {
					GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
				}
			}
			
		} else {
			
			if (GameObject.Find (pom) != null) {
				if (GameObject.Find (pom).GetComponent<Animator> () != null) {
					GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);   //off
				}
			}
		}
		
	}

	private string RaycastFunct2DCamera (Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay (tach + (Vector3.forward * 4.71f));
		if (Physics.Raycast (ray, out hit, 30.0f) && !Komunikacija.Chartboost) {
			return hit.transform.name;
		}
		return string.Empty;
	}
}
