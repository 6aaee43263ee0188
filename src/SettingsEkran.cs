using UnityEngine;

/// <summary>
/// muzika: sound on, as PlayerPrefs "MuzikaOn" (1 on, 2 off, default 1) says until it is set.
/// </summary>
public class SettingsEkran {

	private static bool muzikaProcitana;
	private static bool muzikaUkljucena;

	public static bool muzika {
		get {
			if(!muzikaProcitana){
				muzikaUkljucena = PlayerPrefs.GetInt("MuzikaOn", 1) == 1;
				muzikaProcitana = true;
			}
			return muzikaUkljucena;
		}
		set {
			muzikaUkljucena = value;
			muzikaProcitana = true;
		}
	}
}
