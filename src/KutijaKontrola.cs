/*
 * Drives the box Animator through a timed loop on the integer BrojAnimacijeKutija: landing (1),
 * idle (0) after 1.33 s, a random shake after a further 2 s, then idle again. Enabling starts the
 * loop, disabling cancels pending Invokes, and a click plays 5 and restarts from idle.
 */
using UnityEngine;

public class KutijaKontrola : MonoBehaviour {

    void OnEnable()
    {
        PoklonPaoNaZemlju();
    }

    void OnDisable()
    {
        this.CancelInvoke();
    }

    public void PoklonPaoNaZemlju()
    {
        gameObject.GetComponent<Animator>().SetInteger("BrojAnimacijeKutija", 1);
        Invoke("VratiSeUIdle",1.33f);
    }

    public void VratiSeUIdle()
    {
        gameObject.GetComponent<Animator>().SetInteger("BrojAnimacijeKutija", 0);
        Invoke("Shake",2f);
    }

    public void Shake()
    {
        // The integer overload excludes the upper bound, so rand is 2, 3 or 4.
        int rand = UnityEngine.Random.Range(2, 5);
        gameObject.GetComponent<Animator>().SetInteger("BrojAnimacijeKutija", rand);
        Invoke("VratiSeUIdle", 1.33f);
    }

    public void KliknuoNaKutiju()
    {
        gameObject.GetComponent<Animator>().SetInteger("BrojAnimacijeKutija", 5);
        // Cancelling first drops the pending idle or shake, so the click sequence does not overlap
        // the old timer.
        this.CancelInvoke();
        Invoke("VratiSeUIdle", 1.33f);
    }
}
