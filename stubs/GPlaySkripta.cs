// Stand-in for the Google Play Games leaderboards bridge: records each published score and each
// leaderboard request, and logs them. Sits on the persistent "GooglePlay" object.
using System.Collections.Generic;
using UnityEngine;

public class GPlaySkripta : MonoBehaviour
{
	public static List<int[]> objavljeniSkorovi = new List<int[]>();
	public static List<int> prikazaneTabele = new List<int>();

	public void PublishScore(int tabla, int skor)
	{
		objavljeniSkorovi.Add(new int[] { tabla, skor });
		Debug.Log("GPlaySkripta PublishScore tabla " + tabla + " skor " + skor);
	}

	public void ShowLeaderBoard(int igra)
	{
		prikazaneTabele.Add(igra);
		Debug.Log("GPlaySkripta ShowLeaderBoard " + igra);
	}

	public static void Obrisi()
	{
		objavljeniSkorovi.Clear();
		prikazaneTabele.Clear();
	}
}
