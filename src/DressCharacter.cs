using UnityEngine;

/// <summary>
/// Dress-up items of the pet. Sits on "DressUpCharacter".
/// </summary>
public class DressCharacter : MonoBehaviour {

	public GameObject notifDresUp;

	// No item data exists to count new items, so the badge is hidden.
	public void SetNewElementsBadgeMainInterface(){
		if(notifDresUp != null){
			notifDresUp.SetActive(false);
		}
	}

	public void OpenItemUsingEgg(int kategorija, int item){
		PlayerPrefs.SetString("KupljenItem" + kategorija.ToString() + "_" + item.ToString(), "aaa");
	}
}
