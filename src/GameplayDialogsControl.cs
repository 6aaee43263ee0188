/*
 * Hides the gameplay dialogs and then shows one by index, or hides them all. Null slots are
 * skipped when hiding, but the chosen index must hold a dialog.
 */
using UnityEngine;

public class GameplayDialogsControl : MonoBehaviour
{
		
		public GameObject[] dialogs;
		
		public static bool dialogActive = false;

		public void EnableDialog (int arg)
		{
				for (int q = 0; q < dialogs.Length; q++) {
						if (dialogs [q] != null) {
								dialogs [q].SetActive (false);
						}
				}
				dialogs [arg].SetActive (true);
		}
		
		public void TurnOffAllDialogs ()
		{
				for (int q = 0; q < dialogs.Length; q++) {
						if (dialogs [q] != null) {
								dialogs [q].SetActive (false);
						}
				}
		}
	
}
