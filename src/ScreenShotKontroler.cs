/*
 * Slikaj clears mozeSlika and only the end of the coroutine sets it again, so taps during a
 * capture are ignored. The coroutine waits for the file the capture writes, then reads it back to
 * size the preview.
 */
using UnityEngine;
using System.Collections;
using System.IO;

/// <summary>
/// Room screenshot, taken the way PoziranjeEkran and SviranjeSoba take theirs: next free "brojka",
/// HUD hidden, capture, gallery refresh, the photo on the share material, then the share screen.
/// </summary>
public class ScreenShotKontroler : MonoBehaviour {

	public static float odnosShareSlika;

	public GameObject UgasiObjekat;
	public Material SlikanaSlika1;
	public GameObject slika;
	public GameObject shareSlikeEkran;
	string putanja;

	bool mozeSlika = true;// da ne bi napravio 2 slike od jednog dodira

	public void Slikaj(){
		if(mozeSlika){
			mozeSlika = false;
			StartCoroutine("ScreenShot");
		}
	}

	IEnumerator ScreenShot(){
		yield return new WaitForEndOfFrame();

		int brojka;
		if(PlayerPrefs.HasKey("brojka")){
			brojka = PlayerPrefs.GetInt("brojka");
		}else{
			brojka = 0;
		}
		// Example: a stored 4 gives 5; if Photo05.png exists the loop moves on to 6, which is then
		// saved.
		brojka++;
		UgasiObjekat.SetActive(false);

		while(File.Exists(Application.persistentDataPath + "/EmmaTheCat/Photo0" + brojka.ToString() + ".png")){
			brojka++;
		}
		PlayerPrefs.SetInt("brojka", brojka);

		putanja = Application.persistentDataPath + "/EmmaTheCat/Photo0" + brojka.ToString() + ".png";
		yield return new WaitForFixedUpdate();
		// This name lacks the data folder that putanja has; the loop below waits on putanja, so
		// both must name the same file.
		Application.CaptureScreenshot("/EmmaTheCat/Photo0" + brojka.ToString() + ".png", 1);
		while(!File.Exists(putanja)){
			yield return null;
		}
		yield return new WaitForSeconds(0.3f);

		if(GameObject.Find("Komunikacija") != null){
			GameObject.Find("Komunikacija").SendMessage("OsveziGaleriju", putanja);
		}
		UgasiObjekat.SetActive(true);

		byte[] fileData = File.ReadAllBytes(putanja);
		Texture2D tex = new Texture2D(2, 2, TextureFormat.ARGB32, false);
		tex.LoadImage(fileData);
		// Example: a 1280x720 capture gives odnos 1.78 and a preview scale of 10.67 by 6.
		float odnos = (float)tex.width / tex.height;
		odnosShareSlika = odnos;
		slika.transform.localScale = new Vector3(6f * odnos, 6f, 0.1f);
		SlikanaSlika1.mainTexture = tex;

		mozeSlika = true;
		shareSlikeEkran.SetActive(true);
	}
}
