/*
 * Fills the scene's TextMesh array from localized XML picked by the jezik PlayerPrefs value,
 * Engleski by default. brojkeZaTekstove maps each mesh to a child node of the root, so several
 * meshes can share one string; every entry needs a mesh in Tekstovi and a node in the file.
 * PromeniJezik swaps fonts for Thai, sets each text and its uniform scale, reshapes Arabic and
 * then has xmlParserSubscribe on the same object update. The Vrati methods reload the file on
 * every call.
 */
using UnityEngine;
using ArabicSupport;
using System.Xml;


public class xmlParser : MonoBehaviour {


    public Font ObicanFont;
    public Material ObicanFontMaterijal;
    public Font taiFont;
    public Material taiMaterijal;
    public TextMesh[] Tekstovi;
    TextAsset aset;
    /// <summary>
    /// Position i is the Tekstovi index and the value is the node index: Tekstovi[27] shows node
    /// 144, while Tekstovi[0] and Tekstovi[2] both show node 0.
    /// </summary>
    private int[] brojkeZaTekstove = {0,1,0,1,0,1,0,1,0,1, //podesavanja u prvom tagu
                                     2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,144,20,21,29,22,24,25,26,27,28,29, //prvi da se otkljuca
                                     30,31,32,33,34,35,36,37,38,39, //da ostv.nagradu sa facebook, twitter,instagram
                                     20,21, //pokupice,pokazi gde im se nalaze stiker,a
                                     40, //savet drugi iz peti dan
                                     20,21,41, //pokupice,pokaze,daj sliku
                                     42,43,44,45,46,46,//cestitke i cmoci
                                     47, //otvori emailklijent
                                     48,49,50,51,52,53,54,55,56,57,58,58, //nagrade koje se trpaju u prazninu u albumu
                                     59,60, //sece ti se kujucica koja s.
                                     61,62,63,64, //stiker basta
                                     65,65,66,66, //item,pozdravlja
                                     67,67,68,68,69,70,70,71,72,73,74,75,76,77,78,79,80,81,82,83,84,84, //stiker u bastenskim sredjenim po 4 reda
                                     85,86,87,88,89,90,91,92,93,94,95,96,97,98,98,98,98,98,98,98,98,98,98, //stikeri iza zida
                                     99,100,100,101,101,102,102,103,103, //2.rit.siguran si rit civile
                                     104,105,106,107,108,109,110,111,112,112,113,113, //3.rit kornvol
                                     65,65,66,66, //item,pozdravlja
                                     114,114,115,115,116,116,116,116,116,116,116,116,116,116,117,117,118,//stiker rus na skijama
                                     65,65,66,66,//progut item
                                     119,119,119,119,119,119, //led stiker
                                     124, //skuti i time otkleidla poslednji item
                                     124,125, //skuti i otklj surfera Dra ju radoj
                                     99, //3.rit.cao forest
                                     98,
                                     //fudbaler
                                     140,141,142,24,159,
                                     126,126,141,23,160,120,158,
                                     //skupljac alge
                                     30,169,
                                     //dizajn 
                                     170,152,154,157,151,32,32,152,154,157,151,32,32,98
                                };

    int brojPom=0;
    /// <summary>
    /// Marks that the Thai font was applied last, so VartiObicanFont knows it is leaving Thai; it
    /// is cleared there.
    /// </summary>
    bool BioTaiJezik = false;
    /// <summary>
    /// These names double as resource file names under Lokalizacija.
    /// </summary>
    string[] ImenaLok = { "Engleski", "Francuski", "Spanski", "Ruski", "Portugalski",
                            "Nemacki", "Arapski", "Holandski", "Turski", "Danski",
                            "Italijanski", "Vijetnamski", "Malezijski", "Indonezanski", "Tajlandski",
                            "Poljski", "Srpski", "Hrvatski", "Kineski", "Norveski" };



	void Update () {
        // Z cycles through ImenaLok, wrapping from the last back to the first, and reapplies the
        // texts at once.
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
        // Logs every mesh index whose mapped node is 125.
        for(int i=0;i< brojkeZaTekstove.Length;i++){
            if (brojkeZaTekstove[i] == 125) {
                Debug.Log("Broje je: "+i);
            }
        }
        
        
        
        PromeniJezik();
    }



