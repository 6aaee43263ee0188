using UnityEngine;

public class PodesiStikeri : MonoBehaviour {
	public KontrolaZvuka sounds;

	public Transform[] drzaciStikera;
	public GameObject[] ceneLakova;

	[System.Serializable]
	public class Element{
		public string elementName;
		public bool unlocked;
		public bool bought;
		public bool active;
		public bool premium;
		public int unlockAtLvl;
		public int price;
	}

	public Element[] elementi;


	
	// Use this for initialization
	void Start () {
		SrediStikere ();
		LoadujKupljeno ();
		RefreshShop ();
		PodesiCene ();
	}

	void LoadujKupljeno(){
		if (!PlayerPrefs.HasKey ("KupljenStiker0")) {
			for (int i = 0; i < ceneLakova.Length; i++) {
				if(elementi[i].bought)
					PlayerPrefs.SetString("KupljenStiker"+i.ToString(),"aaa");
			}
		}
		for (int i = 0; i < ceneLakova.Length; i++) {
			if (PlayerPrefs.HasKey ("KupljenStiker" + i.ToString ())) {
				elementi[i].bought = true;
			}
		}
	}
	
	void PodesiCene(){
		for (int i = 0; i < ceneLakova.Length; i++) {
			ceneLakova[i].transform.GetChild(1).GetComponent<TextMesh>().text = elementi[i].price.ToString();
		}
	}

	void RefreshShop(){
		for (int i = 0; i < ceneLakova.Length; i++) {
			if(elementi[i].bought){
				ceneLakova[i].SetActive(false);
			}
		}
	}
	

	void SrediStikere(){
		for (int i = 0; i < drzaciStikera.Length; i++) {
			GameObject go = (GameObject)Instantiate (Resources.Load ("ResourcesManikir/Stickers/StikerManikir"));
			go.transform.GetChild (0).GetChild (0).GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("ResourcesManikir/Stickers/" + i.ToString ());
			go.transform.parent = drzaciStikera [i];
			go.transform.localScale = new Vector3 (1, 1, 1);
			go.transform.localPosition = Vector3.zero;
		}
	}

	float vremeKlika;
	string rez2dKamera;
	string rez3dKamera;

	public Camera HudCamera;
	public Camera MainCamera;
	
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
		}
		#endif
		if (Input.GetMouseButtonDown(0) ) {
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			rez3dKamera=RaycastFunct3DCamera(Input.mousePosition);
			vremeKlika = Time.realtimeSinceStartup;
			if(rez2dKamera==string.Empty)
			{
				Debug.Log(rez3dKamera);
				if(rez3dKamera==string.Empty)
				{
					return;
				}
			}
			else
			{
				AnimacijaDugmeta(rez2dKamera,0);
			}
				
			
		}
		else if(Input.GetMouseButtonUp(0)){
			string rez2dKamera1=RaycastFunct2DCamera(Input.mousePosition);
			string rez3dKamera1=RaycastFunct3DCamera(Input.mousePosition);
			
			if(rez2dKamera==string.Empty)
			{
				if(rez3dKamera==rez3dKamera1)
				{
					if(Time.realtimeSinceStartup-vremeKlika<0.15f)
					KlikNa3DObjekat(rez3dKamera);
				}
			}
			else
			{
				if(rez2dKamera==rez2dKamera1)
				{
					if(Time.realtimeSinceStartup-vremeKlika<0.15f)
					KlikNa2DObjekat(rez2dKamera);
				}

					AnimacijaDugmeta(rez2dKamera,1);
			}
				
				
			
		}
	}
	
	
	void KlikNa2DObjekat(string imeObjekta){
		
	}

	void KliknutoNaStiker(int kojiStiker){
		if (elementi [kojiStiker].bought) {
			sounds.PustiZvuk(4);
			PlayerPrefs.SetInt("TrenutnoSelektovanIndexStikera",kojiStiker);
			glavniMeni.SetActive(true);
			itemiMeni.SetActive(false);
		} else {
			if(CoinsKontroler.brojKoina>=elementi [kojiStiker].price){
				sounds.PustiZvuk(3);
				Debug.Log("kupuje lak "+kojiStiker);
				int brojKoina=PlayerPrefs.GetInt("brojKoina");
				PlayerPrefs.SetInt("brojKoina",brojKoina-elementi [kojiStiker].price);
				CoinsKontroler.brojKoina-=elementi [kojiStiker].price;
				elementi [kojiStiker].bought=true;
				PlayerPrefs.SetString("KupljenStiker"+kojiStiker.ToString(),"aaa");
				RefreshShop();
				PlayerPrefs.SetInt("TrenutnoSelektovanIndexStikera",kojiStiker);
				glavniMeni.SetActive(true);
				itemiMeni.SetActive(false);
				//sve je ok kupiti elemnt
			}
			else{
				sounds.PustiZvuk(5);
				Debug.Log("pali shop "+kojiStiker);
				GameObject.Find("KontrolaFullScreenEkrana").GetComponent<KontrolaFullScreenEkrana>().UkljuciEkran(6);
				//je premali broj novca paliti ekran za kupovinu
			}
		}
			
		
	}


	public GameObject glavniMeni;
	public GameObject itemiMeni;
	public SliderLakovi stikeriSlajder;
	public MainMenuManikir menuManikir;
	void KlikNa3DObjekat(string imeObjekta){
		if(imeObjekta.Contains("LakDugme")){
			int kojiStiker=int.Parse(imeObjekta.Substring(8))-1;
			if(MainMenuManikir.tutorijalManikirAktivan && kojiStiker==0){
				menuManikir.KliknuoNaPrviStikerTutorijal();
				KliknutoNaStiker(kojiStiker);
			}
			else if(MainMenuManikir.tutorijalManikirAktivan && kojiStiker!=0){
				
			}
			else{
				KliknutoNaStiker(kojiStiker);
			}
			Debug.Log("kliknutoNaStiker: "+kojiStiker);
			Debug.Log("Ovde proveri da li je zakljucan, otkljucan ili kupljen... ");
		}
		else if(imeObjekta=="DugmeStrelicaLevo"){
			if(MainMenuManikir.tutorijalManikirAktivan){
				
			}
			else{
				sounds.PustiZvuk(0);
				stikeriSlajder.KlikNaLevo();
				
			}
		}
		else if(imeObjekta=="DugmeStrelicaDesno"){
			if(MainMenuManikir.tutorijalManikirAktivan){
				
			}
			else{
				sounds.PustiZvuk(0);
				stikeriSlajder.KlikNaDesno();
			}
		}
		else if(imeObjekta=="DugmeClose"){
			if(MainMenuManikir.tutorijalManikirAktivan){
				
			}
			else{
				sounds.PustiZvuk(0);
				glavniMeni.SetActive(true);
				itemiMeni.SetActive(false);
			}
		}
		else if(imeObjekta=="CoinsHolderDugme"){
			GameObject.Find("KontrolaFullScreenEkrana").GetComponent<KontrolaFullScreenEkrana>().UkljuciEkran(6);
		}
		
	}
	string pom=string.Empty;
	void AnimacijaDugmeta(string arg,int on){
		if(on==0)
		{
				pom=arg;
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
		}
		else{
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
		}
	}
	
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
