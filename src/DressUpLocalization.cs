/*
 * Reads the item-name XML for the language saved under "jezik" (default "Engleski"), takes child
 * arg of its first node, turns newlines into spaces, and reshapes Arabic text with ArabicFixer.
 */
using UnityEngine;
using ArabicSupport;
using System.Xml;

/// <summary>
/// Item names from "Lokalizacija/ImenaItema/<jezik>", on one line.
/// </summary>
public class DressUpLocalization : MonoBehaviour {

	public string VratiMiTekstBezEntera(int arg){
		string jezik = PlayerPrefs.GetString("jezik", "Engleski");
		TextAsset aset = (TextAsset)Resources.Load("Lokalizacija/ImenaItema/" + jezik);
		XmlDocument Document = new XmlDocument();
		// Stops the parser from resolving external resources.
		Document.XmlResolver = null;
		Document.LoadXml(aset.ToString());

		XmlNode Main = Document.FirstChild;

		string pomString = Main.ChildNodes[arg].InnerText.Replace("\n", " ");
		if(jezik == "Arapski"){
			pomString = ArabicFixer.Fix(pomString);
		}
		return pomString;
	}
}
