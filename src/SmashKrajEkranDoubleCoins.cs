/*
 * Shows the double-coins reward on an end screen. When the 'DoubleCoins' key exists, it banks the
 * displayed coin count into 'brojKoina' a second time and animates the display counting up,
 * otherwise it shows the purchase button. Pause and resume events check the key again at once and
 * 0.2 s later.
 */
using UnityEngine;
using System.Collections;

public class SmashKrajEkranDoubleCoins : MonoBehaviour {


    public GameObject doubleCoins, animacija;
    public TextMesh brojKoina;
	// Use this for initialization
	void Start ()
    {
        if (PlayerPrefs.HasKey("DoubleCoins"))
        {
            doubleCoins.SetActive(false);
            animacija.SetActive(true);
            StartCoroutine("UpaliAnimaciju");
        }
        else
        {
            doubleCoins.SetActive(true);
            animacija.SetActive(false);
        }
	}

    /// <summary>
    /// For text '10' the stored total gains 10 and the display steps from 10 to 20 at 0.1 s
    /// intervals. Non-numeric text makes int.Parse throw before anything is stored.
    /// </summary>
    System.Collections.IEnumerator UpaliAnimaciju()
    {
        yield return new WaitForSeconds(0.5f);
        int pomocni = 0;
        string pom = brojKoina.text.ToString();
        int pom2 = int.Parse(pom);
        int stariBroj = PlayerPrefs.GetInt("brojKoina");
        int noviBroj = stariBroj + pom2;
        PlayerPrefs.SetInt("brojKoina", noviBroj);

        float cekanje;
        if (pom2 > 1)
        { cekanje = 1 / ((float)pom2); }
        else
        { cekanje = 0.2f; }
        pomocni = pom2;
        for (int i = 0; i < pom2; i++)
        {
            yield return new WaitForSeconds(cekanje);
            pomocni++;
            brojKoina.text = pomocni.ToString();
        }
        yield return null;
    }


    void OnApplicationPause(bool paused)
    {
        if (PlayerPrefs.HasKey("DoubleCoins"))
        {
            doubleCoins.SetActive(false);
        }
        else
        {
            doubleCoins.SetActive(true);
        }
        Invoke("ProveriDoubleOpet", 0.2f);
    }

    void ProveriDoubleOpet()
    {
        if (PlayerPrefs.HasKey("DoubleCoins"))
        {
            doubleCoins.SetActive(false);
        }
        else
        {
            doubleCoins.SetActive(true);
        }
    }

}
