/*
 * Sets the hand material's texture to the adult fur picked by PlayerPrefs characterActive1, e.g. 2
 * loads DressUp/Furs/Adult/adultFur2 from Resources.
 */
using UnityEngine;

public class PodesiMaterijaleManikir : MonoBehaviour 
{
    public Material rukaMat;

    private string pathToResourcesFurs = "DressUp/Furs/";
    private string extensionAdultFurs = "Adult/adultFur";

    void Start()
    {
        // Furs
        int trenutnoAktivan = PlayerPrefs.GetInt("characterActive1", 0);
        rukaMat.mainTexture = Resources.Load(pathToResourcesFurs + extensionAdultFurs + trenutnoAktivan) as Texture2D;
    }
}
