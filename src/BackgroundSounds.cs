/*
 * Plays background clips by index, and replays the clip picked by the saved "livingActive0"
 * preference (default 0) only when it is silent and no replay started in the last four seconds.
 */
using UnityEngine;

public class BackgroundSounds : MonoBehaviour {
    public AudioSource[] zvuciPozadine;
    bool mozeZvuk = true;
	
	public void PustiZvukPozadine(int koji)
    {
        zvuciPozadine[koji].Play();
    }
    
    public void PustiTrenutnoIzabranZvukPozadine()
    {
        int id = PlayerPrefs.GetInt("livingActive0",0);
        if (!zvuciPozadine[id].isPlaying && mozeZvuk)
        {
            // The flag is cleared here and restored 4 s later, so calls inside that window do
            // nothing even if the clip has already ended.
            Invoke("OmoguciZvuk", 4f);
            mozeZvuk = false;
            zvuciPozadine[id].Play();
        }
    }

    public void OmoguciZvuk()
    {
        mozeZvuk = true;
    }
}
