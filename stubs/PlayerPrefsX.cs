// Stand-in for the outside PlayerPrefsX helper: int arrays kept in PlayerPrefs as one
// comma-separated string under the key.
using UnityEngine;

public static class PlayerPrefsX
{
	public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
	{
		string sacuvano = PlayerPrefs.GetString(key, "");
		string[] delovi = sacuvano == "" ? new string[0] : sacuvano.Split(',');
		int[] niz = new int[delovi.Length > defaultSize ? delovi.Length : defaultSize];
		for (int i = 0; i < niz.Length; i++)
		{
			niz[i] = i < delovi.Length ? int.Parse(delovi[i]) : defaultValue;
		}
		return niz;
	}

	public static bool SetIntArray(string key, int[] values)
	{
		PlayerPrefs.SetString(key, string.Join(",", values));
		return true;
	}
}
