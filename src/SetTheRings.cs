/*
 * Shows each saved ring on three fingers when the scene starts. For every finger slot 0 to 2 it
 * reads a ring type and an RRGGBBAA colour from PlayerPrefs, tints the first child's material and
 * activates only that variant.
 */
using UnityEngine;
using System.Globalization;

public class SetTheRings : MonoBehaviour {
	public GameObject[] srcePrstenje;
	public GameObject[] dijamantPrstenje;
	public GameObject[] zlatnoPrstenje;

	// Use this for initialization
	void Start () {
		OsveziPrstenje ();
	}

	private void OsveziPrstenje(){
		// Every variant is hidden first so that a slot with no saved ring, or with a type other
		// than 0 to 2, stays empty. Each of the three arrays needs at least three entries.
		for (int i = 0; i < 3; i++) {
			srcePrstenje[i].SetActive(false);
			dijamantPrstenje[i].SetActive(false);
			zlatnoPrstenje[i].SetActive(false);
		}
		for (int i = 0; i < 3; i++) {
			// -1 is the default for a missing key and means no ring on this finger. A missing
			// colour falls back to opaque white.
			int kojePrstenje=PlayerPrefs.GetInt("PostavljenNaPrst"+i.ToString(),-1);
			if(kojePrstenje!=-1){
				Debug.Log("ima prsten na prst: "+i+"a tip je : "+kojePrstenje);
				string boja=PlayerPrefs.GetString("PostavljenaBojaNaPrst"+i.ToString(),"FFFFFFFF");
				if(kojePrstenje==0){
					PostaviMaterijalFinalni(srcePrstenje[i].transform.GetChild(0).GetComponent<Renderer>().material,hexToColor(boja));
					srcePrstenje[i].SetActive(true);
				}else if(kojePrstenje==1){
					PostaviMaterijalFinalni(dijamantPrstenje[i].transform.GetChild(0).GetComponent<Renderer>().material,hexToColor(boja));
					dijamantPrstenje[i].SetActive(true);
				}else if(kojePrstenje==2){
					PostaviMaterijalFinalni(zlatnoPrstenje[i].transform.GetChild(0).GetComponent<Renderer>().material,hexToColor(boja));
					zlatnoPrstenje[i].SetActive(true);	
				}
			}
		}
	}
	void PostaviMaterijalFinalni(Material mat,Color boja){
		mat.color=boja;
	}
	/// <summary>
	/// Strips any "0x" or "#" and reads the first eight hex digits as red, green, blue and alpha.
	/// For example, "FF8000FF" gives r=255, g=128, b=0, a=255. Fewer than eight digits makes
	/// Substring throw.
	/// </summary>
	public static Color hexToColor(string hex){
		hex = hex.Replace ("0x", string.Empty);
		hex = hex.Replace ("#", string.Empty);
		byte r = byte.Parse(hex.Substring(0,2), NumberStyles.HexNumber);
		byte g = byte.Parse(hex.Substring(2,2), NumberStyles.HexNumber);
		byte b = byte.Parse(hex.Substring(4,2), NumberStyles.HexNumber);
		byte a = byte.Parse (hex.Substring (6, 2), NumberStyles.HexNumber);
		return new Color32 (r, g, b, a);
	}
}
