using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fills the ad bubble each time it is enabled; the icon changes only if the logo file exists,
/// otherwise the previous sprite stays.
/// </summary>
public class NativeBubble : MonoBehaviour {

	public Text callToActionTXT;
	public Text titleTXT;
	public Image ikonica;
	Texture2D texLidl;

	void OnEnable()
	{
		titleTXT.text = Komunikacija.adtitleFace;
		callToActionTXT.text = Komunikacija.adCalltoActionFace;
		byte[] dataLidl;
		string putanjaLidl = Komunikacija.putanjaDoLogoa;
		if (System.IO.File.Exists (putanjaLidl)) {
			dataLidl = System.IO.File.ReadAllBytes (putanjaLidl);
			// The 2x2 size is a placeholder, since LoadImage resizes the texture to the loaded
			// image.
			// The texture and sprite made at the last showing go before new ones are made.
			if (texLidl != null) { Destroy (ikonica.sprite); Destroy (texLidl); }
			texLidl = new Texture2D (2, 2, TextureFormat.RGB24, false);
			texLidl.LoadImage (dataLidl);
			ikonica.sprite = Sprite.Create (texLidl, new Rect (0, 0, texLidl.width, texLidl.height) , new Vector2 (0.5f, 0.5f));
		}
	}

}
