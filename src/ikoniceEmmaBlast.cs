/*
 * Hides the promotion's parent object and shows one random icon. After the app resumes, it hides
 * the parent again if a given app is reported as installed.
 */
using UnityEngine;

public class ikoniceEmmaBlast : MonoBehaviour {

    public GameObject[] ikonice;

	// Use this for initialization
	void Start () {
        this.transform.parent.gameObject.SetActive(false);
        Debug.Log("gasi promociju skroz");
        if (GameObject.Find("Komunikacija") != null)
        {
            // Komunikacija must exist in the scene for this check; without it, the parent's state
            // is left unchanged.
            if (GameObject.Find("Komunikacija").GetComponent<Komunikacija>().IsAppInstalled("com.emmathecat.fruitmania"))
            {
                this.transform.parent.gameObject.SetActive(false);
            }
        }

        ikonice[0].SetActive(false);
        ikonice[1].SetActive(false);
        ikonice[2].SetActive(false);

        // The integer Random.Range excludes its upper bound, so this picks index 0, 1 or 2. That
        // requires at least three entries in ikonice.
        ikonice[Random.Range(0, 3)].SetActive(true);
	}

    void OnApplicationPause(bool paused)
    {
        // Runs only on resume, so installing the app from the store and returning hides the
        // promotion.
        if (!paused) //ok, kad se vrati nazad u igru proveri da li je app instalirana
        {
            if (GameObject.Find("Komunikacija") != null)
            {
                if (GameObject.Find("Komunikacija").GetComponent<Komunikacija>().IsAppInstalled("com.emmathecat.fruitmania"))
                {
                    this.transform.parent.gameObject.SetActive(false);
                }
            }
        }
    }
}
