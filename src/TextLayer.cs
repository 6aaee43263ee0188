/*
 * Copies a sorting layer name and order onto this object's renderer at start, and again whenever
 * RefreshText is called after those fields change, so the text draws in the chosen layer among
 * sprites.
 */
using UnityEngine;

public class TextLayer : MonoBehaviour {

    public int sortingOrder;
    public string NazivLayera = "Default";

	// Use this for initialization
	void Start () {
        GetComponent<Renderer>().sortingLayerName = NazivLayera;
        GetComponent<Renderer>().sortingOrder = sortingOrder;
	}
	

    public void RefreshText() {
        GetComponent<Renderer>().sortingLayerName = NazivLayera;
        GetComponent<Renderer>().sortingOrder = sortingOrder;
    }
}
