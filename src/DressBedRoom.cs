using UnityEngine;

/// <summary>
/// Bedroom decor.
/// </summary>
public class DressBedRoom : MonoBehaviour {

	public GameObject notifDecor;

	// No item data exists to count new items, so the badge is hidden.
	public void SetNewElementsBadgeMainInterface(){
		if(notifDecor != null){
			notifDecor.SetActive(false);
		}
	}
}
