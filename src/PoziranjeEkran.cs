using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public class PoziranjeEkran : MonoBehaviour {
	public KontrolaZvuka sounds;

	public KontrolaKamereManikir kontrolaKamere;
	public Camera HudCamera;
	public Camera MainCamera;
	string rez2dKamera;
	string rez3dKamera;
	public bool prikazaoStrelicu;
	public GameObject strelica;
	public GameObject glavniMeni;
	public GameObject slika;
	public Material SlikanaSlika1;
	public GameObject UgasiObjekat;
	string putanja;
	public GameObject shareSlikeEkran;

	void OnEnable(){
		if(!prikazaoStrelicu)
			strelica.SetActive(true);
		kontrolaKamere.UpalioPoziranje();
	}

	void OnDisable(){
		prikazaoStrelicu=false;
		kontrolaKamere.UgasioPoziranje();
		// A shot cut off by leaving the screen gives back the photo button and what it hid.
		if(!mozeSlika){
			mozeSlika=true;
			UgasiObjekat.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
		#if UNITY_ANDROID
		if (Input.GetKeyUp(KeyCode.Escape)) 
		{
			if(Komunikacija.Chartboost)
			{
				if(GameObject.Find("Komunikacija")!=null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else
			{
				VratiSeNazad();
			}
		}
		#endif
		
		
		if (Input.GetMouseButtonDown(0) ) {
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			rez3dKamera=RaycastFunct3DCamera(Input.mousePosition);
			strelica.SetActive(false);
			prikazaoStrelicu=true;
			if(rez2dKamera==string.Empty)
			{
				Debug.Log(rez3dKamera);
				if(rez3dKamera==string.Empty)
				{
					return;
				}
				else
				{
					AnimacijaDugmeta(rez3dKamera,0);
				}
			}
				
			
		}
		else if(Input.GetMouseButtonUp(0)){
			string rez2dKamera1=RaycastFunct2DCamera(Input.mousePosition);
			string rez3dKamera1=RaycastFunct3DCamera(Input.mousePosition);
			
			if(rez2dKamera==string.Empty)
			{
				if(rez3dKamera==rez3dKamera1)
				{
					KlikNa3DObjekat(rez3dKamera);
				}
				AnimacijaDugmeta(rez3dKamera,1);
			}
			else
			{
				if(rez2dKamera==rez2dKamera1)
				{
					KlikNa2DObjekat(rez2dKamera);
				}
			}
				
				
			
		}
	}
	
	
	void KlikNa2DObjekat(string imeObjekta){
		Debug.Log("2D: "+imeObjekta);
	}
	
	void KlikNa3DObjekat(string imeObjekta){
		sounds.PustiZvuk(0);
		Debug.Log("3D: "+imeObjekta);
		if(imeObjekta=="StanjeDugme1")
		{
			if(GameObject.Find("Komunikacija")!=null)
			{
				GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","nail_salon_pozicija_ruke1");
			}
			kontrolaKamere.PostaviStanjePoziranje(0);
		}	
		else if(imeObjekta=="StanjeDugme2")
		{
			if(GameObject.Find("Komunikacija")!=null)
			{
				GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","nail_salon_pozicija_ruke2");
			}
			kontrolaKamere.PostaviStanjePoziranje(1);
		}	
		else if(imeObjekta=="StanjeDugme3")	
		{
			if(GameObject.Find("Komunikacija")!=null)
			{
				GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","nail_salon_pozicija_ruke3");
			}
			kontrolaKamere.PostaviStanjePoziranje(2);
		}
		else if(imeObjekta=="NextDugme")	
		{
			Slikaj();
		}
		else if(imeObjekta=="BackDugme")	
		{
			VratiSeNazad();
		}
	}
	
	void VratiSeNazad(){
		glavniMeni.SetActive (true);
		this.gameObject.SetActive(false);
	}
	
	bool mozeSlika=true;// da ne bi napravio 2 slike od jednog dodira
	
	public void Slikaj(){
		if(mozeSlika)
		{
			mozeSlika=false;
			StartCoroutine("ScreenShot");
			
		}
	}
	
	IEnumerator ScreenShot() {
		// We should only read the screen buffer after rendering is complete
		yield return new WaitForEndOfFrame();
		
		int brojka;
		if(PlayerPrefs.HasKey("brojka")){
			brojka=PlayerPrefs.GetInt("brojka");
		}
		else{
			brojka=0;
		}
		brojka++;
		UgasiObjekat.SetActive(false);
		
		while(File.Exists(Application.persistentDataPath+"/EmmaTheCat/Photo0"+brojka.ToString()+".png"))
		{
			brojka++;
		}

		PlayerPrefs.SetInt("brojka",brojka);
		
		putanja= Application.persistentDataPath + "/EmmaTheCat/Photo0"+brojka.ToString()+".png";
		Debug.Log(putanja);
		yield return new WaitForFixedUpdate();
		Resources.UnloadUnusedAssets();
		if(Screen.width<800){
			Application.CaptureScreenshot("/EmmaTheCat/Photo0"+brojka.ToString()+".png",1);
		}

		else
		{
			Application.CaptureScreenshot("/EmmaTheCat/Photo0"+brojka.ToString()+".png",1);
		}
		while(!File.Exists(putanja))
		{
			yield return null;
			yield return null;
		}
		



		yield return new WaitForSeconds(0.3f);
		string put=string.Empty;
		put=Application.persistentDataPath + "/EmmaTheCat/Photo0"+brojka.ToString()+".png";
		if(GameObject.Find("Komunikacija")!=null){
			GameObject.Find("Komunikacija").SendMessage("OsveziGaleriju",put); 
		}
		
		

		UgasiObjekat.SetActive(true);


		Texture2D tex=null;
		if(System.IO.File.Exists(put)){
			byte[] fileData=System.IO.File.ReadAllBytes(put);
			tex=new Texture2D(2,2,TextureFormat.ARGB32,false);
			tex.LoadImage(fileData);
			int sirina=tex.width;
			int visina=tex.height;
			
			//ono sto je odnos obrnuto od uobicajenog jer je vertikalno pravljena slika
			float odnos=(float)sirina/(float)visina;		
			ScreenShotKontroler.odnosShareSlika=odnos;
			Debug.Log("odnos : "+odnos);
			slika.transform.localScale=new Vector3((6)*odnos,(6),0.1f);
			SlikanaSlika1.mainTexture=tex;
		}
		mozeSlika=true;
		shareSlikeEkran.SetActive(true);
		this.gameObject.SetActive(false); 
	}

	void AnimacijaDugmeta(string arg,int on){
		if(on==0)
		{
				pom=arg;
			Debug.Log(arg+"  animPritisnuto");
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
		}
		else{
			Debug.Log(arg+"  animPusteno");
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
		}
	}
	private string pom=string.Empty;
	
	string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray,out hit,30) == true && Komunikacija.Chartboost==false){
			
			return hit.transform.name;
		}
		return string.Empty;
	}
	
	string RaycastFunct3DCamera(Vector3 tach){
		RaycastHit hit;
		Ray ray = MainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray,out hit,30) == true && Komunikacija.Chartboost==false){
			
			return hit.transform.name;
		}
		return string.Empty;
	}
	
	
}
