/*
 * Snaps a horizontal ScrollRect to one of three pages and lights the matching page dot. A press
 * resets the tracked normalized x to the current page. ValueOfScroolChanged updates that value
 * while the user drags. Release picks a page from it, and Update then eases the content toward
 * that page's x.
 */
using UnityEngine;
using UnityEngine.UI;

public class SliderLakovi : MonoBehaviour {
	public ScrollRect rectScroll;
	private float currPosition;
	private float tempPosition;
	private int stanje;
	private int stvarnoStanje;
	private bool vratiScroll;
	public GameObject[] tackiceStanja;
	private float pozicijaX;
	/// <summary>
	/// These are the content x positions for pages 0, 1 and 2. Indexes are used as stanje.
	/// </summary>
	private float[] pozicijeStanje=new float[3]{-300,-975,-1650};

	private void PodesiTackice(int kojaTacka){
		for (int i = 0; i < tackiceStanja.Length; i++) {
			if(i==kojaTacka){
				tackiceStanja[i].SetActive(true);
			}
			else{
				tackiceStanja[i].SetActive(false);
			}
		}
	}

	void OnEnable(){
		if(MainMenuManikir.tutorijalManikirAktivan){
			// Horizontal dragging is turned off during the tutorial, so only the arrow methods can
			// change the page.
			rectScroll.horizontal=false;
		}
		else{
			rectScroll.horizontal=true;
		}
	} 

	void OnDisable(){
		rectScroll.content.GetComponent<RectTransform>().localPosition=new Vector3(pozicijeStanje[stanje],rectScroll.content.GetComponent<RectTransform>().localPosition.y,rectScroll.content.GetComponent<RectTransform>().localPosition.z);
	}
	 
	void Update(){
		
		if(Input.GetMouseButtonDown (0) == true){
			if(stanje==0){
				// The page's normalized position (0, 0.5 or 1) is the starting value. With it, a
				// tap without a drag leaves the page unchanged.
				pozicijaX=0;
			}
			else if(stanje==1){
				pozicijaX=0.5f;
			}
			else {
				pozicijaX=1;
			}
			vratiScroll=false;
		}
		if (Input.GetMouseButtonUp(0)){
			Debug.Log("Stara vrednost "+pozicijaX);
			// The value is rounded to one decimal before the thresholds apply. For example, 0.47
			// becomes 0.5, which keeps page 1. A value of 0.4 moves to page 0, and 0.6 moves to
			// page 2.
			pozicijaX=Mathf.Round(pozicijaX*10)/10;
			Debug.Log("nova vrednost "+pozicijaX);
			if(stvarnoStanje==0){
				if(pozicijaX>=0.1f){
					Debug.Log("prelazi iz 0 u 1");
					stanje=1;
				}
			}
			else if(stvarnoStanje==1){
				if(pozicijaX<=0.4f){
					Debug.Log("prelazi iz 1 u 0");
					stanje=0;
				}
				else if(pozicijaX>=0.55f){
					Debug.Log("prelazi iz 1 u 2");
					stanje=2;
				}
				else{
					Debug.Log("ostaje u 1 "+pozicijaX);
				}
			}
			else if(stvarnoStanje==2){
				if(pozicijaX<=0.9f){
					Debug.Log("prelazi iz 2 u 1");
					stanje=1;
				}
			}
			stvarnoStanje=stanje;
			PodesiTackice(stvarnoStanje);
			vratiScroll=true;
			Debug.Log("GetMouseButtonUp");
		}
		if(vratiScroll){
			currPosition=rectScroll.content.GetComponent<RectTransform>().localPosition.x;
			Debug.Log("Pozicija BRE Scroll: "+currPosition+"a tezi ka: "+pozicijeStanje[stanje]);
			// Once the content is within 0.01 of the target, it is placed exactly on the target
			// and easing stops.
			if(Mathf.Abs(currPosition-pozicijeStanje[stanje])<0.01f){
				vratiScroll=false;
				rectScroll.content.GetComponent<RectTransform>().localPosition=new Vector3(pozicijeStanje[stanje],rectScroll.content.GetComponent<RectTransform>().localPosition.y,rectScroll.content.GetComponent<RectTransform>().localPosition.z);
			}
			else{
				float novaPozicija;
				if(stanje==1){
					// Page 1 eases faster, at 10 times the frame time, than the end pages, at 7
					// times.
					novaPozicija=Mathf.Lerp(currPosition,pozicijeStanje[stanje],10*Time.deltaTime);
				}
				else{
					novaPozicija=Mathf.Lerp(currPosition,pozicijeStanje[stanje],7*Time.deltaTime);
				}
				
				rectScroll.content.GetComponent<RectTransform>().localPosition=new Vector3(novaPozicija,rectScroll.content.GetComponent<RectTransform>().localPosition.y,rectScroll.content.GetComponent<RectTransform>().localPosition.z); 
			}
				
		}
		
	} 
	
	public void  ValueOfScroolChanged(Vector2 vec) {
		Debug.Log("Pozicija Scroll: "+vec);
		// While the content is snapping, its own motion must not overwrite the value from the
		// drag.
		if(vratiScroll)
			return;
		pozicijaX=vec.x;

	}

	public void KlikNaLevo(){
		
		// The page is clamped to the range 0 to 2, and snapping starts even when the page is
		// unchanged.
		if(stanje>0){
			stanje-=1;
		}
		vratiScroll=true;
	}

	public void KlikNaDesno(){
		
		if(stanje<2){
			stanje+=1;
		}
		vratiScroll=true;
	}
	
	
} 
