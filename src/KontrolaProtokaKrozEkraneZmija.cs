/*
 * Switches the snake game between play, revive, pause and end states by toggling controls, the HUD
 * and screens through KontrolaEkranaZmija and KontrolaDijalogaZmija. Start calls PokreniIgru, so a
 * round begins with every screen hidden and the first theme shown. UpaliKrajEkran banks the
 * round's coins and best score into PlayerPrefs before it shows screen 1.
 */
using UnityEngine;

public class KontrolaProtokaKrozEkraneZmija : MonoBehaviour
{
    public GameObject[] teme;


    public GameObject kontroleSve;

    public KontrolaEkranaZmija ekrani;

    public KontrolaDijalogaZmija dijalozi;

    public KontrolaMatriceExpert kontrolaExpert;

    public GameObject loader;
    public GameObject splash;
    public GameObject Muzika;
    public GameObject ceoHUD;
    public TextMesh brojOsvojenihCoina;
    public TextMesh brojOsvojenihPoena;
    public TextMesh highscorePoena;

    public static bool upaliPocetni = true;
    public static bool prvoUlazenjeUIgru = true;

    public void UgasiLoader()
    {
    }
    void Start()
    {
        Muzika.SetActive(true);

        PokreniIgru();
    }

    public void UpaliReviveEkran()
    {
        // Screen 0 is shown with the game controls switched off, and Ozivi switches them back on.
        kontroleSve.SetActive(false);
        ekrani.UpaliEkran(0);
    }

    public void UpaliKrajEkran()
    {
        int Poeni = KomunikacijaZmija.trenutanSkor;
        int Coini = KomunikacijaZmija.brojKoina;
        brojOsvojenihCoina.text = Coini.ToString();
        brojOsvojenihPoena.text = Poeni.ToString();

        int coinsIgraca = PlayerPrefs.GetInt("brojKoina");

        Debug.Log("Stari Broj Novcica je " + coinsIgraca);

        Debug.Log("Treba da dodas " + Coini);
        // Coins are added to the stored total on every call, so 40 saved plus 7 earned stores 47,
        // and calling this twice for one round counts the coins twice.
        int noviCoinsIgraca = coinsIgraca + Coini;
        Debug.Log("Ukupan broj Novcica je " + noviCoinsIgraca);
        PlayerPrefs.SetInt("brojKoina", noviCoinsIgraca);
        int highscore = PlayerPrefs.GetInt("highscoreZmija", 0);
        // The best score changes only on a strictly higher score, and a tie keeps the stored
        // value, which is still forwarded and shown.
        if (Poeni > highscore)
        {
            highscore = Poeni;
            PlayerPrefs.SetInt("highscoreZmija", highscore);
        }
        if (GameObject.Find("Komunikacija") != null)
        { GameObject.Find("Komunikacija").SendMessage("ScoreZaSnakes", highscore); }
        highscorePoena.text = highscore.ToString();
        ceoHUD.SetActive(false);
        ekrani.UpaliEkran(1);
    }

    public void PokreniIgru()
    {
        Muzika.SetActive(false);
        ekrani.UgasiSve();
        kontroleSve.SetActive(true);
        teme[0].SetActive(true);
    }
    public void Ozivi()
    {
        ekrani.UgasiSve();
        kontroleSve.SetActive(true);
        ceoHUD.SetActive(true);
        kontrolaExpert.VratiZmiju();
        GameObject.Find("ZvuciSveZmija").SendMessage("PustiZvuk", 3);
    }

    public void UpaliPauzaDijalog()
    {
        dijalozi.PrikaziDijalog(0);
    }

}
