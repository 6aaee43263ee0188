/*
 * On each enable, sets the TextMesh to ArabicFixer-processed text when jezik is "Arapski",
 * otherwise to "OK".
 */
using UnityEngine;

public class OkDugmeText : MonoBehaviour {

	void OnEnable () {

		string setLanguage = PlayerPrefs.GetString("jezik","Engleski");

		if (setLanguage == "Arapski") {
			GetComponent<TextMesh> ().text = ArabicSupport.ArabicFixer.Fix ("حسنا");

		} else {
			
			GetComponent<TextMesh> ().text = "OK";
		}
	}

}
