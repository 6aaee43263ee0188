using UnityEngine;

/// <summary>
/// Places this object at a fixed per-finger offset plus its grandparent's local position scaled by
/// multiplyCoef, every frame.
/// </summary>
public class ProracunajSvojuPoziciju : MonoBehaviour {
	public int kojiPrst;
	public float multiplyCoef=10f;// ovde je zapravo mnozenje sa razmerom sto je w/h nekog grida pri snimanju 
	//jer je odnos 16:9 a sami gridovi 1024*768 pa gridovi zahtevaju odnos 1024/768.. pa je odnos 16/9 = 1024/576 = 16/9;
	// Use this for initialization
	void Start () {
	}

	public void PodesiPrst(int koji){
		//0-levi gore,1-desni gore,2-levi dole,3-desni dole
		kojiPrst=koji;
	}
	// Update is called once per frame
	void Update () {
		Vector3 poz=transform.parent.parent.localPosition;
		Vector3 poz9;
		if(kojiPrst==0)
		{
			poz9=new Vector3(-102.5f,-2.8f,-9.3f);
		}
		else if(kojiPrst==1)
		{
			poz9=new Vector3(-97.5f,-2.8f,-9.3f);
		}
		else if(kojiPrst==2)
		{
			poz9=new Vector3(-102.5f,1.8f,-9.3f);
		}
		else
		{
			poz9=new Vector3(-97.5f,1.8f,-9.3f);
		}
			
			
		// For example, finger 0 with a grandparent at (1,0,0) and coef 10 lands at
		// (-92.5,-2.8,-9.3).
		transform.position=poz9+poz*multiplyCoef;
	}
}
