/*
 * Shows the tutorial hand for the current manicure tutorial stage. Every press hides all hands.
 * While the tutorial is active, each release shows only the hand at index stanjeTutorijalaManikir
 * - 1, so stage 2 shows hand 1.
 */
using UnityEngine;

public class PodesiRukeManikir : MonoBehaviour
{
    public Transform[] sveRuke;

    void Start()
    {
        // Ugasi sve ruke
        UgasiSveRuke();    
    }

    void LateUpdate()
    {
        if(Input.GetMouseButtonDown(0))
            UgasiSveRuke();

        if(Input.GetMouseButtonUp(0))
            UkljuciPravi();
    }

    void UgasiSveRuke()
    {
        for(int i = 0; i < sveRuke.Length; i++)
            sveRuke[i].gameObject.SetActive(false);
    }

    public void UkljuciPravi()
    {
        for(int i = 0; i < sveRuke.Length; i++)
            if(MainMenuManikir.tutorijalManikirAktivan && i == MainMenuManikir.stanjeTutorijalaManikir - 1)
                sveRuke[i].gameObject.SetActive(true);
    }
}
