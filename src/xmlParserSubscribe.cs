using UnityEngine;
using ArabicSupport;
using System.Xml;

/// <summary>
/// Subscription texts from "Lokalizacija/Subscription/<jezik>"; entry i of brojkeZaTekstove is the
/// XML child index for Tekstovi[i]. Sits on the same object as xmlParser.
/// </summary>
public class xmlParserSubscribe : MonoBehaviour {

	public Font ObicanFont;
	public Material ObicanFontMaterijal;
	public Font taiFont;
	public Material taiMaterijal;
	public TextMesh[] Tekstovi = new TextMesh[0];
	public int[] brojkeZaTekstove = new int[0];

	// Localization calls this before it saves the new language, so the texts are read a frame later.
	public void PromeniJezikSubscribe(){
		Invoke("PodesiTekstove", 0f);
	}

	private void PodesiTekstove(){
		string jezik = PlayerPrefs.GetString("jezik", "Engleski");
		TextAsset aset = (TextAsset)Resources.Load("Lokalizacija/Subscription/" + jezik);
		XmlDocument Document = new XmlDocument();
		Document.XmlResolver = null;
		Document.LoadXml(aset.ToString());

		XmlNode Main = Document.FirstChild;

		for(int i = 0; i < brojkeZaTekstove.Length; i++){
			if(jezik == "Tajlandski"){
				Tekstovi[i].font = taiFont;
				Tekstovi[i].GetComponent<Renderer>().material = taiMaterijal;
			}else{
				Tekstovi[i].font = ObicanFont;
				Tekstovi[i].GetComponent<Renderer>().material = ObicanFontMaterijal;
			}
			Tekstovi[i].text = Main.ChildNodes[brojkeZaTekstove[i]].InnerText;
			if(jezik == "Arapski"){
				Tekstovi[i].text = ArabicFixer.Fix(Tekstovi[i].text);
			}
		}
	}
}
