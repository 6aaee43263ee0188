/*
 * Activates ring variant stanje and tints its matching colour part; the other variants keep their
 * current state.
 */
using UnityEngine;

public class PodesiPrstenPojedinacan : MonoBehaviour
{
    public GameObject[] prstenje;
    public GameObject[] deloviBoje;
    
    public void PodesiPrsten(int stanje, Color boja)
    {
        prstenje[stanje].SetActive(true);
        deloviBoje[stanje].GetComponent<Renderer>().material.color = boja;
    }
}
