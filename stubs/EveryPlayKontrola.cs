// Stand-in for the Everyplay gameplay recording wrapper: the record button toggles a recording
// flag and logs "start" or "stop".
using UnityEngine;

public class EveryPlayKontrola : MonoBehaviour
{
	public static bool snima = false;

	public void SnimanjeDugme()
	{
		snima = !snima;
		Debug.Log(snima ? "EveryPlayKontrola start" : "EveryPlayKontrola stop");
	}

	public static void Obrisi()
	{
		snima = false;
	}
}
