/*
 * Localizes a fixed set of TextMesh labels from an XML resource named after the stored 'jezik'
 * language, applying a per-entry scale, a Thai font when needed and Arabic shaping. Start applies
 * the stored language once. The Z and X keys step forward or back through ImenaLok, wrapping at
 * either end, then save the choice and apply it again.
 */
using UnityEngine;
using System.Xml;
using ArabicSupport;



public class XMLWatchOut : MonoBehaviour
{

    public Font ObicanFont, taiFont;
    public Material ObicanFontMaterijal, taiMaterijal;

    public TextMesh[] Tekstovi;
    /// <summary>
    /// Maps Tekstovi[i] to a child index of the XML root, so Tekstovi needs at least these nine
    /// entries and the XML root at least 69 children.
    /// </summary>
    private int[] brojkeZaTekstove = new int[] { 0, 1, 2, 3, 16, 17, 18, 15,68 };
    TextAsset aset;
    string[] ImenaLok = { "Engleski", "Francuski", "Spanski", "Ruski", "Portugalski", "Nemacki", "Arapski", "Holandski", "Turski", "Danski", "Italijanski", "Vijetnamski", "Malezijski", "Indonezanski", "Tajlandski", "Poljski", "Srpski", "Hrvatski", "Kineski", "Norveski", "Svedski", "Japanski", "Ceski", "Koreanski", "Madjarski", "Rumunski" };
    /// <summary>
    /// Starts at 0 on every load, whatever language is saved, so the first Z press selects index 1.
    /// </summary>
    int brojPom = 0;

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Z))
        {
            brojPom++;
            if (brojPom > ImenaLok.Length - 1)
            { brojPom = 0; }
            PlayerPrefs.SetString("jezik", ImenaLok[brojPom]);
            PromeniJezik();

        }
        else if (Input.GetKeyUp(KeyCode.X))
        {
            brojPom--;
            if (brojPom < 0)
            { brojPom = ImenaLok.Length - 1; }
            PlayerPrefs.SetString("jezik", ImenaLok[brojPom]);
            PromeniJezik();
        }
    }
    // Use this for initialization
    void Start()
    {
        PromeniJezik();
    }

    public void PromeniJezik()
    {
        string jezik = PlayerPrefs.GetString("jezik", "Engleski");

        Debug.Log("Jezik je " + jezik);
        float srednjiBroj = 1;
        Vector3 skalaVektor = new Vector3(1, 1, 1);
        aset = (TextAsset)Resources.Load("Lokalizacija/MiniIgrice/" + jezik);
        XmlDocument DokumentUcitavanje = new XmlDocument();
        DokumentUcitavanje.LoadXml(aset.ToString());
        XmlNode NodeXmla = DokumentUcitavanje.FirstChild;
        if (jezik == "Tajlandski")
        {
            PromeniFontZaTai();
        }
        else if (jezik != "Tajlandski")
        { VartiObicanFont(); }


        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            // The first attribute of each entry is parsed with the invariant culture as a uniform
            // scale, so an attribute '0.8' on child 16 gives Tekstovi[4] a scale of (0.8, 0.8,
            // 0.8).
            Tekstovi[i].text = NodeXmla.ChildNodes[brojkeZaTekstove[i]].InnerText;
            srednjiBroj = float.Parse(NodeXmla.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
            skalaVektor.x = srednjiBroj;
            skalaVektor.y = srednjiBroj;
            skalaVektor.z = srednjiBroj;
            Tekstovi[i].transform.localScale = skalaVektor;

        }
        // Arabic shaping runs last because it reworks the text already assigned in the loop above.
        if (jezik == "Arapski")
        { SrediArapskiObicni(); }
    }

    void PromeniFontZaTai()
    {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].font = taiFont;
            Tekstovi[i].GetComponent<Renderer>().material = taiMaterijal;
        }
    }

    void VartiObicanFont()
    {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].font = ObicanFont;
            Tekstovi[i].GetComponent<Renderer>().material = ObicanFontMaterijal;
        }
    }



    void SrediArapskiObicni()
    {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].text = ArabicFixer.Fix(Tekstovi[i].text);
        }
    }
}
