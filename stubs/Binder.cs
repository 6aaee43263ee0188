// Stand-in for the cloud-save plugin bridge: records each requested path and logs it. There is no
// cloud, so nothing is restored.
using System.Collections.Generic;
using UnityEngine;

public static class Binder
{
	public static List<string> putanje = new List<string>();

	public static void SnimiFajloveSaClauda(string putanja)
	{
		putanje.Add(putanja);
		Debug.Log("Binder SnimiFajloveSaClauda " + putanja);
	}

	public static void Obrisi()
	{
		putanje.Clear();
	}
}
