/*
 * Forwards a landing event to the box controller's landing animation.
 */
using UnityEngine;

public class AnimacijaSanta : MonoBehaviour {

    public KutijaKontrola kutija;

    public void PaoPoklon()
    {
        kutija.PoklonPaoNaZemlju();
    }
}
