/*
 * Hides every dialog and then shows one by index, or hides them all; every slot must hold a
 * dialog.
 */
using UnityEngine;

public class DialogsControlChcicken : MonoBehaviour
{
	
	public GameObject[] dialogs;
	
	public static bool dialogActive = false;

	public void EnableDialog(int arg)
	{
		for (int q = 0; q < dialogs.Length; q++) {
						dialogs[q].SetActive(false);
				}
		dialogs[arg].SetActive(true);
	}
	
	public void TurnOffAllDialogs()
	{
		for (int q = 0; q < dialogs.Length; q++) {
						dialogs[q].SetActive(false);
				}
	}
	
}
