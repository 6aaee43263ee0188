/*
 * Serializable holder pairing a string key with an int tip.
 */
using UnityEngine;

[System.Serializable]
public class PrefsPodatak {

	public string key;
	public int tip;
}
