/*
 * Lays out the row of bottom buttons. On enable it shows the Instagram, Twitter and Facebook
 * buttons only when their PlayerPrefs keys exist, collects the active buttons in array order, and
 * spreads them evenly across the HUD camera's usable width. brojDugmica must equal the number of
 * active buttons, because it sizes the array that DodajDugmiceUNiz fills.
 */
using UnityEngine;

public class SrediDugmice : MonoBehaviour {

    private int brojDugmica;
    public Transform[] DugmiciDole;
    private Transform[] nizDugmica;
    public Camera HudCamera;

    private void PodesiDugmice() {
        float xMin;
        float xMax;
        // In landscape only a centred square as wide as the screen height is used; on 1920x1080
        // that is pixels 420 to 1500.
        if (Screen.width > Screen.height)
        {
            xMin = HudCamera.ScreenToWorldPoint(new Vector3(Screen.width / 2 - Screen.height / 2, 0, 0)).x;
            xMax = HudCamera.ScreenToWorldPoint(new Vector3(Screen.width / 2 + Screen.height / 2, 0)).x;
        }
        else {
            xMin = HudCamera.ScreenToWorldPoint(new Vector3(0, 0, 0)).x;
            xMax = HudCamera.ScreenToWorldPoint(new Vector3(Screen.width, 0)).x;
        }
        // Each button gets an equal slot and sits at its centre: a span from -3 to 3 with 5
        // buttons gives velicina 1.2 and centres at -2.4, -1.2, 0, 1.2 and 2.4.
        float velicina = (xMax - xMin) / nizDugmica.Length;
        for (int i = 0; i < nizDugmica.Length; i++)
        {
            nizDugmica[i].transform.position = new Vector3(xMin + velicina/2+ i * velicina, nizDugmica[i].transform.position.y, nizDugmica[i].transform.position.z);
        }   
    }

    private void DodajDugmiceUNiz() {
        nizDugmica = new Transform[brojDugmica];
        int j = 0;
        // Active buttons keep their DugmiciDole order, so left-to-right placement follows the
        // array.
        for (int i = 0; i < DugmiciDole.Length; i++) {
            if (DugmiciDole[i].gameObject.activeInHierarchy)
            {
                nizDugmica[j] = DugmiciDole[i];
                j++;
            }
        }
        PodesiDugmice();
    }

    void OnEnable() {
        brojDugmica = 0;
        if (PlayerPrefs.HasKey("ImaInstagram"))
        {
            brojDugmica++;
            DugmiciDole[1].gameObject.SetActive(true);
        }
        else {
            DugmiciDole[1].gameObject.SetActive(false);
        }
        if (PlayerPrefs.HasKey("ImaTwitter"))
        {
            brojDugmica++;
            DugmiciDole[2].gameObject.SetActive(true);
        }
        else {
            DugmiciDole[2].gameObject.SetActive(false);
        }
        if (PlayerPrefs.HasKey("ImaFacebook"))
        {
            brojDugmica++;
            DugmiciDole[3].gameObject.SetActive(true);
        }
        else {
            DugmiciDole[3].gameObject.SetActive(false);
        }
        // Two other buttons are counted as always present alongside the three optional ones.
        brojDugmica += 2; //jer nam ovo dvoje zauvek trebaju
        DodajDugmiceUNiz();
    }
}