    public void PromeniJezik()
    {
        string jezik = PlayerPrefs.GetString("jezik", "Engleski");
        Debug.Log("*************************** Jezik je *************************** " + jezik);
        float pom = 1;
        Vector3 pomScale = new Vector3(1, 1, 1);
        
        // Resources.Load returns null for a missing file and aset.ToString() then throws, so each
        // language name needs a file under Lokalizacija/Interfejs.
        aset = (TextAsset)Resources.Load("Lokalizacija/Interfejs/" + jezik);
        XmlDocument Document = new XmlDocument();
        // With no resolver, external DTDs or entities referenced by the text are not fetched.
        Document.XmlResolver = null;
        Document.LoadXml(aset.ToString());

        // The root is taken as the document's first node, so the file must begin directly with the
        // root element and not with a declaration or comment.
        XmlNode Main = Document.FirstChild;

        // The font is switched before the texts are set.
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
            
            
                // The first attribute of each node is parsed as a uniform scale for that mesh;
                // the files write it with a dot whatever the device's culture.
                pom = float.Parse(Main.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                pomScale.x = pom; pomScale.y = pom; pomScale.z = pom;
                Tekstovi[i].transform.localScale = pomScale;
            
            
        }
        // Reshaping runs only after every text is set, so it works on the final strings.
        if (jezik == "Arapski")
        {
            SrediArapskiObicni();
        }
        // Requires an xmlParserSubscribe component on this object; without one GetComponent
        // returns null and this call throws.
        gameObject.GetComponent<xmlParserSubscribe>().PromeniJezikSubscribe();
    }

    /// <summary>
    /// Gives every mapped mesh the Thai font and material.
    /// </summary>
    private void PromeniFontZaTai() {
        for (int i = 0; i < brojkeZaTekstove.Length; i++) {
            Tekstovi[i].font = taiFont;
            Tekstovi[i].GetComponent<Renderer>().material = taiMaterijal;
            float pom=0;
            if ((i >= 108 && i <= 128) || i == 199 || i == 182 || i == 196) // Prvi se odnosi na tekstove 7 rita,364,373, drugi se odnosi na tekstove LOst but loved,info screen na ipodu,info screen na iphone-u
            {
                pom = 0.3f;
            }
            else
            {
                pom = 0.5f;
            }
            
        }
    }

    /// <summary>
    /// Restores the regular font and material on every mapped mesh, then clears BioTaiJezik.
    /// </summary>
    private void VartiObicanFont() {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].font = ObicanFont;
            Tekstovi[i].GetComponent<Renderer>().material = ObicanFontMaterijal;
            if (BioTaiJezik)
            {
                float pom=0;
                if ((i >= 108 && i <= 128) || i == 199 || i == 182 || i == 196) // Prvi se odnosi na tekstove 7 rita,364,373, drugi se odnosi na tekstove LOst but loved,info screen na ipodu,info screen na iphone-u
                {
                    pom = 0.3f;
                }
                else
                {
                    pom = 0.5f;
                }
                
            }
        }
        if (BioTaiJezik) {
            BioTaiJezik = false;
        }
    }

    /// <summary>
    /// ArabicFixer.Fix rewrites each string into joined Arabic letter forms for display.
    /// </summary>
    private void SrediArapskiObicni()
    {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].text = ArabicFixer.Fix(Tekstovi[i].text);
        }
    }

    /// <summary>
    /// arg is a mesh index translated through brojkeZaTekstove, and the mapped node's first
    /// attribute comes back as a scale; arg 27 reads node 144.
    /// </summary>
    public float VratiVelicinu(int arg)
    {
        float velicina = 1;
        string jezik = PlayerPrefs.GetString("jezik", "Engleski");
        aset = (TextAsset)Resources.Load("Lokalizacija/Interfejs/" + jezik);
        XmlDocument Document = new XmlDocument();
        Document.XmlResolver = null;
        Document.LoadXml(aset.ToString());

        XmlNode Main = Document.FirstChild;

     
        velicina = float.Parse(Main.ChildNodes[brojkeZaTekstove[arg]].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
        string pomString = Main.ChildNodes[arg].InnerText;
        Debug.Log("Tekst je " + pomString);

        

        return velicina;
    }

    /// <summary>
    /// Reads the item-names file, uses arg directly as the node index without the table, and
    /// reshapes Arabic before returning.
    /// </summary>
    public string VratiMiTekst(int arg)
    {
        float velicina = 1;
        string jezik = PlayerPrefs.GetString("jezik", "Engleski");
        aset = (TextAsset)Resources.Load("Lokalizacija/ImenaItema/" + jezik);
        XmlDocument Document = new XmlDocument();
        Document.XmlResolver = null;
        Document.LoadXml(aset.ToString());

        XmlNode Main = Document.FirstChild;


        string pomString = Main.ChildNodes[arg].InnerText;
        if (jezik == "Arapski")
        {
            pomString = ArabicFixer.Fix(pomString);
        }
        return pomString;
    }
    /// <summary>
    /// Works like VratiMiTekst but reads the interface file, again with arg as a raw node index.
    /// </summary>
    public string VratiMiTekst2(int arg)
    {
        string jezik = PlayerPrefs.GetString("jezik", "Engleski");
        aset = (TextAsset)Resources.Load("Lokalizacija/Interfejs/" + jezik);
        XmlDocument Document = new XmlDocument();
        Document.XmlResolver = null;
        Document.LoadXml(aset.ToString());

        XmlNode Main = Document.FirstChild;

        string pomString = Main.ChildNodes[arg].InnerText;
        if (jezik == "Arapski")
        {
            pomString = ArabicFixer.Fix(pomString);
        }
        return pomString;
    }
}
