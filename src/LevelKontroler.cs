using UnityEngine;

/// <summary>
/// Level, full-game flag and localized size/level labels. Sits on "LevelController".
/// </summary>
public class LevelKontroler : MonoBehaviour {

	public static bool fullGame;
	public static int level;
	public static string sizeBaby;
	public static string sizeKind;
	public static string sizeKid;
	public static string sizeTeen;
	public static string sizeStudent;
	public static string sizeAdult;
	public static string levelText;

	public GameObject specialOffer;

	public void UgasiSpecialOffer(){
		if(PlayerPrefs.HasKey("KupioIgru")){
			specialOffer.SetActive(false);
		}
	}
}
