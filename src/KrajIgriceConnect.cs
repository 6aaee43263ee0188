/*
 * Runs a mini game's end screen. When enabled, it shows the coins won and adds them to the stored
 * coin total. It then raises the stored high score if it was beaten and sends the score to a
 * "Komunikacija" object. On start it stops background audio, records the played round and, on
 * every second end screen, requests ads after a delay. Each frame it turns presses into raycast
 * hits on named buttons, animates them and acts on release.
 */
using UnityEngine;
using System.Collections;

public class KrajIgriceConnect : MonoBehaviour {
	public AudioSource KlikZvuk;
	public AudioSource pozadinskiZvuk;
	/// <summary>
	/// Static, so it survives scene reloads; Start raises it from 1 to 2 first, so ads run on the
	/// first end screen and every second one after.
	/// </summary>
	public static int BrojSmrti = 1;
	string rez;
	public int KojaIgrica;
	public string reklameParametar;
	public GameObject loader;
	public GameObject animacija;
	public TextMesh brojKoina;
	public TextMesh score;
	public TextMesh highScore;
	public Camera smashCamera;
	string pom=string.Empty;

	void OnEnable(){
		brojKoina.text = LevelManager.THIS.CoinsWon.ToString();
		int broj = PlayerPrefs.GetInt("brojKoina");
		broj += LevelManager.THIS.CoinsWon;
		PlayerPrefs.SetInt("brojKoina", broj);
		
		score.text = LevelManager.GlobalScore.ToString();
		// With the default of 0, any positive first score becomes the stored high score.
		if(PlayerPrefs.GetInt("ConnectHighScore",0)<LevelManager.GlobalScore){
			PlayerPrefs.SetInt("ConnectHighScore",LevelManager.GlobalScore);
		}
		highScore.text = PlayerPrefs.GetInt("ConnectHighScore",0).ToString();
		if(GameObject.Find("Komunikacija")!=null){
			GameObject.Find("Komunikacija").SendMessage("ScoreZaConnect3",LevelManager.GlobalScore);
		}
		
	}
	void OnDisable(){
		// Cleared so the next round starts from zero.
		LevelManager.GlobalScore = 0;
		
	}
	// Use this for initialization
	void Start () {
		if(pozadinskiZvuk!=null){
			pozadinskiZvuk.Stop();
		}	
		KontrolaEnergija.odigraoMiniIgricu = true;
		KontrolaEnergija.brojacPartijaMiniGames++;
		if(GameObject.Find("Komunikacija")!=null){
			GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","KrajMiniIgre"+Application.loadedLevelName.ToString());
			
		}
		
		
		BrojSmrti++;
		if(BrojSmrti%2==0){
			StartCoroutine("PustiReklame");
		}

	}
	/// <summary>
	/// Counts the coin label up by its own value, so 5 ends at 10; with n over 1 the steps are 1/n
	/// seconds apart, about one second in total.
	/// </summary>
	IEnumerator UpaliAnimaciju(){
		yield return new WaitForSeconds(0.5f);
		int pomocni = 0;

		string pom = brojKoina.text.ToString();
		// Throws if the label is not a plain integer.
		int pom2 = int.Parse(pom);
		float cekanje;
		if(pom2>1){
			cekanje = 1.0f/pom2;
			
		}else{
			cekanje = 0.2f;		
		}
		pomocni = pom2;			
		for(int i=0; i<pom2; i++){
			yield return new WaitForSeconds(cekanje);
			pomocni++;
			brojKoina.text = pomocni.ToString();
			
		}
		yield return null;
		
		if(Application.loadedLevel==8){
			Time.timeScale=0;
		}
	}

	IEnumerator PustiReklame(){
		yield return new WaitForSeconds(0.8f);
		if(GameObject.Find("Komunikacija")!=null){
			GameObject.Find("Komunikacija").SendMessage("Reklame","KrajMiniIgrice"+Application.loadedLevelName.ToString());
		}
	}
	// Update is called once per frame
	void Update () {
		
		
		if(Input.GetKeyUp(KeyCode.Escape)){
			if(!Komunikacija.Chartboost){
				loader.SetActive(true);
			}else{
				if(GameObject.Find("Komunikacija")!=null){
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
				
			}
			
		}	
		if(Input.GetMouseButtonDown(0)){
			rez = RaycastFunct(Input.mousePosition);
			// The press target is kept in rez until release.
			if(rez!=string.Empty){
				AnimacijaDugmeta(rez,0);
			}
		}else if(Input.GetMouseButtonUp(0)){
			if(rez!=string.Empty){
				string rez2 = RaycastFunct(Input.mousePosition);
				// Acts only when release lands on the pressed button, so dragging off cancels the
				// click.
				if(rez==rez2){
					if(rez2=="LeaderboardDugme"){
						KlikZvuk.Play();
						if(GameObject.Find("GooglePlay")!=null){
							GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().ShowLeaderBoard(KojaIgrica);
						}
						
					}else if(rez2=="RestartDugme"){
						Debug.Log("Klik na restart");
						LevelManager.GlobalScore = 0;
						KlikZvuk.Play();
						// Reloads the current scene; the score is zeroed first.
						Application.LoadLevel(Application.loadedLevel);
						
						
					}else if(rez2=="QuitDugme"){
						KlikZvuk.Play();
						loader.SetActive(true);
						
					}else if(rez2=="DoubleCoinsDugme"){
						KlikZvuk.Play();
						if(GameObject.Find("Komunikacija")!=null){
							GameObject.Find("Komunikacija").SendMessage("InAppKupovina","DoubleCoins");
						}
					}
				}
			}
			// Releases the animation on the name stored in pom at press time.
			AnimacijaDugmeta(rez,1);
		}
		
		
	}
	
	void OnApplicationPause(bool paused) {
		
		
	}
	void AnimacijaDugmeta(string arg,int on){
		if(on==0){
			pom = arg;
			if(GameObject.Find(pom)!=null){
				if(GameObject.Find(pom).GetComponent<Animator>()!=null){
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
				}					
			}
			
		}else{
			if(GameObject.Find(pom)!=null){
				if(GameObject.Find(pom).GetComponent<Animator>()!=null){
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
				}						
			}
			
		}
	}
	string RaycastFunct(Vector3 tach){
		RaycastHit hit;
		Ray ray = smashCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
		// Returns empty when nothing is hit within 30 units or while Komunikacija.Chartboost is
		// set, which blocks buttons during that state.
		if(Physics.Raycast(ray, out hit,30)&&!Komunikacija.Chartboost){
			return hit.transform.name;
		}else{
			return string.Empty;
		}		
	}

}
