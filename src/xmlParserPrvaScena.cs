/*
 * Localizes six TextMeshes of one scene from the interface XML for the language in PlayerPrefs, in
 * the same way as xmlParser. Fonts are swapped for Thai, and each mapped node sets a text and its
 * uniform scale from the node's first attribute, with Arabic reshaped afterwards. The Thai switch
 * here also shifts the texts down and back up, guarded by BioTaiJezik so each shift happens only
 * once per change, and no subscriber is notified. StampajTekst only logs the mini-game file.
 */
using UnityEngine;
using ArabicSupport;
using System.Xml;


public class xmlParserPrvaScena : MonoBehaviour {


    public Font ObicanFont;
    public Material ObicanFontMaterijal;
    public Font taiFont;
    public Material taiMaterijal;
    public TextMesh[] Tekstovi;
    TextAsset aset;
    /// <summary>
    /// Tekstovi[i] shows node brojkeZaTekstove[i], so Tekstovi needs at least six entries.
    /// </summary>
    private int[] brojkeZaTekstove = {//riba i vujkov kec
                                    121,122,
                                    //pojede hitac
                                    54,
                                    //kroz pecu
                                    123,
                                    //cuka
                                    114,
                                    //zaledjeni valjci
                                    34
                                };

    int brojPom=0;
    /// <summary>
    /// True while the Thai downward shift is in place, so repeated Thai switches do not move the
    /// texts again.
    /// </summary>
    bool BioTaiJezik = false;
    string[] ImenaLok = { "Engleski", "Francuski", "Spanski", "Ruski", "Portugalski",
                            "Nemacki", "Arapski", "Holandski", "Turski", "Danski",
                            "Italijanski", "Vijetnamski", "Malezijski", "Indonezanski", "Tajlandski",
                            "Poljski", "Srpski", "Hrvatski", "Kineski", "Norveski" };



	/// <summary>
	/// Z cycles the language list, wrapping at the end.
	/// </summary>
	void Update () {
        if (Input.GetKeyUp(KeyCode.Z))
        {
            brojPom++;
            if (brojPom > ImenaLok.Length-1)
            {
                brojPom = 0;
            }
            PlayerPrefs.SetString("jezik", ImenaLok[brojPom]);
            PromeniJezik();
        }
	}

    void OnEnable()
    {
        PromeniJezik();
    }

    /// <summary>
    /// Loads the mini-game localization and logs every node's text, one per line.
    /// </summary>
    void StampajTekst() {
        string jezik = PlayerPrefs.GetString("jezik", "Engleski");
        float pom = 1;
        Vector3 pomScale = new Vector3(1, 1, 1);
        
        aset = (TextAsset)Resources.Load("Lokalizacija/MiniIgrice/" + jezik);
        XmlDocument Document = new XmlDocument();
        Document.XmlResolver = null;
        Document.LoadXml(aset.ToString());
        XmlNode Main = Document.FirstChild;

        string tekst = "";
        for (int i = 0; i < Main.ChildNodes.Count; i++) {
            tekst = tekst + Main.ChildNodes[i].InnerText+"\n";
        }
        
        Debug.Log(tekst);
        
    }


    public void PromeniJezik()
    {
        string jezik = PlayerPrefs.GetString("jezik","Engleski");
        Debug.Log("*************************** Jezik je *************************** " + jezik);
        float pom = 1;
        Vector3 pomScale = new Vector3(1, 1, 1);
        // Resource path without extension; a missing file leaves aset null and the next call
        // throws.
        string putanjaOut = "Lokalizacija/Interfejs/" + jezik;
        aset = (TextAsset)Resources.Load(putanjaOut);
        XmlDocument Document = new XmlDocument();
        Document.XmlResolver = null;
        Document.LoadXml(aset.ToString());
        XmlNode Main = Document.FirstChild;
        // Fonts and positions change before the texts are filled.
        if (jezik == "Tajlandski")
        {
            PromeniFontZaTai();
            BioTaiJezik = true;
        }
        else if (jezik != "Tajlandski") {
            VartiObicanFont(); 
        }
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].text = Main.ChildNodes[brojkeZaTekstove[i]].InnerText;

                // Parsed with the invariant culture, so the dot decimal point reads the same on
                // any device locale.
                pom = float.Parse(Main.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                pomScale.x = pom; pomScale.y = pom; pomScale.z = pom;
                Tekstovi[i].transform.localScale = pomScale;
            
            
        }
        // Reshaping runs after all six texts are set.
        if (jezik == "Arapski")
        {
            SrediArapskiObicni();
        }
    }

    private void PromeniFontZaTai() {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].font = taiFont;
            Tekstovi[i].GetComponent<Renderer>().material = taiMaterijal;
            // Thai texts are moved down 0.5 units once; VartiObicanFont moves them back up once when
            // leaving Thai.
            if (!BioTaiJezik)
            Tekstovi[i].transform.position = new Vector3(Tekstovi[i].transform.position.x, Tekstovi[i].transform.position.y-0.5f, Tekstovi[i].transform.position.z);
        }
    }

    /// <summary>
    /// Also clears BioTaiJezik after lifting, so leaving Thai twice does not raise the texts twice.
    /// </summary>
    private void VartiObicanFont() {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].font = ObicanFont;
            Tekstovi[i].GetComponent<Renderer>().material = ObicanFontMaterijal;
            if (BioTaiJezik)
            {
                Tekstovi[i].transform.position = new Vector3(Tekstovi[i].transform.position.x, Tekstovi[i].transform.position.y + 0.5f, Tekstovi[i].transform.position.z);
            }
        }
        if (BioTaiJezik) {
            BioTaiJezik = false;
        }
    }

    private void SrediArapskiObicni()
    {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].text = ArabicFixer.Fix(Tekstovi[i].text);
        }
    }

    
}
